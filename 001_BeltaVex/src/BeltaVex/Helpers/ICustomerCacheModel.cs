using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached customer filled from the accounting system's customer object or a database row.
    /// </summary>
    public interface ICustomerCacheModel
    {
        void CreateFrom(Customer model);
        void CreateFrom(DataRow dataRow);
    }
}
