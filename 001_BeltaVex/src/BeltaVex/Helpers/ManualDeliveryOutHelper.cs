/*
 * Loads manual deliveries out either from a caller-supplied ADK model or from the ARTRAD table by
 * SQL, and maps each into a new T. T is created by its parameterless constructor and filled
 * through IDeliveryOutHelper.CreateFrom, so it must provide both. GetAllFromSql builds on
 * GetAllBySQLAsTable. The columns selected there are the ones CreateFrom(DataRow) reads.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers.ODBC;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace BeltaVex.Helpers
{
    public class ManualDeliveryOutHelper<T>
    {
        /// <summary>
        /// The caller owns the model and its sort order. The list holds one item per record from
        /// AdkNavFirst onward until AdkNavNext returns false.
        /// </summary>
        public static List<T> GetAll(ManualDeliveryOut model)
        {
            List<T> retval = new ();
            bool rc = model.AdkNavFirst();

            while (rc)
            {
                T lm = (T)Activator.CreateInstance(typeof(T));
                (lm as IDeliveryOutHelper).CreateFrom(model);
                retval.Add(lm);

                rc = model.AdkNavNext();
            }

            return retval;
        }

        public static DataTable GetAllBySQLAsTable()
        {
            using (ODBCHelper s = AdkUtils.GetSQLHelper())
            {
                string sql = string.Empty;
                // Both dialects select rows of type MU whose ORDNING is null or zero. The SQL
                // Server form adds the dbo schema, and both list the same eleven columns.
                if (AdkUtils.IsSqlVersion)
                {
                    sql = "SELECT DOKNR, ARTNR, ANTAL1, TXT, PRIS_ST_I, MAKUL, DAT, RESENH, PROJEKT, ENHET, KONTO FROM [dbo].[ARTRAD] where typ='MU' and (ORDNING is null or ORDNING = 0) ";
                }
                else
                {
                    sql = "SELECT DOKNR, ARTNR, ANTAL1, TXT, PRIS_ST_I, MAKUL, DAT, RESENH, PROJEKT, ENHET,KONTO FROM [ARTRAD] where typ='MU' and (ORDNING is null or ORDNING = 0)  ";
                }

                using (OleDbCommand command = new (sql, s.Connection))
                {
                    DataTable table = new ();
                    // If Fill throws, the partly filled table is disposed before the exception
                    // goes on, since no caller would receive it. On success the table is returned
                    // to the caller, who then owns it.
                    try
                    {
                        using (OleDbDataAdapter adapter = new (command))
                        {
                            adapter.Fill(table);
                            return table;
                        }
                    }
                    catch (Exception)
                    {
                        table.Dispose();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Maps every row of the SQL result into a T, then disposes the table. With no matching
        /// rows the list is empty.
        /// </summary>
        public static List<T> GetAllFromSql()
        {
            List<T> retval = new ();

            using (DataTable table = GetAllBySQLAsTable())
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow dataRow = table.Rows[i];

                    T lm = (T)Activator.CreateInstance(typeof(T));
                    (lm as IDeliveryOutHelper).CreateFrom(dataRow);
                    retval.Add(lm);
                }
            }


            return retval;
        }
    }
}
