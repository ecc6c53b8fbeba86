/*
 * Builds lists of T from purchase prices in three ways: by looking up given keys, by walking a
 * caller-supplied ADK PurchasePrice model, or by running SQL generated from the PurchasePrice
 * type. The generated SQL can add a condition, extra items and a join. Every path creates T with
 * its parameterless constructor and fills it through IPurchasePriceItemModel.CreateFrom, so T must
 * provide both.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers.ODBC;
using System;
using System.Collections.Generic;
using System.Data;
using Api = AdkNet4Wrapper.Api;

namespace BeltaVex.Helpers
{
    public class PurchasePriceHelper<T>
    {
        /// <summary>
        /// Tries each key once with MatchOnKeyField on one model, sorted by supplier, and adds an
        /// item per match. Keys with no match are skipped, results keep input order, and a repeated
        /// key gives a repeated item.
        /// </summary>
        public static List<T> Get(string[] purchaseprices)
        {
            List<T> retval = new ();

            using (PurchasePrice model = new ())
            {
                // Set before the lookups, since MatchOnKeyField matches against the key of the
                // current sort order.
                model.AdkSortOrder = Api.ADK_SORT_ORDER.LEVERANTOR_ASC;

                foreach (string purchaseprice in purchaseprices)
                {
                    if (model.MatchOnKeyField(purchaseprice))
                    {
                        T lm = (T)Activator.CreateInstance(typeof(T));
                        (lm as IPurchasePriceItemModel).CreateFrom(model);
                        retval.Add(lm);
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// The caller owns the model, its sort order and any filter. Navigation moves its cursor,
        /// which stays moved after return.
        /// </summary>
        public static List<T> Get(PurchasePrice model)
        {
            List<T> retval = new ();

            bool rc = model.AdkNavFirst();

            while (rc)
            {
                T lm = (T)Activator.CreateInstance(typeof(T));
                (lm as IPurchasePriceItemModel).CreateFrom(model);
                retval.Add(lm);

                rc = model.AdkNavNext();
            }

            return retval;
        }

        public static List<T> GetFromPurchasePricesSQL()
        {
            List<T> retval = new ();
            using (ODBCHelper s = AdkUtils.GetSQLHelper())
            {
                // The SELECT is generated from the PurchasePrice type, so the columns
                // CreateFrom(DataRow) reads follow that model.
                string sql = ODBCHelperExtension.ToSQL(typeof(PurchasePrice));

                using (DataTable table = s.GetAsTable(sql))
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        DataRow dataRow = table.Rows[i];

                        T lm = (T)Activator.CreateInstance(typeof(T));
                        (lm as IPurchasePriceItemModel).CreateFrom(dataRow);
                        retval.Add(lm);
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// extra and join are optional and are passed unchanged to the SQL generator along with
        /// cond.
        /// </summary>
        public static List<T> GetFromPurchasePricesSQLAdvanced(
            string cond,
            Tuple<string, string>[] extra = null,
            string join = null)
        {
            List<T> retval = new ();
            using (ODBCHelper s = AdkUtils.GetSQLHelper())
            {
                string sql;
                // Uses the two-argument generator only when there is neither extra nor a non-empty
                // join. For example, extra null and join "" take this branch. A non-null extra
                // with join null takes the else branch and passes null as join.
                if (extra == null && string.IsNullOrEmpty(join))
                {
                    sql = ODBCHelperExtension.ToSQL(typeof(PurchasePrice), cond);
                }
                else
                {
                    sql = ODBCHelperExtension.ToSQL(typeof(PurchasePrice), cond, extra, join);
                }

                using (DataTable table = s.GetAsTable(sql))
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        DataRow dataRow = table.Rows[i];

                        T lm = (T)Activator.CreateInstance(typeof(T));
                        (lm as IPurchasePriceItemModel).CreateFrom(dataRow);
                        retval.Add(lm);
                    }
                }
            }

            return retval;
        }
    }
}
