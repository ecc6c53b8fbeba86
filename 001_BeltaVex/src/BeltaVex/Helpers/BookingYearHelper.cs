/*
 * Loads booking-year records into lists of a caller-chosen type T, either by walking the ADK
 * BookingYear model or by running a caller-supplied SQL query. Each record or data row becomes a
 * new T. It is built through its parameterless constructor and filled by the matching
 * IBookingYearCacheModel.CreateFrom overload, so T must have such a constructor and implement that
 * interface.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers.ODBC;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Api = AdkNet4Wrapper.Api;

namespace BeltaVex.Helpers
{
    public class BookingYearHelper<T>
    {
        public static List<T> GetAll()
        {
            List<T> retval = new ();

            using (BookingYear model = new())
            {
                // Set before AdkNavFirst so that both the walk and the order of the returned list
                // follow this sort order.
                model.AdkSortOrder = Api.ADK_SORT_ORDER.FORS_BY_YEAR;
                bool rc = model.AdkNavFirst();

                while (rc)
                {
                    T lm = (T)System.Activator.CreateInstance(typeof(T));
                    (lm as IBookingYearCacheModel).CreateFrom(model);
                    retval.Add(lm);

                    rc = model.AdkNavNext();
                }
            }

            return retval;
        }

        /// <summary>
        /// The query text runs unchanged on the connection of a helper that is disposed on return.
        /// The filled DataTable keeps its rows after that and belongs to the caller.
        /// </summary>
        public static DataTable GetAllBySQLAsTable(string query)
        {
            using (ODBCHelper s = AdkUtils.GetSQLHelper())
            {
                using (OleDbCommand command = new (query, s.Connection))
                {
                    DataTable table = new ();
                    using (OleDbDataAdapter adapter = new (command))
                    {
                        adapter.Fill(table);
                        return table;
                    }
                }
            }
        }

        public static List<T> GetBySQL(string query)
        {
            List<T> retval = new ();

            // The table is disposed once every row has been copied into a T, so the returned list
            // does not depend on it.
            using (DataTable table = GetAllBySQLAsTable(query))
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow dataRow = table.Rows[i];

                    T lm = (T)System.Activator.CreateInstance(typeof(T));
                    (lm as IBookingYearCacheModel).CreateFrom(dataRow);
                    retval.Add(lm);
                }
            }


            return retval;
        }
    }
}
