/*
 * Reads and adds language codes in the SPRAK table of the common files database, choosing the
 * schema-qualified table name when AdkUtils.IsSqlVersion is true. Reads go either through SQL,
 * with each row passed to ILanguageCache.CreateFrom(DataRow), or through a Language ADK model
 * given by the caller. T needs a public parameterless constructor and must implement
 * ILanguageCache.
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
    public class LanguageHelper<T>
    {        
        /// <summary>
        /// Inserts one row. The code is upper-cased first, so it must not be null, and iso is
        /// stored as 1 or 0. The helper is opened with its argument set to true here, unlike in the
        /// read method.
        /// </summary>
        public static void AddLanguageBySQL(string code, bool iso, string name)
        {
            using (ODBCHelper helper = AdkUtils.GetCommonFilesSQLHelper(true))
            {
                // Positional OLE DB parameters: the order they are added in must match the three
                // question marks. The table is named as GetAllBySQLAsTable names it.
                using (OleDbCommand cmd = new OleDbCommand($"INSERT INTO {(AdkUtils.IsSqlVersion ? "[dbo].[SPRAK]" : "sprak")} (SPRAAKKOD ,BENAEMN, ISO) VALUES (?, ?, ? ) ", helper.Connection))
                {
                    List<OleDbParameter> pars = new List<OleDbParameter>();
                    pars.Add(new OleDbParameter("SPRAAKKOD", code.ToUpper()));
                    pars.Add(new OleDbParameter("BENAEMN", name));
                    pars.Add(new OleDbParameter("ISO", iso == true ? 1 : 0));
                    cmd.Parameters.AddRange(pars.ToArray());
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Uses the common files connection, not the one from AdkUtils.GetSQLHelper; the filled
        /// table belongs to the caller.
        /// </summary>
        public static DataTable GetAllBySQLAsTable()
        {
            using (ODBCHelper helper = AdkUtils.GetCommonFilesSQLHelper())
            {
                string sql;
                if (AdkUtils.IsSqlVersion)
                {
                    sql = "SELECT SPRAAKKOD, BENAEMN, ISO FROM [dbo].[SPRAK] ";
                }
                else
                {
                    sql = "SELECT SPRAAKKOD, BENAEMN, ISO FROM sprak ";
                }
                using (OleDbCommand cmd = new OleDbCommand(sql, helper.Connection))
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
        /// Builds one T per row in table order; an empty table gives an empty list.
        /// </summary>
        public static List<T> GetAllBySQL()
        {
            
            List<T> list = new List<T>();
            using (DataTable dt = GetAllBySQLAsTable())
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var dr = dt.Rows[i];
                    T obj = (T)Activator.CreateInstance(typeof(T));
                    (obj as ILanguageCache).CreateFrom(dr);
                    list.Add(obj);
                }
            }
            return list;                                    
        }


        /// <summary>
        /// Walks the caller's model from its first record in whatever sort order it already has,
        /// and leaves the model open for the caller to dispose.
        /// </summary>
        public static List<T> GetAll(Language adkmodel)
        {
            List<T> list = new List<T>();
            bool m = adkmodel.AdkNavFirst();
            while (m)
            {
                T obj = (T)Activator.CreateInstance(typeof(T));
                (obj as ILanguageCache).CreateFrom(adkmodel);
                list.Add(obj);
                m = adkmodel.AdkNavNext(true);
            }
            return list;
        }
    }
}
