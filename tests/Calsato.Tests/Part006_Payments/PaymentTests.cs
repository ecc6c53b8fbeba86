/*
 * Imports customer payment XML files fetched over SFTP into the company held by the shared
 * CompanyFixture, then checks which rows are booked and which are reported. Fetch places a file
 * built by Put and Row in the sshd home's in folder, runs a download method for the profile, and
 * finds the local copy through PaymentController.GetFiles. Each test then runs a fresh
 * PaymentController over that file and reads Success, PaymentErrors and the payments stored in the
 * company. Tests share one company, so each filters stored payments by month to see only its own
 * rows.
 */
using System;
using System.IO;
using System.Linq;
using Calsato.Controllers;
using Calsato.DataTypes;
using Xunit;

namespace Calsato.Tests.Part006_Payments
{
    [Collection("Part006")]
    public class PaymentTests
    {
        /// <summary>
        /// The default XML namespace declared by every generated file.
        /// </summary>
        private const string Ns = "http://www.belnolio.se/xmlimexport/1.0";
        private readonly CompanyFixture company;

        public PaymentTests(CompanyFixture company)
        {
            this.company = company;
            // Reselecting on each construction restores the global current profile, which another
            // test may have replaced.
            company.SelectProfile();
        }

        /// <summary>
        /// Puts the file on the SFTP server, fetches it the way /autorun does (download into the
        /// unprocessed folder, then list that folder) and returns the local copy.
        /// </summary>
        private string Fetch(Action<Profile> download, string name, params string[] rows)
        {
            Put(company.Sshd.Home, name, rows);
            // The controller is thrown away, so the work folder set here must outlast the instance
            // for the download and GetFiles to use it.
            new PaymentController().SetWorkFolder(Path.Combine(company.Folder, "work"));
            download(company.Profile);
            // RemoveFiles is on in the profile, so a successful download also deletes the file on
            // the server.
            Assert.False(File.Exists(Path.Combine(company.Sshd.Home, "in", name)));
            // Single with a predicate fails when none or several files carry this name, while
            // files of other names left by earlier tests are ignored.
            return Assert.Single(PaymentController.GetFiles(company.Profile), f => Path.GetFileName(f) == name);
        }

        /// <summary>A payments file with these rows on the SFTP server's "in" folder.</summary>
        internal static void Put(string home, string name, params string[] rows)
        {
            // Rows go inside a customerpayments element under the root, all in Ns.
            File.WriteAllText(Path.Combine(home, "in", name),
                $"<?xml version=\"1.0\"?><xmlimexport xmlns=\"{Ns}\"><customerpayments>{string.Join("", rows)}</customerpayments></xmlimexport>");
        }

