/*
 * Loads price list items into lists of T by SQL, with the query built from the PriceItem type plus
 * a WHERE filter on the grund column. T needs a public parameterless constructor and must
 * implement IPriceListItemCacheModel.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers.ODBC;
using System;
using System.Collections.Generic;

namespace BeltaVex.Helpers
{
    public class PricelistItemHelper<T>
    {
        public static List<T> GetFromPriceListSQL()
        {
            List<T> list = new List<T>();
            using (ODBCHelper helper = AdkUtils.GetSQLHelper())
            {
                // Only rows with grund = 1 are returned.
                var query = typeof(PriceItem).ToSQL("grund = 1");
                using (var table = helper.GetAsTable(query))
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        var row = table.Rows[i];
                        T model = (T)Activator.CreateInstance(typeof(T));
                        (model as IPriceListItemCacheModel).CreateFrom(row);
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        public static List<T> GetFromPriceListSQLWithQty(bool includebase = true)
        {
            List<T> list = new List<T>();
            using (ODBCHelper helper = AdkUtils.GetSQLHelper())
            {
                // With includebase true the filter "1 = 1" keeps every row; with false only rows
                // where grund is 0 remain. Example: rows with grund 1, 0 and NULL give all three
                // for true and only the 0 row for false, while GetFromPriceListSQL gives only the
                // 1 row.
                var where = includebase ? "1 = 1" : "grund is not null and grund = 0";
                var query = typeof(PriceItem).ToSQL(where);
                using (var table = helper.GetAsTable(query))
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        var row = table.Rows[i];
                        T model = (T)Activator.CreateInstance(typeof(T));
                        (model as IPriceListItemCacheModel).CreateFrom(row);
                        list.Add(model);
                    }
                }
            }
            return list;
        }
    }
}
