using System;
using System.Collections.Generic;
using System.IO;
using BELNOLIO.Adk.Models;
using CalraNor.Models;
using Calsato.Helpers;

namespace Calsato.Controllers
{
    /// <summary>
    /// Reads the open company's invoices for the payment imports and names the program's entry in
    /// the accounting program's Integration menu. The company must already be open in the ADK.
    /// </summary>
    public class ApplicationController
    {
        /// <summary>
        /// Every invoice dated on or after fromdate.
        /// </summary>
        internal static List<InvoiceInfoCache> GetAllInvoices(DateTime fromdate)
        {
            return ReadInvoices(fromdate.Date, DateTime.MaxValue);
        }

        /// <summary>
        /// The invoices dated in the interval from fromdate through today.
        /// </summary>
        internal static List<InvoiceInfoCache> GetAllInvoicesForCustomerPayment(DateTime fromdate)
        {
            return ReadInvoices(fromdate.Date, DateTime.Today);
        }

        private static List<InvoiceInfoCache> ReadInvoices(DateTime fromdate, DateTime todate)
        {
            var result = new List<InvoiceInfoCache>();
            using (var invoice = new Invoice())
            {
                if (!invoice.AdkNavFirst())
                {
                    return result;
                }
                do
                {
                    var date = invoice.Document_date1.Date;
                    if (date >= fromdate && date <= todate)
                    {
                        result.Add(new InvoiceInfoCache
                        {
                            InvoiceNo = Convert.ToInt64(invoice.Document_number),
                            Not_done = invoice.Document_not_done,
                            Printed = invoice.Document_printed,
                            Cancelled = invoice.Document_cancelled,
                        });
                    }
                }
                while (invoice.AdkNavNext(false));
            }
            return result;
        }

        /// <summary>
        /// One entry that starts the program with the company the accounting program has open.
        /// </summary>
        public static List<AdkMenuItem> AdkMenuItems
        {
            get
            {
                return new List<AdkMenuItem>
                {
                    AdkMenuItem.Create(AssemblyInfo.Title, "DraraLix",
                        Path.Combine(AssemblyInfo.ExeDirectory, AssemblyInfo.ExeName),
                        string.Empty, AssemblyInfo.Title, null, 1),
                };
            }
        }
    }
}
