/*
 * Reads the country register (code, name and ISO columns) from the common-files database into a
 * DataTable. It turns either those rows or the records of a caller-supplied ADK Country model into
 * lists of T. GetAllBySQL builds on GetAllBySQLAsTable. Each item is a new T from its
 * parameterless constructor, filled through ICountryCache.CreateFrom, so T must provide both.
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
    public class CountryHelper<T>
    {
        public static DataTable GetAllBySQLAsTable()
        {
            using (ODBCHelper s = AdkUtils.GetCommonFilesSQLHelper())
            {
                string sql = string.Empty;
                // IsSqlVersion picks the dialect. The SQL Server form names the dbo schema and a
                // bracketed table, while the other form uses the plain table name. Both select the
                // same three columns.
                if (AdkUtils.IsSqlVersion)
                {
                    sql = "SELECT KOD, LAND, ISO FROM [dbo].[LAND] ";
                }
                else
                {
                    sql = "SELECT KOD, LAND, ISO  FROM land ";
                }

                using (OleDbCommand command = new (sql, s.Connection))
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

        public static List<T> GetAllBySQL()
        {
            List<T> retval = new ();

            using (DataTable table = GetAllBySQLAsTable())
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow dataRow = table.Rows[i];

                    T lm = (T)Activator.CreateInstance(typeof(T));
                    (lm as ICountryCache).CreateFrom(dataRow);
                    retval.Add(lm);
                }
            }


            return retval;
        }

        /// <summary>
        /// The caller owns adkmodel and keeps it after return. The walk starts at AdkNavFirst in
        /// whatever sort order the caller set, and if that returns false the list is empty.
        /// </summary>
        public static List<T> GetAll(Country adkmodel)
        {
            List<T> retval = new();

            bool rc = adkmodel.AdkNavFirst();

            while (rc)
            {
                T lm = (T)Activator.CreateInstance(typeof(T));
                (lm as ICountryCache).CreateFrom(adkmodel);
                retval.Add(lm);

                rc = adkmodel.AdkNavNext();
            }

            return retval;
        }
    }
}
