/*
 * Reads the serienr column of prm2 and throws when that setting is off; it writes nothing.
 */
using BELNOLIO.Adk;
using BELNOLIO.Helpers.ODBC;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace BeltaVex.Helpers
{
    public static class Prm2Helper
    {
        public static void SetSerieFlagInPrm2()
        {
            using (DataTable dt = new DataTable("prm2"))
            {
                using (ODBCHelper helper = AdkUtils.GetSQLHelper())
                {
                    string sql = "select serienr from prm2";
                    List<OleDbParameter> pars = new List<OleDbParameter>();
                    using (OleDbCommand cmd = new OleDbCommand(sql, helper.Connection))
                    {
                        if (pars.Count > 0)
                        {
                            cmd.Parameters.AddRange(pars.ToArray());
                        }
                        using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                        {
                            dt.TableName = "prm2";
                            da.Fill(dt);
                        }
                    }
                    // Rows whose trimmed text does not parse as a bool are skipped, DBNull
                    // included since it prints as empty. The first value that parses decides:
                    // "False" throws and "True" ends the loop. No rows, or none that parse, return
                    // without error. Example: "", "false" throws; "x", "True" returns.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        bool res;
                        if (bool.TryParse(dt.Rows[i][0].ToString().Trim(), out res))
                        {
                            if (res == false)
                            {
                                // The message tells the user that the serial-number column setting
                                // is unchecked in the company settings.
                                throw new Exception("Visa kolumn för serienummer är avbockad. Se Visma företagsinställningar");
                            }
                            break;
                        }
                    }                    
                }
            }
        }
    }
}
