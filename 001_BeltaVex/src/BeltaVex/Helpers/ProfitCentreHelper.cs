/*
 * Loads profit centres into lists of T, either by walking a caller-supplied ADK ProfitCentre model
 * or by running SQL. The SQL is a fixed default query or one supplied by the caller. Each T is
 * created by its parameterless constructor and filled through IProfitCentreModel.CreateFrom.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers.ODBC;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace BeltaVex.Helpers
{
    public class ProfitCentreHelper<T>
    {
        public static List<T> GetAll(ProfitCentre model)
        {
            List<T> retval = new();
            bool rc = model.AdkNavFirst();

            while (rc)
            {
                T lm = (T)System.Activator.CreateInstance(typeof(T));
                (lm as IProfitCentreModel).CreateFrom(model);
                retval.Add(lm);

                rc = model.AdkNavNext();
            }

            return retval;
        }

        /// <summary>
        /// The default query selects the AAR_ID, RESENH and NAMN columns that ProfitCentreLM reads.
        /// The same text is used whatever IsSqlVersion is.
        /// </summary>
        public static List<T> GetBySQL()
        {
            return GetBySQL("select AAR_ID, RESENH, NAMN from RESENH ");
        }

        /// <summary>
        /// Runs the query through GetAllBySQLAsTable and maps each row. The table is disposed once
        /// every row is copied.
        /// </summary>
        public static List<T> GetBySQL(string query)
        {
            List<T> retval = new ();

            using (DataTable table = GetAllBySQLAsTable(query))
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow dataRow = table.Rows[i];

                    T lm = (T)System.Activator.CreateInstance(typeof(T));
                    (lm as IProfitCentreModel).CreateFrom(dataRow);
                    retval.Add(lm);
                }
            }


            return retval;
        }

        /// <summary>
        /// The helper and its connection are disposed on return. The filled table keeps its rows
        /// and belongs to the caller.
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
    }
}
