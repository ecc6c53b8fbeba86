/*
 * Generic loaders turn article records into caller-chosen model objects: by looking up article
 * numbers, by walking all records, or by running a SQL query through OleDb and mapping each
 * DataRow. T needs a public parameterless constructor and must implement IArticleCacheModel, since
 * each instance is made with Activator and cast with as; otherwise the CreateFrom call fails with
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using AdkNet4Wrapper;
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk;

namespace BeltaVex.Helpers
{

    /// <summary>
    /// Helper för att hämta artiklar
    /// </summary>
    public class ArticleHelper<T> 
    {
        /// <summary>
        /// Hämta angiven artikel
        /// </summary>
        /// <param name="articlenumbers"></param>
        /// <returns></returns>
        public static List<T> Get(string[] articlenumbers)
        {
            var list = new List<T>();
           
            using (var item = new BELNOLIO.Adk.Models.Article())
            {
                // One Article object is reused for every lookup. Numbers with no match are
                // skipped, so the result may be shorter than the input; it follows the input order
                // and repeats duplicates.
                foreach (var ss in articlenumbers)
                {
                    if (item.MatchOnKeyField(ss))
                    {
                        var c = (T)Activator.CreateInstance(typeof(T));
                        (c as IArticleCacheModel).CreateFrom(item);
                        list.Add(c);
                    }
                }
            }
            return list;
        }


        public static List<T> GetAll()
        {
            var list = new List<T>();

            using (var item = new BELNOLIO.Adk.Models.Article())
            {
                var found = item.AdkNavFirst();
                while (found)
                {
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as IArticleCacheModel).CreateFrom(item);
                    list.Add(c);
                    found = item.AdkNavNext(true);
                }
            }
            return list;
        }
        /// <summary>
        /// Hämta transaktioner från T3000-filerna direkt med ODBC.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static DataTable GetAllBySQLAsTable(string query)
        {
            // The table is filled while the connection is open and returned after the command and
            // connection are disposed, which works because a DataTable keeps its rows without a
            // connection.
            using (var helper = AdkUtils.GetSQLHelper(true))
            {
                using (var command = new OleDbCommand(query, helper.Connection))
                {
                    var t = new DataTable();
                    using (var adapter = new OleDbDataAdapter(command))
                    {
                        adapter.Fill(t);
                        return t;
                    }
                }
            }
        }

        /// <summary>
        /// Hämta transaktioner angivet SQL
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static List<T> GetBySQL(string query)
        {
            var list = new List<T>();
            // Rows are copied into models before the table is disposed at the end of the using.
            using (var t = GetAllBySQLAsTable(query))
            {
                for (var i = 0; i < t.Rows.Count; i++)
                {
                    var dr = t.Rows[i];
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as IArticleCacheModel).CreateFrom(dr);
                    list.Add(c);
                }
            }
            return list;
        }
    }
}
