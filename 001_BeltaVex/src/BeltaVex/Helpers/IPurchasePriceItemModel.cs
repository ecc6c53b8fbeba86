using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached purchase price filled from the accounting system's object or a database row.
    /// </summary>
    public interface IPurchasePriceItemModel
    {
        void CreateFrom(PurchasePrice model);
        void CreateFrom(DataRow dataRow);
    }
}
