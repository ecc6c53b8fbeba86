using System;
using System.Xml.Linq;
using BELNOLIO.Adk;
using Xunit;
using static Calsato.Tests.Part001.AdkCompany;

namespace Calsato.Tests.Part001
{
    /// <summary>
    /// Runs in the "ADK" collection, so these tests never overlap with others that use the one open
    /// company.
    /// </summary>
    [Collection("ADK")]
    public class ConnectTests
    {
        /// <summary>
        /// A property rather than a field, so each use builds a new element; it defines the one
        /// user that the login test checks passwords against.
        /// </summary>
        static XElement User => new XElement("user", new XAttribute("name", "ADM"), new XAttribute("password", "hemligt"));

        [Fact]
        public void Connect_reads_company_name_and_variant()
        {
            using (var c = new AdkCompany(new XAttribute("variant", "Visma Administration 2000"), new XAttribute("variantno", "3"),
                T(AdkTables.Prm, "0:C50", "Testbolaget AB")))
            {
                Assert.Equal("Testbolaget AB", AdkUtils.GetCompanyName());
                Assert.Equal(c.Folder, AdkUtils.CompanyPath);
                Assert.Equal("Visma Administration 2000", c.Utils.GetVariant().VariantText);
            }
        }

        [Fact]
        public void Company_flags_come_from_Ftg_ini()
        {
            // Built unconnected so that Ftg.ini exists before ConnectAdk reads it.
            using (var c = new AdkCompany(false, T(AdkTables.Prm, "0:C50", "Bolaget")))
            {
                System.IO.File.WriteAllText(System.IO.Path.Combine(c.Folder, "Ftg.ini"),
                    "[Company]\r\nExclusive=1\r\nCurrencyClient=1\r\nCurrencySupplier=0\r\n[Byggtjanst]\r\nActive=1\r\n");
                c.Utils.ConnectAdk(c.Folder, c.Folder);
                Assert.True(AdkUtils.IsExclusive && AdkUtils.CurrencyClientActive && AdkUtils.BuildServiceActive);
                Assert.False(AdkUtils.CurrencySupplierActive);
                c.Utils.DisconnectAdk();
                // After DisconnectAdk the static flags must read false again.
                Assert.False(AdkUtils.IsExclusive || AdkUtils.BuildServiceActive);
            }
        }

        [Fact]
        public void Login_with_user_and_password()
        {
            using (var c = new AdkCompany(false, User, T(AdkTables.Prm, "0:C50", "Bolaget")))
            {
                // A wrong password fails with AdkConnectionException, and the message carries both
                // the error code and the quoted user name.
                var bad = Assert.Throws<AdkConnectionException>(() => c.Utils.ConnectAdk(c.Folder, c.Folder, "ADM", "fel"));
                Assert.Contains("felkod 676", bad.Message);
                Assert.Contains("Inloggning misslyckades för användare \"ADM\"", bad.Message);
                // Once the company has a user, connecting with no credentials fails too; ThrowsAny
                // leaves the exception type open.
                Assert.Contains("inget användarnamn", Assert.ThrowsAny<Exception>(() => c.Utils.ConnectAdk(c.Folder, c.Folder)).Message);
                c.Utils.ConnectAdk(c.Folder, c.Folder, "ADM", "hemligt");
                Assert.Equal("Bolaget", AdkUtils.GetCompanyName());
            }
        }

        [Fact]
        public void Missing_company_fails_with_its_paths()
        {
            // Neither path exists, and the message must show the company folder as given.
            var ex = Assert.Throws<AdkConnectionException>(() => new AdkUtils().ConnectAdk("/nonexistent-common", "/nonexistent-company"));
            Assert.Contains("Företagsmapp: /nonexistent-company", ex.Message);
        }
    }
}
