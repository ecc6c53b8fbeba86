using BELNOLIO.Adk.Models;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Tax reduction (RUT/ROT) person filled from the accounting system's tax-reduction object.
    /// </summary>
    public interface IRutRotCache
    {
        void CreateFrom(TaxReductionOrder c);
    }
}
