using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached supplier filled from the accounting system's supplier object or a database row.
    /// </summary>
    public interface ISupplierCacheModel
    {
        void CreateFrom(Supplier model);
        void CreateFrom(DataRow dataRow);
    }
}
