/*
 * Holds one article name row and fills it either from an ArticleNames model or from an ARTBEN
 * result row.
 */
using BELNOLIO.Adk.Models;
using System;
using System.Data;

namespace BeltaVex.Helpers
{
    public class ArticleNameLM : IArticleNameCache
    {
        public string ArticleNo { get; set; }
        public string Code { get; set; }

        public string Name { get; set; }

        public string Name2 { get; set; }
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Upper-cased cache key of article number and Code: ArticleNo "a100" and Code "sv" give
        /// "A100_SV"; a null part counts as empty, so only ArticleNo "a100" gives "A100_".
        /// </summary>
        public string Key => ((ArticleNo ?? string.Empty) + "_" + (Code ?? string.Empty)).ToUpper();

        public void CreateFrom(ArticleNames a)
        {
            Code = a.Code;
            ArticleNo = a.Artnr;
            Name = a.Name;
            Name2 = a.Name2;
            Timestamp = a.Timestamp;
        }
        /// <summary>
        /// DBNull columns become empty strings and other values are trimmed; Timestamp is not read
        /// here and keeps its default.
        /// </summary>
        public void CreateFrom(DataRow r)
        {
            Code = r["SPRAAKKOD"] == DBNull.Value ? string.Empty : r["SPRAAKKOD"].ToString().Trim();
            ArticleNo = r["ARTNR"] == DBNull.Value ? string.Empty : r["ARTNR"].ToString().Trim();
            Name = r["BENAEMN"] == DBNull.Value ? string.Empty : r["BENAEMN"].ToString().Trim();
            Name2 = r["BENAEMN_X"] == DBNull.Value ? string.Empty : r["BENAEMN_X"].ToString().Trim();
        }
    }
}
