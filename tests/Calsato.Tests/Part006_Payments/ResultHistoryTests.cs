/*
 * Tests for reminder and collection runs, the invoice history database behind them, and the
 * customer invoice export. Open builds selected invoices with optional credits. ReminderModel and
 * InkassoModel take those invoices, Finish closes the list, and Save or the Update calls write the
 * XML file and the history rows that HistoryController reads back. Each history test removes its
 * rows at the end, and the tests keep to separate number ranges (200s and 300s) so rows in the one
 * shared database do not mix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BELNOLIO.HelperClasses;
using Calsato.Controllers;
using Calsato.Models;
using Xunit;

namespace Calsato.Tests.Part006_Payments
{
    [Collection("Part006")]
    public class ResultHistoryTests
    {
        private readonly CompanyFixture company;

        /// <summary>
        /// xUnit makes a new instance for each test, so the fixture's profile is selected again
        /// before every test.
        /// </summary>
        public ResultHistoryTests(CompanyFixture company)
        {
            this.company = company;
            company.SelectProfile();
        }

        /// <summary>
        /// Builds an open invoice through ResultModel.CreateFrom and adds one credit invoice for
        /// each value in credits. A credit is numbered no + 1000 (1201 for 201), which is clear of
        /// every open invoice number used here.
        /// </summary>
        private static InvoiceModel Open(long no, string customer, double balance, bool fee, params double[] credits)
        {
            var inv = ResultModel.CreateFrom(new OpenInvoice
            {
                InvoiceNo = no, CustomerNumber = customer, CustomerName = "Kund " + customer, Balance = balance,
                Total = balance, DemandFee = fee, Country = "SWEDEN", Code_of_country = "se", OCR = "OCR" + no,
                InvoiceDate = new DateTime(2026, 1, 10), DueDate = new DateTime(2026, 2, 10),
            });
            foreach (var c in credits)
            {
                inv.Credits.Add(ResultModel.CreateFrom(new OpenInvoice { InvoiceNo = no + 1000, Balance = c, Total = c }));
            }
            inv.IsSelected = true;
            return inv;
        }

        [Fact]
        public void RemindersAndCollection_WriteFileAndHistory()
        {
            var reminders = new ReminderModel { EndCustomerId = "E1" };
            reminders.Add(Open(201, "K1", 500, true, -200));
            reminders.Add(Open(202, "K1", 100, true, -100)); // fully credited: excluded
            reminders.Add(Open(203, "K2", 300, false));
            reminders.Finish();
            var file = Path.Combine(company.Folder, "reminders.xml");
            reminders.Save(file);

            var invoices = XDocument.Load(file).Root.Elements("invoice").ToDictionary(x => (long)x.Attribute("id"));
            Assert.Equal(new long[] { 201, 203 }, invoices.Keys.OrderBy(k => k));
            // The remaining amount is balance plus credits plus fee: 500 + (−200) + 60 = 360.00
            // for 201. For 202, 100 − 100 = 0 is left, so it gets no element. For 203 there is no
            // fee flag, so its fee is 0.00.
            Assert.Equal("360.00", invoices[201].Element("amount_calculated_remaining").Value);
            Assert.Equal("60.00", invoices[201].Element("reminder_fee").Value);
            Assert.Equal("-200.00", invoices[201].Element("amount_credit").Value);
            // The country code is written upper-cased ("se" becomes "SE"), and countryplain stays
            // empty for this invoice.
            Assert.Equal("SE", invoices[201].Element("country").Value);
            Assert.Equal("", invoices[201].Element("countryplain").Value);
            Assert.Equal("0.00", invoices[203].Element("reminder_fee").Value);

            // UpdateReminders gives 201 and 203 history rows with count 1 and today's date; the
            // excluded 202 gets no row.
            reminders.UpdateReminders();
            var history = HistoryController.GetHistory();
            Assert.Equal(1, history[201].ReminderCount);
            Assert.Equal(DateTime.Today, history[203].LastReminder);
            Assert.False(history.ContainsKey(202));

            // Collection: UpdateInkasso only moves invoices that have a reminder row, the module variant adds them.
            var inkasso = new InkassoModel();
            inkasso.Add(Open(201, "K1", 500, true));
            inkasso.Add(Open(204, "K3", 50, false));
            inkasso.Finish();
            inkasso.UpdateInkasso();
            // GetHistory(2) yields the collection rows, and keys under 300 keep out the other
            // test's rows. After UpdateInkasso only 201, which had a reminder row, is there; 204
            // had none.
            Assert.Equal(new long[] { 201 }, HistoryController.GetHistory(2).Keys.Where(k => k < 300).ToArray());
            inkasso.UpdateInkassoModule();
            // UpdateInkassoModule adds 204 even though it had no reminder row, and gives it count
            // 2.
            Assert.Equal(2, HistoryController.GetHistory()[204].ReminderCount);
            // Removes this test's rows so that a rerun against the same database starts without
            // them.
            HistoryController.RemoveReminder(new long[] { 201, 203, 204 });
        }

        [Fact]
        public void History_QueriesEditsAndCleanup()
        {
            // The 15:00 time is dropped: 302's LastReminder reads back as the bare date.
            HistoryController.AddAll(new long[] { 301, 302 }, new DateTime(2026, 3, 20, 15, 0, 0));
            HistoryController.SetAsInkasso(new long[] { 301 }, DateTime.Today);
            // 399 has no row and is passed over without an error. 301 goes back to a reminder with
            // count 1, dated ten days before today, as asserted below.
            HistoryController.FromInkassoToReminder(new long[] { 301, 399 });
            var h = HistoryController.GetHistory();
            Assert.Equal(1, h[301].ReminderCount);
            Assert.Equal(DateTime.Today.AddDays(-10), h[301].LastReminder);
            Assert.Equal(new DateTime(2026, 3, 20), h[302].LastReminder);

            // 398 has no row either, and removing it does not throw.
            HistoryController.RemoveReminder(new long[] { 302, 398 });
            Assert.False(HistoryController.GetHistory().ContainsKey(302));

            HistoryController.AddAll(new[] { new PayJournalHistoryItem { Id = "J1", Sent = DateTime.Today } });
            HistoryController.AddAll(new[] { new CreditInvoiceHistoryItem { InvoiceNo = 305, Sent = DateTime.Today } });
            Assert.True(HistoryController.GetPaymentHistory().ContainsKey("J1"));
            Assert.True(HistoryController.GetCreditHistory().ContainsKey(305));

            // Opening the database deletes rows older than MaximumDocumentAgeDatabase + 6 months (12 + 6 here).
            var db = SQLiteController.Instance.Db;
            // At 19 months this row is past the 18-month limit and is deleted, while 307 at 17
            // months is kept.
            db.Insert(new RemindersHistoryItem { InvoiceNo = 306, LastReminder = DateTime.Today.AddMonths(-19), ReminderCount = 1 });
            db.Insert(new RemindersHistoryItem { InvoiceNo = 307, LastReminder = DateTime.Today.AddMonths(-17), ReminderCount = 1 });
            db.Insert(new PayJournalHistoryItem { Id = "J0", Sent = DateTime.Today.AddMonths(-19) });
            // Only the construction matters here: opening the database runs the clean-up, and the
            // new instance itself is not used.
            new SQLiteController();
            h = HistoryController.GetHistory();
            Assert.False(h.ContainsKey(306));
            Assert.True(h.ContainsKey(307));
            Assert.False(HistoryController.GetPaymentHistory().ContainsKey("J0"));
            HistoryController.RemoveReminder(new long[] { 301, 307 });
        }

        [Fact]
        public void ExportInvoices_WritesInvoicesXml_AndPrintedUpdateGoesThroughOleDb()
        {
            // An invoice with document number 401 and one row is serialized. The asserts expect
            // head fields with the OOI_HEAD_ prefix under atFakturor and row fields with OOI_ROW_
            // under rows/row.
            var inv = new Invoice();
            inv.AtFakturor.DOCUMENT_NUMBER = 401;
            inv.Rows.Row.Add(new Row { ARTICLE_NUMBER = "A1", ROW_QUANTITY1 = 2 });
            var model = new Export_CustomerInvoiceModel();
            model.Invoices.Invoice.Add(inv);
            var file = Path.Combine(company.Folder, "invoices.xml");
            model.SerializeInvoices(model, file);

            var invoice = XDocument.Load(file).Root.Element("invoices").Element("invoice");
            Assert.Equal("401", invoice.Element("atFakturor").Element("OOI_HEAD_DOCUMENT_NUMBER").Value);
            Assert.Equal("A1", invoice.Element("rows").Element("row").Element("OOI_ROW_ARTICLE_NUMBER").Value);

            // The printed flags are set over OleDb against the company's SQL server; Mono has no OleDb,
            // so the failure at Open is logged and the export goes on.
            var errors = new List<BELNOLIO.Logging.EventLog.ItemErrorEventArgs>();
            EventHandler<BELNOLIO.Logging.EventLog.ItemErrorEventArgs> onError = (s, e) => errors.Add(e);
            // The handler is removed in finally because LogController.Instance is a singleton; a
            // handler left behind would keep collecting errors in later tests.
            BELNOLIO.Logging.LogController.Instance.OnItemError += onError;
            try
            {
                CustomerInvoicesExportController.UpdateSentCustomerInvoices(new List<Invoice> { inv });
            }
            finally
            {
                BELNOLIO.Logging.LogController.Instance.OnItemError -= onError;
            }
            var error = Assert.Single(errors, e => e.ErrorMessage == "Kunde inte uppdatera fakturor utskrivna via ODBC");
            Assert.IsType<NotImplementedException>(error.Ex); // raised by OleDbConnection.Open
            // The connection string for the update is built from the fixture's company folder.
            Assert.Contains(company.Folder, BELNOLIO.Adk.AdkUtils.GetCurrentCompanyConnectionString());
        }
    }
}
