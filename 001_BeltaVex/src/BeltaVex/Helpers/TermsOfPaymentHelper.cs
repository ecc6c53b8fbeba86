/*
 * Loads terms of payment into generic models cast to ITermsOfPaymentLookupModel. It either walks a
 * TermsOfPayment model the caller supplies or runs SQL over BETVILLK and maps each row. T is
 * created with Activator, so it needs a public parameterless constructor and must implement that
 * interface.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using BELNOLIO.Adk.Models;
using BeltaVex.Extensions;
using BELNOLIO.Adk;

namespace BeltaVex.Helpers
{
    public class TermsOfPaymentHelper<T>
    {
        public static List<T> GetAll(TermsOfPayment model)
        {
            var list = new List<T>();
            // The loop moves the caller's model from its first record to its last and copies each
            // one. Disposing the model stays with the caller.
            for (var o = model.AdkNavFirst(); o; o = model.AdkNavNext(true))
            {
                var c = (T)Activator.CreateInstance(typeof(T));
                (c as ITermsOfPaymentLookupModel).CreateFrom(model);
                list.Add(c);
            }
            return list;
        }


        /// <summary>
        /// Hämta lista med betalningsvillkor med SQL
        /// </summary>
        /// <returns></returns>
        public static List<T> GetBySQL()
        {
            // The default query reads only three columns, so a custom query passed to the other
            // overload must supply whatever CreateFrom(DataRow) reads.
            var query = "select BETVILLK, TEXT, BETKOD from BETVILLK ";
            return GetBySQL(query);
        }

        /// <summary>
        /// Hämta lista med betalningsvillkor med SQL
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static List<T> GetBySQL(string query)
        {
            var list = new List<T>();
            using (var t = GetAllBySQLAsTable(query))
            {
                for (var i = 0; i < t.Rows.Count; i++)
                {
                    var dr = t.Rows[i];
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as ITermsOfPaymentLookupModel).CreateFrom(dr);
                    list.Add(c);
                }
            }
            return list;
        }

        public static DataTable GetAllBySQLAsTable(string query)
        {
            using (var helper = AdkUtils.GetSQLHelper(true))
            {
                using (var command = new OleDbCommand(query, helper.Connection))
                {
                    var t = new DataTable();
                    using (var adapter = new OleDbDataAdapter(command))
                    {
                        // Fill opens the connection if it is closed and closes it again
                        // afterwards, and the filled table outlives the disposed command and
                        // connection.
                        adapter.Fill(t);
                        return t;
                    }
                }
            }
        }
    }
}
