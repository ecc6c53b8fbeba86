using System;
using System.IO;
using System.Linq;
using Calsato.Controllers;
using Calsato.DataTypes;
using Calsato.Helpers;
using Calsato.Tests.Part006_Payments;
using Xunit;

namespace Calsato.Tests.Part006_Start
{
    [Collection("Part006")]
    public class AutorunTests
    {
        private readonly CompanyFixture company;

        public AutorunTests(CompanyFixture company)
        {
            this.company = company;
            company.SelectProfile();
        }

        private void Put(string name, string key, string amount, string date, string code = null)
        {
            PaymentTests.Put(company.Sshd.Home, name, PaymentTests.Row(key, amount, date, code: code));
        }

        /// <summary>
        /// The /autorun work (what the dispatch runs once the licence check has passed): the fetched
        /// payment and customer-payment files are paid into the company file by file. A bad file is
        /// left in the unprocessed folder for the next run without stopping the others, an imported
        /// file moves to the processed folder. The files stay on the server (RemoveFiles unset), so
        /// the second run fetches them again: only bet_2.xml, delivered again with new content, is
        /// imported again.
        /// </summary>
        [Fact]
        public void RunAutomated_ImportsEachFetchedFileOnce_AndKeepsTheFailedOnes()
        {
            var profile = company.Profile;
            profile.Name = "autorun-" + Guid.NewGuid().ToString("N");
            profile.SFTPPayments.RemoveFiles = profile.SFTPCustomerPayments.RemoveFiles = null;
            var names = new[] { "bet_1bad.xml", "bet_2.xml", "kund_auto.xml" };
            Put(names[0], "101", "x", "2026-05-01");
            Put(names[1], "101", "11", "2026-05-01");
            Put(names[2], "101", "12", "2026-05-02", "PG");
            try
            {
                MainForm.RunAutomated(profile);
                Put(names[1], "101", "22", "2026-05-03");
                MainForm.RunAutomated(profile);
            }
            finally
            {
                profile.SFTPPayments.RemoveFiles = profile.SFTPCustomerPayments.RemoveFiles = true;
                foreach (var name in names)
                    File.Delete(Path.Combine(company.Sshd.Home, "in", name));
                AdminController.ConnectToAdk(company.Company.Utils, company.Folder, company.Folder, null, null);
            }

            var paid = company.Payments().Where(p => p.Item2.Month == 5).OrderBy(p => p.Item2).ToArray();
            Assert.Equal(new[] { (101L, new DateTime(2026, 5, 1), "BG", 11.0), (101L, new DateTime(2026, 5, 2), "PG", 12.0),
                (101L, new DateTime(2026, 5, 3), "BG", 22.0) }, paid);
            var folder = Path.Combine(Globals.GetProfileFolder(), profile.Name);
            Assert.Equal(new[] { "bet_1bad.xml" }, Directory.GetFiles(Path.Combine(folder, "Obehandlade")).Select(Path.GetFileName));
            Assert.Equal(names.Skip(1), Directory.GetFiles(Path.Combine(folder, "Behandlade")).Select(Path.GetFileName).OrderBy(n => n));
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The start's dispatch: /vismapath (the Integration menu's call) selects the profile of that
        /// company; /autorun without a valid licence fetches and imports nothing.
        /// </summary>
        [Fact]
        public void Commands_VismaPathSelectsItsProfile_AutorunNeedsTheLicence()
        {
            var p = company.Profile;
            var other = new Profile { Name = "Annat AB", CompanyPath = company.Folder, DefaultPaymentCode = "BG", MaximumDocumentAgePayments = 6,
                SFTPPayments = p.SFTPPayments, SFTPCustomerPayments = p.SFTPCustomerPayments };
            Globals.Instance.Profiles.Insert(0, other);
            var waiting = Path.Combine(company.Sshd.Home, "in", "bet_nolicence.xml");
            Put(Path.GetFileName(waiting), "101", "13", "2026-06-01");
            try
            {
                using (var main = new MainForm { Licensed = false })
                {
                    ApplicationCommandLines.Add(ApplicationCommandLines.Parse(new[] { "Calsato.exe", "/vismapath", company.Folder + "/", "/autorun" }));
                    Assert.Same(other, Globals.Instance.CurrentProfile);
                }
                Assert.Empty(ApplicationCommandLines.CommandQueue);
                Assert.True(File.Exists(waiting));
                Assert.DoesNotContain(company.Payments(), r => r.Item2.Month == 6);
            }
            finally
            {
                Globals.Instance.Profiles.Remove(other);
                File.Delete(waiting);
                AdminController.ConnectToAdk(company.Company.Utils, company.Folder, company.Folder, null, null);
            }
        }
    }
}
