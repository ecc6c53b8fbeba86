using BELNOLIO.Adk.Models;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached inventory record filled from the accounting system's inventory object.
    /// </summary>
    public interface IInventoryCache
    {
        void CreateFrom(Inventory model);
    }
}
