using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached account record filled from the accounting system's account object or a database row.
    /// </summary>
    public interface IAccountCacheModel
    {
        void CreateFrom(Account model);
        void CreateFrom(DataRow dataRow);
    }
}
