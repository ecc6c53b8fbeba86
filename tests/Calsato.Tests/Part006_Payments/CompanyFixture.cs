using System;
using System.IO;
using System.Linq;
using BELNOLIO.Adk;
using Calsato.Controllers;
using Calsato.DataTypes;
using Calsato.Tests.Part001;
using Calsato.Tests.Part002_003;
using Xunit;

namespace Calsato.Tests.Part006_Payments
{
    // One open ADK company, one history database, one sshd user: the tests run alone.
    [CollectionDefinition("Part006", DisableParallelization = true)]
    public class Part006Collection : ICollectionFixture<CompanyFixture> { }

    /// <summary>
    /// A company on the ADK stand-in (Ftg.ini without SQL server: a DBF company) with invoices 101
    /// (ready), 102 (not done), 103 (not printed), 104 (cancelled), 105 (dated before the imports'
    /// dates), opened like the program does; the profile the controllers read, whose SFTP settings
    /// point at a local sshd; the history database lands in the company folder.
    /// </summary>
    public class CompanyFixture : IDisposable
    {
        public readonly AdkCompany Company;
        public readonly SshdFixture Sshd = new SshdFixture();
        public readonly Profile Profile;
        public string Folder => Company.Folder;

        public CompanyFixture()
        {
            Func<long, int, int, int, int, string> inv = (no, notDone, printed, cancelled, days) =>
                $"{no}|{notDone}|{printed}|{cancelled}|{DateTime.Today.AddDays(days):yyyy-MM-dd} 00:00:00";
            Company = new AdkCompany(false,
                AdkCompany.T(AdkTables.Invoice, "0:D 5:B 6:B 7:B 8:T", inv(101, 0, 1, 0, -10), inv(102, 1, 1, 0, -10),
                    inv(103, 0, 0, 0, -10), inv(104, 0, 1, 1, -10), inv(105, 0, 1, 0, -200)),
                AdkCompany.T(AdkTables.CustomerPayments, "0:D 1:T 2:C10 3:D 4:D"));
            File.WriteAllText(Path.Combine(Folder, "Ftg.ini"),
                "[Company]\r\nExclusive=0\r\nCurrencyClient=0\r\nCurrencySupplier=0\r\n[Byggtjanst]\r\nActive=0\r\n[DataSource]\r\n");
            Profile = new Profile
            {
                CompanyPath = Folder,
                DefaultPaymentCode = "BG",
                MaximumDocumentAgePayments = 6,
                MaximumDocumentAgeDatabase = 12,
                ReminderFee = 60,
                SFTPPayments = Sshd.Config(),
                SFTPCustomerPayments = Sshd.Config(),
            };
            Profile.SFTPPayments.FileMask = "bet*.xml";
            Profile.SFTPCustomerPayments.FileMask = "kund*.xml";
            Profile.SFTPPayments.RemoveFiles = Profile.SFTPCustomerPayments.RemoveFiles = true;
            SelectProfile();
            AdminController.ConnectToAdk(Company.Utils, Folder, Folder, null, null);
        }

        public void SelectProfile()
        {
            Globals.Instance.CurrentProfile = Profile;
        }

        /// <summary>Payments stored in the company file: invoice, date, payment code, amount.</summary>
        public (long, DateTime, string, double)[] Payments()
        {
            var f = Enumerable.Range(0, 4).Select(i => Company.Stored(AdkTables.CustomerPayments, i)).ToArray();
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            return f[0].Select((_, r) => ((long)double.Parse(f[0][r], inv), DateTime.Parse(f[1][r], inv), f[2][r], double.Parse(f[3][r], inv))).ToArray();
        }

        public void Dispose()
        {
            try { SQLiteController.Instance.Db.Close(); } catch { }
            Company.Dispose();
            Sshd.Dispose();
        }
    }
}
