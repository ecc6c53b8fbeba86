using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached price list filled from the accounting system's price-list object or a database row.
    /// </summary>
    public interface IPriceListCacheModel
    {
        void CreateFrom(PriceList model);
        void CreateFrom(DataRow dataRow);
    }
}
