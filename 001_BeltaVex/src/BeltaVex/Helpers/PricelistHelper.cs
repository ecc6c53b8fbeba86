/*
 * Loads price lists into lists of T through the PriceList ADK model or through one SQL query built
 * from the PriceList type. T needs a public parameterless constructor and must implement
 * IPriceListCacheModel. Each element is filled by the model or DataRow overload of CreateFrom.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers.ODBC;
using System;
using System.Collections.Generic;

namespace BeltaVex.Helpers
{
    public class PricelistHelper<T>
    {
        /// <summary>
        /// One key lookup per code on a single model; codes with no match are skipped, so order
        /// follows the input and the list may be shorter.
        /// </summary>
        public static List<T> Get(string[] pricelists)
        {
            List<T> list = new List<T>();
            using (PriceList p = new PriceList())
            {
                foreach (string code in pricelists)
                {
                    bool m = p.MatchOnKeyField(code);
                    if (m)
                    {
                        T obj = (T)Activator.CreateInstance(typeof(T));
                        (obj as IPriceListCacheModel).CreateFrom(p);
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Walks the caller's model from its first record in its current sort order and does not
        /// dispose it.
        /// </summary>
        public static List<T> Get(PriceList model)
        {
            List<T> list = new List<T>();
            bool m = model.AdkNavFirst();
            while (m)
            {
                T obj = (T)Activator.CreateInstance(typeof(T));
                (obj as IPriceListCacheModel).CreateFrom(model);
                list.Add(obj);
                m = model.AdkNavNext(true);
            }
            return list;
        }

        public static List<T> GetFromPriceListSQL()
        {
            List<T> list = new List<T>();
            using (ODBCHelper helper = AdkUtils.GetSQLHelper())
            {
                // The SELECT text comes from the PriceList type through ToSQL, and GetAsTable runs
                // it on the connection from AdkUtils.GetSQLHelper; each row then goes to
                // CreateFrom(DataRow).
                string query = typeof(PriceList).ToSQL();
                using (var table = helper.GetAsTable(query))
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        var row = table.Rows[i];
                        T model = (T)Activator.CreateInstance(typeof(T));
                        (model as IPriceListCacheModel).CreateFrom(row);
                        list.Add(model);
                    }                    
                }                
            }
            return list;
        }
    }
}
