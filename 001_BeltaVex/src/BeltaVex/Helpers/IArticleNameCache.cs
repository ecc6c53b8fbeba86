using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached article name (per language) filled from the article-name object or a database row.
    /// </summary>
    public interface IArticleNameCache
    {
        void CreateFrom(ArticleNames model);
        void CreateFrom(DataRow dataRow);
    }
}
