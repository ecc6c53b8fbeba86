using BELNOLIO.Adk.Models;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Contact record filled from the accounting system's contact object.
    /// </summary>
    public interface IContactHelper
    {
        void CreateFrom(Contact model);
    }
}
