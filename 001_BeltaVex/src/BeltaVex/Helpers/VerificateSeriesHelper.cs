/*
 * Loads voucher-series records into lists of T, either by walking the ADK VerificateSeries model
 * or by running a caller-supplied SQL query. Each record or row becomes a new T from its
 * parameterless constructor, filled through IVerSeriesCacheModel.CreateFrom, so T must provide
 * both.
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
    public class VerificateSeriesHelper<T>
    {
        public static List<T> GetAll()
        {
            List<T> retval = new ();

            using (VerificateSeries model = new ())
            {
                // Set before AdkNavFirst so that both the walk and the returned list follow this
                // sort order.
                model.AdkSortOrder = Api.ADK_SORT_ORDER.FORS_BY_VER;
                bool rc = model.AdkNavFirst();

                while (rc)
                {
                    T lm = (T)System.Activator.CreateInstance(typeof(T));
                    (lm as IVerSeriesCacheModel).CreateFrom(model);
                    retval.Add(lm);

                    rc = model.AdkNavNext();
                }
            }

            return retval;
        }

        /// <summary>
        /// The query text runs unchanged on the helper's connection, which is disposed on return.
        /// The filled DataTable keeps its rows and belongs to the caller.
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
            List<T> retval = new();

            // Every row is copied into a new T before the table is disposed. An empty result gives
            // an empty list.
            using (DataTable table = GetAllBySQLAsTable(query))
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow dataRow = table.Rows[i];

                    T lm = (T)System.Activator.CreateInstance(typeof(T));
                    (lm as IVerSeriesCacheModel).CreateFrom(dataRow);
                    retval.Add(lm);
                }
            }


            return retval;
        }
    }
}
