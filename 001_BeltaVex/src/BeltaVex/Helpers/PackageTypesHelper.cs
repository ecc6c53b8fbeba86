/*
 * Reads every package type from the forptyp table of the common files database into an array of
 * PackageTypesLM.
 */
using BELNOLIO.Adk;
using BELNOLIO.Helpers.ODBC;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace BeltaVex.Helpers
{
    public static class PackageTypesHelper
    {
        public static PackageTypesLM[] GetPackageTypes()
        {
            List<PackageTypesLM> list = new List<PackageTypesLM>();
            using (DataTable dt = new DataTable("forptyp"))
            {                
                // The connection closes once the table is filled; mapping runs afterwards on the
                // in-memory rows.
                using (ODBCHelper helper = AdkUtils.GetCommonFilesSQLHelper())
                {
                    string sql = "select typ, benaemn, beskrivn from forptyp";
                    List<OleDbParameter> pars = new List<OleDbParameter>();
                    using (OleDbCommand cmd = new OleDbCommand(sql, helper.Connection))
                    {
                        if (pars.Count > 0)
                        {
                            cmd.Parameters.AddRange(pars.ToArray());
                        }
                        using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                        {
                            dt.TableName = "Forptyp";
                            da.Fill(dt);
                        }
                    }
                }

                // Columns are read by position, so they follow the SELECT order typ, benaemn,
                // beskrivn, and changing that order changes which property gets which value.
                // DBNull becomes an empty string and other values are trimmed, e.g. "A1  " becomes
                // "A1".
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    list.Add(new PackageTypesLM()
                    {
                        Code = dr[0] == DBNull.Value ? string.Empty : dr[0].ToString().Trim(),
                        Name = dr[1] == DBNull.Value ? string.Empty : dr[1].ToString().Trim(),
                        Description = dr[2] == DBNull.Value ? string.Empty : dr[2].ToString().Trim()
                    });
                }
            }
            // An empty table gives an empty array, never null.
            return list.ToArray();
        }
    }
}
