using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached article record filled from the accounting system's article object or a database row.
    /// </summary>
    public interface IArticleCacheModel
    {
        void CreateFrom(Article model);
        void CreateFrom(DataRow dataRow);
    }
}
