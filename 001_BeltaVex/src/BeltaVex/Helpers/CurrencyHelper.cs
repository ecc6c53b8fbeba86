/*
 * Reads currency codes from the common-files database into a DataTable. It turns either those rows
 * or the records of a caller-supplied ADK Currency model into lists of T. GetAllBySQL builds on
 * GetAllBySQLAsTable. Each item is a new T from its parameterless constructor, filled through
 * ICurrencyCache.CreateFrom, so T must provide both.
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
    public class CurrencyHelper<T>
    {
        public static DataTable GetAllBySQLAsTable()
        {
            using (ODBCHelper s = AdkUtils.GetCommonFilesSQLHelper())
            {
                string sql = string.Empty;
                // IsSqlVersion picks the dialect. The SQL Server form names the dbo schema and a
                // bracketed table, while the other form uses the plain table name. Only the
                // currency-code column is read in either case.
                if (AdkUtils.IsSqlVersion)
                {
                    sql = "SELECT VALUTAKOD FROM [dbo].[VALUTA] ";
                }
                else
                {
                    sql = "SELECT VALUTAKOD  FROM valuta ";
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
                    (lm as ICurrencyCache).CreateFrom(dataRow);
                    retval.Add(lm);
                }
            }


            return retval;
        }

        /// <summary>
        /// The caller owns adkmodel and keeps it after return. The walk uses the sort order the
        /// caller set, and yields an empty list when AdkNavFirst returns false.
        /// </summary>
        public static List<T> GetAll(Currency adkmodel)
        {
            List<T> retval = new ();
            bool rc = adkmodel.AdkNavFirst();

            while (rc)
            {
                T lm = (T)Activator.CreateInstance(typeof(T));
                (lm as ICurrencyCache).CreateFrom(adkmodel);
                retval.Add(lm);

                rc = adkmodel.AdkNavNext();
            }

            return retval;
        }
    }
}
