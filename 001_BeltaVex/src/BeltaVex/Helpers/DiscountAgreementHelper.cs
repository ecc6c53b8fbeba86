/*
 * Builds lists of T from discount agreements in three ways: by looking up given agreement codes,
 * by walking a caller-supplied ADK model, or by running SQL generated from the DiscountAgreement
 * type. A condition can be added to that SQL. Every path creates each T with its parameterless
 * constructor and fills it through IDiscountAgreementModel.CreateFrom. T must therefore have that
 * constructor and implement the interface.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers.ODBC;
using System.Collections.Generic;
using System.Data;
using Api = AdkNet4Wrapper.Api;

namespace BeltaVex.Helpers
{
    public class DiscountAgreementHelper<T>
    {
        /// <summary>
        /// Looks up each code in turn with MatchOnKeyField on one shared model. Codes with no match
        /// are skipped, so the list can be shorter than the input. Results follow the order of
        /// agreementCodes, and a repeated code yields a repeated item; for example, codes A, X, A
        /// where X has no match give two items.
        /// </summary>
        public static List<T> Get(string[] agreementCodes)
        {
            List<T> retval = new ();

            using (DiscountAgreement model = new ())
            {
                // The sort order must be set before the lookups, since MatchOnKeyField matches the
                // code against the key of this order.
                model.AdkSortOrder = Api.ADK_SORT_ORDER.RABKUNDKOD_ASC;

                foreach (string agreementCode in agreementCodes)
                {
                    if (model.MatchOnKeyField(agreementCode))
                    {
                        T lm = (T)System.Activator.CreateInstance(typeof(T));
                        (lm as IDiscountAgreementModel).CreateFrom(model);
                        retval.Add(lm);
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// The caller owns the model, and its sort order and filters decide which records are
        /// copied. Navigation moves the model's cursor, which stays moved after return.
        /// </summary>
        public static List<T> Get(DiscountAgreement model)
        {
            List<T> retval = new ();

            bool rc = model.AdkNavFirst();

            while (rc)
            {
                T lm = (T)System.Activator.CreateInstance(typeof(T));
                (lm as IDiscountAgreementModel).CreateFrom(model);
                retval.Add(lm);

                rc = model.AdkNavNext();
            }

            return retval;
        }

        public static List<T> GetFromDiscountAgreementsSQL()
        {
            List<T> retval = new ();
            using (ODBCHelper s = AdkUtils.GetSQLHelper())
            {
                // The SELECT statement is generated from the DiscountAgreement type rather than
                // written here, so the columns follow that model.
                string sql = ODBCHelperExtension.ToSQL(typeof(DiscountAgreement));

                using (DataTable table = s.GetAsTable(sql))
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        DataRow dataRow = table.Rows[i];

                        T lm = (T)System.Activator.CreateInstance(typeof(T));
                        (lm as IDiscountAgreementModel).CreateFrom(dataRow);
                        retval.Add(lm);
                    }
                }
            }

            return retval;
        }

        public static List<T> GetFromDiscountAgreementsSQLAndCondition(string cond)
        {
            List<T> retval = new ();
            using (ODBCHelper s = AdkUtils.GetSQLHelper())
            {
                // Same as the unconditional query, but cond is handed to the SQL generator with
                // the model type. Its text is passed on unchanged.
                string sql = ODBCHelperExtension.ToSQL(typeof(DiscountAgreement), cond);

                using (DataTable table = s.GetAsTable(sql))
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        DataRow dataRow = table.Rows[i];

                        T lm = (T)System.Activator.CreateInstance(typeof(T));
                        (lm as IDiscountAgreementModel).CreateFrom(dataRow);
                        retval.Add(lm);
                    }
                }
            }

            return retval;
        }
    }
}
