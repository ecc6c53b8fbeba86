using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached currency filled from the accounting system's currency object or a database row.
    /// </summary>
    public interface ICurrencyCache
    {
        void CreateFrom(Currency model);
        void CreateFrom(DataRow dataRow);
    }
}
