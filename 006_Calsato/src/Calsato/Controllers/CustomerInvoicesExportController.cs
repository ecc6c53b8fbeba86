/*
 * Marks exported customer invoices as printed by setting UTSK to 1 on their oof rows in one SQL
 * update through an ODBC helper. A failure is logged and not rethrown, so the caller carries on.
 * FileError pairs a file name with an error text.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Xml.XPath;
using BELNOLIO.Adk;
using BELNOLIO.Helpers.ODBC;
using BELNOLIO.Logging;
using Calsato.Helpers;
using Calsato.Models;

namespace Calsato.Controllers
{
    public class CustomerInvoicesExportController
    {
        internal static void UpdateSentCustomerInvoices(List<Invoice> invoices)
        {
            // Document numbers are joined without quotes, so numbers 101 and 102 give
            // "IN(101,102)", and an empty list gives "IN()".
            var openInvoices = invoices.Select(x => x.AtFakturor.DOCUMENT_NUMBER).ToList();
            var clause = "IN(" + string.Join(",", openInvoices) + ")";
            var strSql = "update oof set oof.UTSK = 1 where oof.DOKNR " + clause;

            // ODBC is used instead of the ADK:
            // 1) The ADK refuses some of these updates
            // 2) Slow with large batches (per invoice)
            try
            {
                // Use ODBC
                AdkUtils.InitDefaultSQLHelper(Globals.Instance.CurrentProfile.CompanyPath, Globals.Instance.CurrentProfile.CompanySQLAuthMode, Globals.Instance.CurrentProfile.CompanySQLUsername, Globals.Instance.CurrentProfile.CompanySQLPassword);
                // The helper is fetched right after InitDefaultSQLHelper sets it up from the
                // current profile, and the using block disposes it after the command runs.
                using (ODBCHelper helper = AdkUtils.GetSQLHelper(true))
                {
                    OleDbConnection oleDBConn = helper.Connection;

                    using (var oleDBcmd = new OleDbCommand())
                    {
                        oleDBcmd.Connection = oleDBConn;
                        oleDBcmd.CommandText = strSql;

                        long result = oleDBcmd.ExecuteNonQuery();
                        // ExecuteNonQuery returns the number of updated rows. The log line is
                        // written only if at least one row changed, and it lists every requested
                        // number, not just the ones that matched.
                        if (result > 0)
                        {
                            LogController.Instance.ItemInfo("Uppdaterade fakturor som utskrivna: " + string.Join(",", openInvoices));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Continue regardless...
                LogController.Instance.ItemError("Kunde inte uppdatera fakturor utskrivna via ODBC", ex);
            }
        }
    }

    internal class FileError
    {
        public string Filename { get; internal set; }
        public string Error { get; internal set; }
    }
}
