/*
 * Loads article name records into lists of a caller-chosen type T, either by walking an
 * ArticleNames ADK model or by one SQL query against the ARTBEN table. Every element is built with
 * Activator.CreateInstance and filled through IArticleNameCache.CreateFrom, so T needs a public
 * parameterless constructor and must implement that interface. The overloads without a model
 * create, sort and dispose their own ArticleNames. The overloads given a model use it in place and
 * leave its disposal to the caller.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers.ODBC;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace BeltaVex.Helpers
{
    public class ArticleNameHelper<T>
    {
        public static List<T> Get(string[] articles)
        {
            using (ArticleNames item = new ArticleNames())
            {
                item.AdkSortOrder = ADK_SORT_ORDER.ADK_SORT_ORDER_116;
                return ArticleNameHelper<T>.Get(item, articles);
            }
        }

        /// <summary>
        /// For each requested number, MatchOnKeyField positions the model and the loop then reads
        /// forward. It collects every record whose article number equals the request, ignoring
        /// case, so one number can yield several rows. The loop stops at the first record of
        /// another article. That relies on one article's records lying together in the model's
        /// current sort order, which this overload does not set itself.
        /// </summary>
        public static List<T> Get(ArticleNames a, string[] articleNumbers)
        {
            List<T> list = new List<T>();
            foreach (string curno in articleNumbers)
            {
                bool m = a.MatchOnKeyField(curno);
                while (m)
                {
                    // Both sides are upper-cased, so "a100" and "A100" count as the same article.
                    if (a.Artnr.ToUpper() != curno.ToUpper())
                    {
                        break;
                    }
                    T obj = (T)Activator.CreateInstance(typeof(T));
                    (obj as IArticleNameCache).CreateFrom(a);
                    list.Add(obj);
                    m = a.AdkNavNext(true);
                }
            }
            return list;
        }
        public static List<T> Get()
        {
            using (ArticleNames item = new ArticleNames())
            {
                item.AdkSortOrder = ADK_SORT_ORDER.ADK_SORT_ORDER_116;
                return ArticleNameHelper<T>.Get(item);
            }
        }
        /// <summary>
        /// Sets the sort order on the caller's model, then reads every record from the first; an
        /// empty table gives an empty list.
        /// </summary>
        public static List<T> Get(ArticleNames model)
        {
            List<T> list = new List<T>();
            model.AdkSortOrder = ADK_SORT_ORDER.ADK_SORT_ORDER_116;
            bool m = model.AdkNavFirst();
            while (m)
            {
                T obj = (T)Activator.CreateInstance(typeof(T));
                (obj as IArticleNameCache).CreateFrom(model);
                list.Add(obj);
                m = model.AdkNavNext(true);
            }
            return list;
        }

        public static DataTable GetAllBySQLAsTable()
        {
            using (ODBCHelper helper = AdkUtils.GetSQLHelper())
            {
                string sql = "SELECT SPRAAKKOD, ARTNR, BENAEMN, BENAEMN_X FROM [dbo].[ARTBEN]";
                string sql2 = "SELECT SPRAAKKOD, ARTNR, BENAEMN, BENAEMN_X FROM ARTBEN";

                // The schema-qualified table name is used only when AdkUtils.IsSqlVersion is true.
                // The filled table outlives the connection and belongs to the caller.
                using (OleDbCommand cmd = new OleDbCommand(AdkUtils.IsSqlVersion ? sql : sql2, helper.Connection))
                {
                    DataTable dt = new DataTable();
                    using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                    {
                        da.Fill(dt);
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one T per row in table order through CreateFrom(DataRow), then disposes the
        /// table.
        /// </summary>
        public static List<T> GetAllBySQL()
        {            
            List<T> list = new List<T>();
            using (DataTable dt = GetAllBySQLAsTable())
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var dr = dt.Rows[i];
                    T obj = (T)Activator.CreateInstance(typeof(T));
                    (obj as IArticleNameCache).CreateFrom(dr);
                    list.Add(obj);                    
                }
            }
            return list;
        }
    }
}
