/*
 * Builds lists of T from customer discount rows in three ways: by looking up given agreement
 * codes, by walking a caller-supplied ADK CustomerDiscountRow model, or by running SQL generated
 * from that model type. A condition can be added to that SQL. Each T comes from its parameterless
 * constructor and is filled through IDiscountAgreementModelRow.CreateFrom, so T must provide both.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers.ODBC;
using System.Collections.Generic;
using System.Data;
using Api = AdkNet4Wrapper.Api;

namespace BeltaVex.Helpers
{
    public class DiscountAgreementRowHelper<T>
    {
        /// <summary>
        /// Tries each code once with MatchOnKeyField on a single model and adds one item per code
        /// that matches. Unmatched codes add nothing, the output keeps input order, and an empty
        /// array gives an empty list.
        /// </summary>
        public static List<T> Get(string[] agreementCodes)
        {
            List<T> retval = new ();

            using (CustomerDiscountRow model = new ())
            {
                // Set before any lookup, because MatchOnKeyField matches against the key of the
                // current sort order.
                model.AdkSortOrder = Api.ADK_SORT_ORDER.RABATTKUND_ASC;

                foreach (string agreementCode in agreementCodes)
                {
                    if (model.MatchOnKeyField(agreementCode))
                    {
                        T lm = (T)System.Activator.CreateInstance(typeof(T));
                        (lm as IDiscountAgreementModelRow).CreateFrom(model);
                        retval.Add(lm);
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// The caller owns the model and its sort order, and navigation leaves the model's cursor
        /// moved after return.
        /// </summary>
        public static List<T> Get(CustomerDiscountRow model)
        {
            List<T> retval = new ();

            bool rc = model.AdkNavFirst();

            while (rc)
            {
                T lm = (T)System.Activator.CreateInstance(typeof(T));
                (lm as IDiscountAgreementModelRow).CreateFrom(model);
                retval.Add(lm);

                rc = model.AdkNavNext();
            }

            return retval;
        }

        public static List<T> GetFromDiscountAgreementRowsSQL()
        {
            List<T> retval = new ();
            using (ODBCHelper s = AdkUtils.GetSQLHelper())
            {
                // Columns come from the SQL that ODBCHelperExtension generates for the
                // CustomerDiscountRow type, so CreateFrom(DataRow) must read the names it
                // produces.
                string sql = ODBCHelperExtension.ToSQL(typeof(CustomerDiscountRow));

                using (DataTable table = s.GetAsTable(sql))
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        DataRow dataRow = table.Rows[i];

                        T lm = (T)System.Activator.CreateInstance(typeof(T));
                        (lm as IDiscountAgreementModelRow).CreateFrom(dataRow);
                        retval.Add(lm);
                    }
                }
            }

            return retval;
        }

        public static List<T> GetFromDiscountAgreementRowsSQLAndCondition(string cond)
        {
            List<T> retval = new();
            using (ODBCHelper s = AdkUtils.GetSQLHelper())
            {
                // Passes cond with the type to the SQL generator to narrow the rows. The result is
                // mapped exactly as in the unconditional variant.
                string sql = ODBCHelperExtension.ToSQL(typeof(CustomerDiscountRow), cond);

                using (DataTable table = s.GetAsTable(sql))
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        DataRow dataRow = table.Rows[i];

                        T lm = (T)System.Activator.CreateInstance(typeof(T));
                        (lm as IDiscountAgreementModelRow).CreateFrom(dataRow);
                        retval.Add(lm);
                    }
                }
            }

            return retval;
        }
    }
}
