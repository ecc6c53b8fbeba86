using System;
using System.IO;
using BELNOLIO.Adk;
using Calsato.Controllers;
using Calsato.DataTypes;
using Xunit;

namespace Calsato.Tests.Part006_Payments
{
    [CollectionDefinition("Part006")]
    public class Part006Collection : ICollectionFixture<CompanyFixture> { }

    /// <summary>
    /// A company folder for the ADK stand-in (Ftg.ini without SQL server: a DBF company) with
    /// invoices 101 (ready), 102 (not done), 103 (not printed), 104 (cancelled), 105 (dated before
    /// the import's date), opened in the ADK like the program does; and the profile the
    /// controllers read. The history database lands in the same folder.
    /// </summary>
    public class CompanyFixture : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "calsato006-" + Guid.NewGuid().ToString("N"));
        public Profile Profile { get; }
        private readonly AdkUtils adk;

        public CompanyFixture()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "Ftg.ini"),
                "[Company]\r\nExclusive=0\r\nCurrencyClient=0\r\nCurrencySupplier=0\r\n[Byggtjanst]\r\nActive=0\r\n[DataSource]\r\n");
            AdkCompany.Create(Folder,
                Invoice(101, false, true, false, -10), Invoice(102, true, true, false, -10),
                Invoice(103, false, false, false, -10), Invoice(104, false, true, true, -10),
                Invoice(105, false, true, false, -200));
            Profile = new Profile
            {
                CompanyPath = Folder,
                DefaultPaymentCode = "BG",
                MaximumDocumentAgePayments = 6,
                MaximumDocumentAgeDatabase = 12,
                ReminderFee = 60,
            };
            SelectProfile();
            adk = new AdkUtils((SqlSettings)null);
            AdminController.ConnectToAdk(adk, Folder, Folder, null, null);
        }

        private static AdkCompany.InvoiceRecord Invoice(long no, bool notDone, bool printed, bool cancelled, int days)
        {
            return new AdkCompany.InvoiceRecord { No = no, NotDone = notDone, Printed = printed, Cancelled = cancelled, Date = DateTime.Today.AddDays(days) };
        }

        public void SelectProfile()
        {
            Globals.Instance.CurrentProfile = Profile;
        }

        public void Dispose()
        {
            try { AdminController.DisconnectFromAdk(adk); } catch { }
            try { SQLiteController.Instance.Db.Close(); } catch { }
            try { Directory.Delete(Folder, true); } catch { }
        }
    }
}
