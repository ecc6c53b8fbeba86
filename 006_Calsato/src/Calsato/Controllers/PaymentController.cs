/*
 * Matches incoming customer payment files against a cache of invoices and books the accepted
 * payments through the ADK CustomerPayment record. Failures go to PaymentErrors and booked rows go
 * to Success. Init or Init_WithDateInterval must run first to fill the invoice cache, which is
 * keyed by invoice number. Both import methods read that cache and reject a payment whose invoice
 * is missing from it, marked not done, not printed or cancelled. The SFTP download methods put
 * files into the unprocessed import folder, which GetFiles lists. PaymentFile parses the XML used
 * by ImportFile, and SQLiteController keeps a separate history database of reminders, journals and
 * credit invoices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Calsato.Helpers;
using Calsato.Models;
using RenraRa.UserControls.SFTP;
using BELNOLIO.Adk;
using log4net;
using BELNOLIO.Logging;
using BELNOLIO.Adk.Models;
using CalraNor;
using CalraNor.Models;
using System.Threading.Tasks;
using Calsato.Services;
using Calsato.Services.VismaExport;
using System.Reflection;

namespace Calsato.Controllers
{
    public class PaymentController
    {
        static log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Invoice cache keyed by invoice number. It is null until Init or Init_WithDateInterval
        /// runs, and each call replaces it completely.
        /// </summary>
        private Dictionary<long, InvoiceInfoCache> invoices;

        internal void SetWorkFolder(string folder)
        {
            FilesystemHelper.SetWorkFolder(folder);
        }

        public void Init(DateTime? fromdate)
        {
            // A missing date or DateTime.MinValue falls back to today minus the profile's
            // MaximumDocumentAgePayments months. With 6, only invoices from the last six months
            // are loaded.
            if (!fromdate.HasValue || fromdate.Equals(DateTime.MinValue))
            {
                fromdate = DateTime.Today.AddMonths(-Globals.Instance.CurrentProfile.MaximumDocumentAgePayments);
            }
            // ToDictionary throws ArgumentException if the source returns the same invoice number
            // twice, so the cache is never filled in that case.
            invoices = ApplicationController.GetAllInvoices(fromdate.Value)
                .ToDictionary(q => q.InvoiceNo)
                ;
        }

        internal void Init_WithDateInterval(DateTime? fromdate)
        {
            if (!fromdate.HasValue || fromdate.Equals(DateTime.MinValue))
            {
                fromdate = DateTime.Today.AddMonths(-Globals.Instance.CurrentProfile.MaximumDocumentAgePayments);
            }
            // Uses the same date fallback as Init. Only the invoice source differs: here it is the
            // customer-payment query.
            invoices = ApplicationController.GetAllInvoicesForCustomerPayment(fromdate.Value)
                .ToDictionary(q => q.InvoiceNo)
                ;
        }

        /// <summary>
        /// Failed rows from both import methods, one entry per payment row. Nothing in this class
        /// clears this list or Success, so the results of several imports accumulate.
        /// </summary>
        public List<PaymentErrors> PaymentErrors = new List<Controllers.PaymentErrors>();

        /// <summary>
        /// Payment rows whose AddRecord call returned without throwing.
        /// </summary>
        public List<PaymentItem> Success = new List<PaymentItem>();

        /// <summary>
        /// Needs the invoice cache, otherwise invoices.Keys fails on null. It parses invoice
        /// numbers, drops numbers absent from the cache, flags invoices by status, books the rest,
        /// and finally expands each invoice-level error into one entry per payment row.
        /// </summary>
        public void ImportFile(string file)
        {
            List<ErrorItem> errors = new List<ErrorItem>();
            List<long> invalid = new List<long>();
            var paymentdata = PaymentFile.Load(file);

            // Iterates over a copy, because rows whose invoice text does not convert to a long are
            // removed from Items inside the loop.
            foreach (var payment in paymentdata.Items.ToArray())
            {
                try
                {
                    payment.InvoiceNo = Convert.ToInt64(payment.InvoiceString);
                }
                catch
                {
                    paymentdata.Items.Remove(payment);
                    PaymentErrors.Add(new PaymentErrors
                    {
                        Amount = payment.Amount,
                        Error = $"Ogiltligt fakturanummer {payment.InvoiceString}",
                        InvoiceNo = payment.InvoiceString
                    });
                    continue;
                }
            }

            // Groups rows per invoice, so an invoice paid in two rows is booked or rejected as a
            // whole. For example, rows 100/50.0 and 100/25.0 form the single group keyed 100.
            var potential_invoices = paymentdata.Items.GroupBy(q => q.InvoiceNo).ToDictionary(d => d.Key);
            var allInvoices = paymentdata.Items.Select(q => q.InvoiceNo).Distinct();
            // valid_invoices is a lazy query and is re-evaluated each time it is enumerated below.
            var valid_invoices = allInvoices.Intersect(invoices.Keys);

            // Differing counts mean some numbers are absent from the cache; each absent number
            // gets exactly one ErrorItem.
            if (valid_invoices.Count() != allInvoices.Count())
            {
                //Not all invoices were valid
                invalid = allInvoices.Except(valid_invoices).ToList();
                errors.AddRange(invalid.Select(q => new ErrorItem { Error="Faktura " + q + " finns inte i Administration", InvoiceNo = q}));
            }

            //All invoices that are OK in Visma
            foreach (long invoiceno in valid_invoices)
            {
                var invoice = invoices[invoiceno];
                // The checks run in this order and stop at the first hit, so each invoice gets at
                // most one status error even when several flags are set.
                if (invoice.Not_done)
                {
                    errors.Add(new ErrorItem { Error = "Fakturan är markerad som Ej klar", InvoiceNo = invoiceno });
                    continue;
                }
                if (!invoice.Printed)
                {
                    errors.Add(new ErrorItem { Error = "Fakturan är Ej utskriven", InvoiceNo = invoiceno });
                    continue;
                }

                if (invoice.Cancelled)
                {
                    errors.Add(new ErrorItem { Error = "Fakturan är Makulerad", InvoiceNo = invoiceno });
                    continue;
                }
            }

            //Send to Visma
            foreach (long invoiceno in valid_invoices
                .Except(errors.Select(q => q.InvoiceNo).Distinct()).ToArray())
            {
                // Only invoices without any ErrorItem reach here. Each payment row gets its own
                // CustomerPayment record, which is disposed after that row.
                foreach (var record in potential_invoices[invoiceno])
                {
                    using (CustomerPayment db = new CustomerPayment())
                    {
                        try
                        {
                            // Rows from PaymentFile carry no payment code, so every booking here
                            // uses the profile default.
                            db.Payment_code = Globals.Instance.CurrentProfile.DefaultPaymentCode;
                            // With a currency client active, the amount is written to
                            // Amount_currency, otherwise to Amount.
                            if (AdkUtils.CurrencyClientActive)
                            {
                                db.Amount_currency = record.Amount;
                            }
                            else
                            {
                                db.Amount = record.Amount;
                            }
                            db.Date = record.Date;
                            db.Invoice_number = record.InvoiceNo;
                            db.AddRecord();
                            Success.Add(record);
                            BELNOLIO.Logging.LogController.Instance.ItemInfo($"Betalade faktura: {record.InvoiceNo} med {record.Amount}");
                            logger.Debug($"Betalade faktura: {record.InvoiceNo} med {record.Amount}");
                        }
                        catch (Exception ex)
                        {
                            // A failing row is reported with the exception message, and the loop
                            // goes on with the next row of the same or the next invoice.
                            PaymentErrors.Add(new PaymentErrors
                            {
                                InvoiceNo = invoiceno.ToString(),
                                Amount = record.Amount,
                                Error = "Okänt fel : " + ex.Message
                            });
                        }
                    }
                }
            }

            //Traverse errors
            foreach (var item in errors)
            {
                // This lookup finds every key: each ErrorItem number comes from allInvoices, which
                // was built from the same rows as potential_invoices.
                var payments = potential_invoices[item.InvoiceNo];
                // One invoice-level error becomes one entry per payment row, keeping the row's
                // original InvoiceString and amount. An invoice paid in two rows therefore yields
                // two entries.
                PaymentErrors.AddRange(payments.Select(q => new PaymentErrors
                {
                    InvoiceNo = q.InvoiceString,
                    Amount = q.Amount,
                    Error = item.Error,
                }));
            }
        }

        internal static void DownloadFiles(DataTypes.Profile currentProfile)
        {
            // Takes the payments SFTP settings from the current global profile.
            SFTPHelper st = new SFTPHelper
            {
                Settings = Globals.Instance.CurrentProfile.SFTPPayments
            };
            var unprocessedFolder = FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Obehandlade);
            st.LocalStorageFolder = unprocessedFolder;
            // Both the helper and its settings point at the unprocessed import folder, which is
            // where GetFiles later looks.
            st.Settings.LocalDestFolder = unprocessedFolder;
            st.GetFiles();
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task. Like ImportFile it needs the
        /// invoice cache, but it reads a deserialized model, keeps a per-row payment code, and
        /// validates every row before booking any of them.
        /// </summary>
        public Task ImportCustomerPaymentsFile(string file)
        {
            double amount = 0.0;
            List<ErrorItem> incorrectItems = new List<ErrorItem>();
            var customerPaymentItems = new List<PaymentItem>();
            var customerPaymentResult = Import_CustomerPaymentModel.DeserializeFile(file);

            if (customerPaymentResult.Customerpayments.AtKundInbetalningar.Any())
            {
                var rowPosition = 0;
                foreach (var item in customerPaymentResult.Customerpayments.AtKundInbetalningar)
                {
                    // A 1-based row counter, used only in the log message for rows that yield no
                    // invoice number.
                    rowPosition++;
                    long? invoiceNumber = null;

                    // Key takes precedence. When both Key and CUSTOMERPAYMENT_INVOICE_NUMBER are
                    // present they must be equal as strings, otherwise the row gets no invoice
                    // number. For example, "00123" and "123" do not match. A value that is not
                    // a number gives no invoice number either.
                    if (!string.IsNullOrEmpty(item.Key))
                    {
                        if (!string.IsNullOrWhiteSpace(item.CUSTOMERPAYMENT_INVOICE_NUMBER))
                        {
                            if (item.Key.Equals(item.CUSTOMERPAYMENT_INVOICE_NUMBER))
                            {
                                invoiceNumber = long.TryParse(item.Key, out var number) ? number : (long?)null;
                            }
                        }
                        else
                        {
                            invoiceNumber = long.TryParse(item.Key, out var number) ? number : (long?)null;
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(item.CUSTOMERPAYMENT_INVOICE_NUMBER))
                    {
                        invoiceNumber = long.TryParse(item.CUSTOMERPAYMENT_INVOICE_NUMBER, out var number) ? number : (long?)null;
                    }
                    if (invoiceNumber != null)
                    {
                        try
                        {
                            // Reset so that an error entry for this row never reports the previous
                            // row's amount.
                            amount = 0;
                            // Commas become periods before the invariant parse. "1234,50" gives
                            // 1234.5, while "1.234,50" becomes "1.234.50", which throws and lands
                            // in the catch.
                            amount = Double.Parse(item.CUSTOMERPAYMENT_AMOUNT_CURRENCY.Replace(",", "."), CultureInfo.InvariantCulture);
                            // DateTime.Parse uses the current culture. An empty payment code falls
                            // back to the profile default.
                            customerPaymentItems.Add(new PaymentItem
                            {
                                Amount = amount,
                                Date = DateTime.Parse(item.CUSTOMERPAYMENT_DATE),
                                InvoiceNo = invoiceNumber.Value,
                                PaymentCode = string.IsNullOrEmpty(item.CUSTOMERPAYMENT_PAYMENT_CODE) ? Globals.Instance.CurrentProfile.DefaultPaymentCode : item.CUSTOMERPAYMENT_PAYMENT_CODE,
                            });
                        }
                        catch (Exception ex)
                        {
                            // Parse failures are reported here, including a missing amount or
                            // date, and the row is not booked.
                            PaymentErrors.Add(new PaymentErrors
                            {
                                Error = "Ogiltligt inbetalning data för fakturanr: " + invoiceNumber.Value + ", fel:" + ex.Message,
                                InvoiceNo = invoiceNumber.Value.ToString(),
                                Amount = amount,
                            });
                        }
                        // Skips the log line below. That line is reached only when no invoice
                        // number could be derived, so such rows are logged but never added to
                        // PaymentErrors.
                        continue;
                    }
                    LogController.Instance.ItemError($"Ingen valid fakturanr för betalning {rowPosition} i filen");
                }
            }
            foreach (var record in customerPaymentItems)
            {
                try
                {
                    // A number missing from the cache makes the indexer throw
                    // KeyNotFoundException, which the catch records as a not-found error.
                    var invoice = invoices[record.InvoiceNo];
                    if (invoice != null)
                    {
                        // Uses the same order as ImportFile (not done, not printed, cancelled),
                        // and only the first hit is recorded.
                        if (invoice.Not_done)
                        {
                            incorrectItems.Add(new ErrorItem { Error = "Fakturan är markerad som Ej klar", InvoiceNo = record.InvoiceNo });
                            continue;
                        }
                        if (!invoice.Printed)
                        {
                            incorrectItems.Add(new ErrorItem { Error = "Fakturan är Ej utskriven", InvoiceNo = record.InvoiceNo });
                            continue;
                        }
                        if (invoice.Cancelled)
                        {
                            incorrectItems.Add(new ErrorItem { Error = "Fakturan är Makulerad", InvoiceNo = record.InvoiceNo });
                        }
                    }
                    else
                    {
                        incorrectItems.Add(new ErrorItem { Error = "Fakturan hittades inte i Visma, ändra datumet kanske?", InvoiceNo = record.InvoiceNo });
                    }
                }
                catch (Exception)
                {
                    incorrectItems.Add(new ErrorItem { Error = "Fakturan hittades inte i Visma, ändra datumet kanske ?", InvoiceNo = record.InvoiceNo });
                }
            }
            var correctItemsToImport = new List<PaymentItem>();
            // Any error on an invoice number excludes every row with that number. For example,
            // rows 100/50.0 and 100/25.0 both stay out when invoice 100 is cancelled.
            if (incorrectItems.Any())
            {
                foreach (var item in customerPaymentItems)
                {
                    if (!incorrectItems.Select(x => x.InvoiceNo).Contains(item.InvoiceNo))
                    {
                        correctItemsToImport.Add(item);
                    }
                }
            }
            else
            {
                // With no errors, the parsed list itself is booked unchanged.
                correctItemsToImport = customerPaymentItems;
            }
            // One CustomerPayment serves all rows, so ResetStruct is called at the start of each
            // iteration before that row's fields are set.
            using (var payment = new CustomerPayment())
            {
                foreach (var record in correctItemsToImport)
                {
                    payment.ResetStruct();
                    try
                    {
                        // The payment code comes from the file, or from the profile default when
                        // the file's value was empty.
                        payment.Payment_code = record.PaymentCode;
                        if (AdkUtils.CurrencyClientActive)
                        {
                            payment.Amount_currency = record.Amount;
                        }
                        else
                        {
                            payment.Amount = record.Amount;
                        }
                        payment.Date = record.Date;
                        payment.Invoice_number = record.InvoiceNo;
                        payment.AddRecord();
                        Success.Add(record);
                        LogController.Instance.ItemInfo($"Betalade faktura: {record.InvoiceNo} med {record.Amount}");
                    }
                    catch (Exception e)
                    {
                        // A failed AddRecord is both logged and reported, and the remaining rows
                        // are still booked.
                        LogController.Instance.ItemError($"Fakturanr: {record.InvoiceNo} fel: {e.Message}");
                        PaymentErrors.Add(new PaymentErrors
                        {
                            InvoiceNo = record.InvoiceNo.ToString(),
                            Amount = record.Amount,
                            Error = "Okänt fel : " + e.Message
                        });
                    }
                } 
            }
            // Validation errors are reported after booking and without an amount, so Amount stays
            // 0. Validation adds one ErrorItem per row, so an invoice with two flagged rows
            // appears twice.
            foreach (var item in incorrectItems)
            {
                PaymentErrors.Add(new PaymentErrors
                {
                    InvoiceNo = item.InvoiceNo.ToString(),
                    Error = item.Error,
                });
            }
            return Task.FromResult(true);
        }

        internal static void DownloadCustomerPayments(DataTypes.Profile currentprofile)
        {
            // Same download flow as DownloadFiles but with the customer-payments SFTP settings, so
            // both kinds of file end up in the same unprocessed folder.
            SFTPHelper sftp = new SFTPHelper()
            {
                Settings = Globals.Instance.CurrentProfile.SFTPCustomerPayments
            };
            var unprocessedFolder = FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Obehandlade);

            sftp.Settings.LocalDestFolder = unprocessedFolder;
            sftp.LocalStorageFolder = unprocessedFolder;
            sftp.GetFiles();
        }

        internal static string[] GetFiles(DataTypes.Profile currentProfile)
        {
            // Returns the full paths of all files in the unprocessed import folder, whichever
            // download put them there.
            return Directory.GetFiles(FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Obehandlade));
        }
    }
    public class PaymentErrors
    {
        /// <summary>
        /// Kept as text so that rows with unparsable invoice numbers can still be reported. The
        /// setters are internal, so only this assembly fills the entries.
        /// </summary>
        public string InvoiceNo { get; internal set; }

        public double Amount { get; internal set; }

        public string Error { get; internal set; }
    }

    /// <summary>
    /// Invoice-level error, later expanded into PaymentErrors entries.
    /// </summary>
    class ErrorItem
    {
        public long InvoiceNo { get; set; }

        public string Error { get; set; }
    }
    /// <summary>
    /// Status flags read by both import methods. Not_done, a false Printed or Cancelled each blocks
    /// booking.
    /// </summary>
    class InvoiceInfoCache
    {
        public long InvoiceNo { get; set; }
        public bool Not_done { get; set; }
        public bool Printed { get; set; }
        public bool Cancelled { get; set; }
    }

    public class PaymentFile
    {
        static log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reads the atKundInbetalningar elements under the root's customerpayments element in the
        /// file's namespace. A row with a bad amount, a date not in yyyy-MM-dd form or a missing
        /// element throws an exception naming its key. The outer catch logs it and rethrows, so one
        /// bad row fails the whole file and no partial list is returned.
        /// </summary>
        public static PaymentFile Load(string filename)
        {
            PaymentFile f = new PaymentFile();

            try
            {
                XDocument doc = XDocument.Load(filename);
                XNamespace ns = "http://www.belnolio.se/xmlimexport/1.0";

                CultureInfo invar = System.Globalization.CultureInfo.InvariantCulture;
                foreach (var item in doc.Root.Element(ns + "customerpayments").Elements(ns + "atKundInbetalningar"))
                {
                    try
                    {
                        // The key attribute is kept as raw text for ImportFile to convert later.
                        // The amount gets the same comma-to-period handling as in the
                        // customer-payment import.
                        f.Items.Add(new PaymentItem()
                        {
                            InvoiceString = item.Attribute("key").Value,
                            Amount = double.Parse((item.Element(ns + "CUSTOMERPAYMENT_AMOUNT_CURRENCY").Value ?? "0").Replace(",", "."), invar),
                            Date = DateTime.ParseExact(item.Element(ns + "CUSTOMERPAYMENT_DATE").Value, "yyyy-MM-dd", invar),
                        });
                    } catch (Exception ex)
                    {
                        throw new Exception("Misslyckades med id: " + item.Attribute("key").Value, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to load file", ex);
                throw;
            }
            return f;
        }
        public List<PaymentItem> Items {get;set;} = new List<PaymentItem>();
    }

    public class PaymentItem
    {
        /// <summary>
        /// Raw invoice key from PaymentFile. ImportCustomerPaymentsFile leaves it unset and fills
        /// InvoiceNo directly.
        /// </summary>
        public string InvoiceString { get; set; }

        public double Amount { get; set; }

        /// <summary>
        /// Date (osb)
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Fakturanr (Anger fakturaunderlaget)
        /// </summary>
        public long InvoiceNo { get; set; }
        /// <summary>
        /// Set only by ImportCustomerPaymentsFile; ImportFile books with the profile default
        /// instead.
        /// </summary>
        public string PaymentCode { get; set; }
    }

    /// <summary>
    /// A row of the history database. InitDb deletes rows whose LastReminder is before the cutoff;
    /// a null LastReminder never matches that comparison, so such rows are kept.
    /// </summary>
    public class RemindersHistoryItem
    {
        [SQLite.PrimaryKey]
        public long InvoiceNo { get; set; }
        public DateTime? LastReminder { get; set; }
        public int? ReminderCount { get; set; }
    }

    /// <summary>
    /// Keyed by its Id text. InitDb removes rows whose Sent is before the cutoff.
    /// </summary>
    class PayJournalHistoryItem
    {
        [SQLite.PrimaryKey]
        public string Id { get; set; }
        public DateTime Sent { get; set; }
    }

    class CreditInvoiceHistoryItem
    {
        [SQLite.PrimaryKey]
        public long InvoiceNo { get; set; }
        public DateTime Sent { get; set; }
    }

    /// <summary>
    /// The history database lives at CompanyPath\BELNOLIO\paymenthistory.db3, and the BELNOLIO folder is
    /// created when missing. Instance creates a shared instance on first use.
    /// </summary>
    public class SQLiteController
    {
        /// <summary>
        /// Created on first access to Instance and reused after that. If the constructor throws, it
        /// stays null and the next access tries again.
        /// </summary>
        private static SQLiteController me;

        /// <summary>
        /// Reads CompanyPath from the current global profile, so the profile must be loaded before
        /// the first use.
        /// </summary>
        public SQLiteController()
        {
            var fileName = Globals.Instance.CurrentProfile.CompanyPath;
            fileName = Path.Combine(fileName, "BELNOLIO");

            if (!Directory.Exists(fileName))
            {
                Directory.CreateDirectory(fileName);
            }

            fileName = Path.Combine(fileName, "paymenthistory");
            fileName += ".db3";


            InitDb(fileName);
        }

        /// <summary>
        /// Delete remindershistoryitems older than DatabaseCleanup
        /// </summary>
        private void InitDb(string fileName)
        {
            try
            {
                db = new SQLite.SQLiteConnection(fileName, false);

                // CreateTable creates each table when it does not exist yet, so a fresh file gets
                // all three.
                db.CreateTable<RemindersHistoryItem>(SQLite.CreateFlags.None);
                db.CreateTable<PayJournalHistoryItem>(SQLite.CreateFlags.None);
                db.CreateTable<CreditInvoiceHistoryItem>(SQLite.CreateFlags.None);

                // The cutoff is MaximumDocumentAgeDatabase months back plus six more. With 12,
                // from_date is today minus 12 months and to_date is today minus 18 months, and
                // only older rows are deleted.
                var from_date = DateTime.Today.AddMonths(Globals.Instance.CurrentProfile.MaximumDocumentAgeDatabase*-1);
                var to_date = from_date.AddMonths(-6);

                LogController.Instance.ProgressEventBegin(-1);
                LogController.Instance.AddEvent($"Rensar historik äldre än {to_date}");
                
                //Remove too old database values
                db.Execute("delete from RemindersHistoryItem where LastReminder < ? ", to_date);
                db.Execute("delete from PayJournalHistoryItem where Sent < ? ", to_date);
                db.Execute("delete from CreditInvoiceHistoryItem where Sent < ? ", to_date);
                LogController.Instance.ProgressEventStop();
            }
            catch (Exception ex)
            {
                // Logged as fatal and rethrown, so the constructor fails and Instance keeps no
                // instance.
                LogController.Log.Fatal("Misslyckades skriva sqlite " + fileName, ex);
                throw;
            }
        }
        public static SQLiteController Instance
        {
            get
            {
                if (me == null) me = new SQLiteController();
                return me;
            }
        }
        private SQLite.SQLiteConnection db;
        /// <summary>
        /// The open connection, shared by every caller that goes through Instance.
        /// </summary>
        public SQLite.SQLiteConnection Db { get { return db; } }

    }
}
