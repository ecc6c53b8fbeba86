using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached language filled from the accounting system's language object or a database row.
    /// </summary>
    public interface ILanguageCache
    {
        void CreateFrom(Language model);
        void CreateFrom(DataRow dataRow);
    }
}
