using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached country filled from the accounting system's country object or a database row.
    /// </summary>
    public interface ICountryCache
    {
        void CreateFrom(Country model);
        void CreateFrom(DataRow dataRow);
    }
}
