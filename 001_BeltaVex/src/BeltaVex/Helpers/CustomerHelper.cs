/*
 * Reads customers into lists of T through the Customer ADK model or through a caller-supplied SQL
 * query. T needs a public parameterless constructor and must implement ICustomerCacheModel, whose
 * model or DataRow overload of CreateFrom fills each element. Each method opens and disposes its
 * own model or connection.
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

    public class CustomerHelper<T>
    {
        /// <summary>
        /// One key lookup per number on a single model in its default sort order. Numbers that
        /// match nothing are skipped, so the list follows input order and may be shorter than the
        /// input.
        /// </summary>
        public static List<T> Get(string[] customernumbers)
        {
            List<T> list = new List<T>();
            using (Customer cust = new Customer { })
            {
                foreach (string cno in customernumbers)
                {
                    bool m = cust.MatchOnKeyField(cno);
                    if (m)
                    {
                        T obj = (T)Activator.CreateInstance(typeof(T));
                        (obj as ICustomerCacheModel).CreateFrom(cust);
                        list.Add(obj);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Walks all customers from the first record; an empty register gives an empty list.
        /// </summary>
        public static List<T> GetAll()
        {
            List<T> list = new List<T>();
            using (Customer cust = new Customer { })
            {
                bool m = cust.AdkNavFirst();
                while (m)
                {
                    T obj = (T)Activator.CreateInstance(typeof(T));
                    (obj as ICustomerCacheModel).CreateFrom(cust);
                    list.Add(obj);
                    m = cust.AdkNavNext(true);
                }
                return list;
            }
        }

        /// <summary>
        /// Runs the given text as is, with no parameters, on the connection from
        /// AdkUtils.GetSQLHelper; the returned table belongs to the caller.
        /// </summary>
        public static DataTable GetAllBySQLAsTable(string query)
        {
            using (ODBCHelper helper = AdkUtils.GetSQLHelper())
            {
                using (OleDbCommand cmd = new OleDbCommand(query, helper.Connection))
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
        /// The query must return the columns that CreateFrom(DataRow) on T reads; rows are
        /// converted in table order.
        /// </summary>
        public static List<T> GetBySQL(string query)
        {

            List<T> list = new List<T>();
            using (DataTable dt = GetAllBySQLAsTable(query))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var dr = dt.Rows[i];
                    T obj = (T)Activator.CreateInstance(typeof(T));
                    (obj as ICustomerCacheModel).CreateFrom(dr);
                    list.Add(obj);
                }
            }
            return list;
        }
    }
}