        internal static string Row(string key, string amount, string date, string invoiceNo = null, string code = null)
        {
            // A null key drops the key attribute, and a null invoice number or code drops that
            // element, so one helper builds rows that lack any of these fields.
            return $"<atKundInbetalningar{(key == null ? "" : $" key=\"{key}\"")}>"
                + (invoiceNo == null ? "" : $"<CUSTOMERPAYMENT_INVOICE_NUMBER>{invoiceNo}</CUSTOMERPAYMENT_INVOICE_NUMBER>")
                + $"<CUSTOMERPAYMENT_AMOUNT_CURRENCY>{amount}</CUSTOMERPAYMENT_AMOUNT_CURRENCY><CUSTOMERPAYMENT_DATE>{date}</CUSTOMERPAYMENT_DATE>"
                + (code == null ? "" : $"<CUSTOMERPAYMENT_PAYMENT_CODE>{code}</CUSTOMERPAYMENT_PAYMENT_CODE>")
                + "</atKundInbetalningar>";
        }

        [Fact]
        public void DownloadAndImportFile_PaysValidInvoices_AndReportsTheRest()
        {
            // Amounts use a decimal comma, as in 100,50. The keys map to the fixture's invoices,
            // plus 999, which does not exist, and 10x, which is not a number.
            var file = Fetch(PaymentController.DownloadFiles, "betalningar.xml",
                Row("101", "100,50", "2026-03-01"), Row("101", "20", "2026-03-02"),
                Row("102", "1", "2026-03-01"), Row("103", "2", "2026-03-01"), Row("104", "3", "2026-03-01"),
                Row("999", "4", "2026-03-01"), Row("10x", "5", "2026-03-01"));
            var pc = new PaymentController();
            pc.Init(null);
            pc.ImportFile(file);

            // Only the two rows for 101 succeed; 102 to 104 fail on the invoice states the fixture
            // set up.
            Assert.Equal(new[] { 100.5, 20 }, pc.Success.Select(s => s.Amount));
            var errors = pc.PaymentErrors.ToDictionary(e => e.InvoiceNo, e => e.Error);
            Assert.Equal("Fakturan är markerad som Ej klar", errors["102"]);
            Assert.Equal("Fakturan är Ej utskriven", errors["103"]);
            Assert.Equal("Fakturan är Makulerad", errors["104"]);
            Assert.Equal("Faktura 999 finns inte i Administration", errors["999"]);
            Assert.Equal("Ogiltligt fakturanummer 10x", errors["10x"]);

            // Month 3 isolates this test's rows, and both carry the profile's default code BG
            // because the rows give none.
            var paid = company.Payments().Where(p => p.Item2.Month == 3).OrderBy(p => p.Item2).ToArray();
            Assert.Equal(new[] { (101L, new DateTime(2026, 3, 1), "BG", 100.5), (101L, new DateTime(2026, 3, 2), "BG", 20.0) }, paid);
        }

        [Fact]
        public void DownloadAndImportCustomerPayments_PaysValidRows_AndReportsTheRest()
        {
            // Of the eight rows, two pay invoice 101, four end in PaymentErrors, and the 0101 and
            // 10x rows are dropped with no error entry.
            var file = Fetch(PaymentController.DownloadCustomerPayments, "kundinbetalningar.xml",
                Row("101", "30,25", "2026-04-01", "101", "PG"),
                Row(null, "40", "2026-04-02", "101"),
                Row("101", "1", "2026-04-03", "0101"),      // key and number differ: skipped
                Row("101", "x", "2026-04-03"),              // bad amount
                Row("10x", "6", "2026-04-03"),              // not a number: logged, skipped
                Row("104", "3", "2026-04-03"), Row("105", "4", "2026-04-03"), Row("999", "5", "2026-04-03"));
            var pc = new PaymentController();
            // The interval reaches 30 days back, so invoice 105, dated 200 days ago, falls outside
            // it and is reported like the unknown 999.
            pc.Init_WithDateInterval(DateTime.Today.AddDays(-30));
            // The import returns a task; Wait blocks until it has finished before the results are
            // read.
            pc.ImportCustomerPaymentsFile(file).Wait();

            Assert.Equal(new[] { 30.25, 40 }, pc.Success.Select(s => s.Amount));
            Assert.Equal(4, pc.PaymentErrors.Count);
            // The bad-amount row is the first error in file order and is matched by prefix because
            // more text follows.
            Assert.StartsWith("Ogiltligt inbetalning data för fakturanr: 101", pc.PaymentErrors[0].Error);
            var errors = pc.PaymentErrors.Skip(1).ToDictionary(e => e.InvoiceNo, e => e.Error);
            Assert.Equal("Fakturan är Makulerad", errors["104"]);
            Assert.StartsWith("Fakturan hittades inte i Visma", errors["105"]);
            Assert.StartsWith("Fakturan hittades inte i Visma", errors["999"]);

            var paid = company.Payments().Where(p => p.Item2.Month == 4).OrderBy(p => p.Item2).ToArray();
            // A row's own code, PG, is kept, while a row with no code gets the profile default BG.
            Assert.Equal(new[] { (101L, new DateTime(2026, 4, 1), "PG", 30.25), (101L, new DateTime(2026, 4, 2), "BG", 40.0) }, paid);
        }
    }
}
