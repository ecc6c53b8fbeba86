/*
 * Runs the program's helpers against temporary companies and settings files, then reads the
 * results back, mostly from the stored files themselves. The tests cover bulk stocktaking updates
 * on the inventory table, per-document persons of tax reduction orders, a menu item written to and
 * removed from DynamicMenu.xml under AdkUtils.CommonFiles, SQL text and row mapping driven by
 * model attributes, and connection strings built from Ftg.ini and from SqlSettings.
 * AdkUtils.CommonFiles is static, so the menu test must reset it afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using BELNOLIO.Adk;
using BELNOLIO.Adk.Attributes;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers.ODBC;
using BELNOLIO.ODBC;
using BeltaVex.Helpers;
using Xunit;
using static Calsato.Tests.Part001.AdkCompany;

namespace Calsato.Tests.Part001
{
    [Collection("ADK")]
    public class JobTests
    {
        [Fact]
        public void Stocktaking_bulk_updates_follow_the_flag()
        {
            // Field 1 is the flag, 2 the date and 3 the quantity; the rows are B2 (flag set, 5),
            // A1 (not set, 7) and C3 (set, 9), kept in that stored order.
            using (var c = new AdkCompany(T(AdkTables.Inventory, "0:C20 1:B 2:T 3:D", "B2|1||5", "A1|0||7", "C3|1||9")))
            {
                InventoryHelper.ClearInventoryQuantity(new InventoryHelper.ClearInventoryQuantityOptions
                    { Selection = InventoryHelper.ClearInventoryQuantityOptions.SelectionMode.WhereFlagIsNotSet });
                // Only A1, the unflagged row, has its quantity cleared, so 7 becomes 0 while 5 and
                // 9 stay.
                Assert.Equal(new[] { "5", "0", "9" }, c.Stored(AdkTables.Inventory, 3));
                InventoryHelper.SetInventoryDate(new InventoryHelper.SetInventoryDateOptions
                    { Selection = InventoryHelper.SetInventoryDateOptions.SelectionMode.WhereFlagIsSet, Date = new DateTime(2024, 6, 30) });
                // The date is written only to the flagged rows, in "yyyy-MM-dd HH:mm:ss" form;
                // A1's date stays empty.
                Assert.Equal(new[] { "2024-06-30 00:00:00", "", "2024-06-30 00:00:00" }, c.Stored(AdkTables.Inventory, 2));
                InventoryHelper.ClearFlags(new InventoryHelper.ClearFlagsOptions { Selection = InventoryHelper.ClearFlagsOptions.SelectionMode.All });
                Assert.Equal(new[] { "0", "0", "0" }, c.Stored(AdkTables.Inventory, 1));
                // After the pass over all rows, LastPosition is 3, the number of rows in the
                // table.
                Assert.Equal(3, InventoryHelper.LastPosition);
            }
        }

        [Fact]
        public void Tax_reduction_persons_are_added_updated_and_removed_per_document()
        {
            // Key "0 1" makes document number plus personal number the record key; document 7 has
            // one person and document 8 has two.
            using (var c = new AdkCompany(With(T(AdkTables.TaxReductionOrder, "0:D 1:C13 2:C30",
                "7|19800101-1234|Anna", "8|19800101-1234|Anna Annan", "8|19700101-9999|Olle"), "key", "0 1")))
            {
                var h = new RutRotHelper();
                // For document 7 the person already present gets the new name and the unknown one
                // is added; document 8 is left as it was.
                h.AddOrUpdate(7, new[] { new RutRotCache { OrgNo = "19800101-1234", Name = "Anna Andersson" }, new RutRotCache { OrgNo = "19900101-5678", Name = "Bo" } });
                Assert.Equal(new[] { "Anna Andersson", "Bo" }, h.Get(7).Select(p => p.Name));
                Assert.Equal(new[] { "Anna Annan", "Olle" }, h.Get(8).Select(p => p.Name));
                // Set replaces the list for document 8, so the person missing from the new list is
                // removed.
                h.Set(8, new[] { new RutRotCache { OrgNo = "19700101-9999", Name = "Olle" } });
                Assert.Equal(new[] { "Olle" }, h.Get(8).Select(p => p.Name));
                Assert.Equal(new[] { "Anna Andersson", "Bo" }, h.Get(7).Select(p => p.Name));
            }
        }

        [Fact]
        public void Integration_menu_item_is_written_and_removed()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "adkcf-" + Guid.NewGuid().ToString("N"))).FullName;
            // Points the static CommonFiles at the temporary folder, which is where
            // DynamicMenu.xml is then written.
            AdkUtils.CommonFiles = dir;
            try
            {
                Assert.True(AdkUtils.InstallVismaIntegrationKey("Calsato", "Calsato", @"C:\Calsato\Calsato.exe", "/vismapath %F", "Betalningar", "M1", "CALSATO1"));
                var item = XDocument.Load(Path.Combine(dir, "DynamicMenu.xml")).Descendants("MenuItem").Single();
                Assert.Equal("Betalningar", item.Value);
                Assert.Equal("CALSATO1", (string)item.Attribute("App"));
                Assert.Equal("/vismapath %F", (string)item.Attribute("Parameters"));
                Assert.Equal("Calsato", (string)item.Parent.Attribute("Name"));
                // The trailing true removes the item, leaving the menu root with no children.
                AdkUtils.InstallVismaIntegrationKey("Calsato", "Calsato", "", "", "", "", "CALSATO1", true);
                Assert.Empty(XDocument.Load(Path.Combine(dir, "DynamicMenu.xml")).Root.Elements());
            }
            finally
            {
                // Reset in finally so that later tests never see the deleted folder.
                AdkUtils.CommonFiles = string.Empty;
                Directory.Delete(dir, true);
            }
        }

        [AdminDBTableName("kund")]
        public class CustomerRow
        {
            /// <summary>
            /// The property's own table "adr" overrides the class's "kund", which gives the column
            /// name "adr_namn".
            /// </summary>
            [AdminDBName("namn"), AdminDBTableName("adr")] public string Street { get; set; }
            [AdminDBName("kundnr")] public string No { get; set; }
        }

        public class CustomerLM
        {
            [ConnectedField(typeof(CustomerRow), "Street")] public string Street { get; set; }
            [ConnectedField(typeof(CustomerRow), "No")] public string No { get; set; }
        }

        [Fact]
        public void Sql_text_is_built_from_the_model()
        {
            // The caller's condition is appended after "where 1=1 ".
            var sql = typeof(PriceItem).ToSQL("grund = 1");
            Assert.StartsWith("select ", sql);
            Assert.Contains("prisl", sql);
            Assert.EndsWith("from pris where 1=1  and grund = 1 ", sql);
            // Order adds its fixed document type condition after the caller's condition.
            Assert.EndsWith(" where 1=1  and kundnr = ?  and doktyp = 'O'", typeof(Order).ToSQL("kundnr = ?"));
            // A property's own table name holds for that property alone.
            SQLFieldsHelper.BuildReflectionTypes(typeof(CustomerLM));
            var t = new DataTable();
            t.Columns.Add("adr_namn");
            t.Columns.Add("kund_kundnr");
            var lm = new CustomerLM();
            // Columns are matched as table_field through the ConnectedField attributes, giving
            // "Gatan 1" and "K1".
            SQLFieldsHelper.MapTableRowTo(t.Rows.Add("Gatan 1", "K1"), lm);
            Assert.Equal(new[] { "Gatan 1", "K1" }, new[] { lm.Street, lm.No });
        }

        [Fact]
        public void Connection_strings_come_from_Ftg_ini_and_the_sql_settings()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "adkini-" + Guid.NewGuid().ToString("N"))).FullName;
            var ini = Path.Combine(dir, "Ftg.ini");
            try
            {
                // Without Ftg.ini the error names that file.
                Assert.Contains("Ftg.ini", Assert.ThrowsAny<Exception>(() => AdminConnectionString.FromPath(dir)).Message);
                File.WriteAllText(ini, "[DataSource]\r\nDBInstance=\r\n");
                // An empty DBInstance gives the file-based provider with the folder as its data
                // source.
                Assert.Equal($"Provider=VFPOLEDB.1;Data Source=\"{dir}\";Extended Properties=\"SourceType=DBF\"", AdminConnectionString.FromPath(dir));
                Assert.False(AdkUtils.GetIsSqlVersion(dir));
                File.WriteAllText(ini, "[DataSource]\r\nDBInstance=:SRV\\SQL\r\nDBName=F0001\r\nDPUser=dp\r\nDPPassword=dpw\r\n", Encoding.GetEncoding("iso-8859-1"));
                Assert.True(AdkUtils.GetIsSqlVersion(dir));
                // In VismaUser mode the login is DBName joined to the user by "_", and the leading
                // ":" of DBInstance is dropped from Data Source.
                Assert.Equal("Provider=SQLOLEDB.1;Password=pw;Persist Security Info=False;User ID=F0001_user1;Initial Catalog=F0001;Data Source=SRV\\SQL;",
                    AdminConnectionString.FromPath(dir, IntegrationSqlAuthModes.VismaUser, "user1", "pw", true));
                // Parsing the string back proves that a password containing ";" and "=" stays
                // intact.
                var quoted = new System.Data.Common.DbConnectionStringBuilder
                    { ConnectionString = AdminConnectionString.FromPath(dir, IntegrationSqlAuthModes.SQLUser, "sa", "p;w=1", true) };
                Assert.Equal("p;w=1", quoted["Password"]);
                Assert.Contains("Integrated Security=SSPI", AdminConnectionString.FromPath(dir, IntegrationSqlAuthModes.WindowsUser, skipTestConnection: true));
                // A blank user name in SQLUser mode is rejected.
                Assert.Throws<ArgumentException>(() => AdminConnectionString.FromPath(dir, IntegrationSqlAuthModes.SQLUser, " ", "pw", true));
                // The common database uses the DP user and password from Ftg.ini on the same
                // server.
                Assert.Equal("Provider=SQLOLEDB.1;Password=dpw;Persist Security Info=False;User ID=dp;Initial Catalog=SPCSADM_COMMON;Data Source=SRV\\SQL;",
                    AdminConnectionString.FromCommonFilesPath("/common", dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
            // A password containing ";" is quoted in the SqlSettings string.
            using (var adk = new AdkUtils(new SqlSettings { Servername = "SRV", Username = "sa", Password = "hem;ligt", Database = "F0001" }))
                Assert.StartsWith("server=SRV;user id=sa;password=\"hem;ligt\";database=F0001;", adk.SQLSettings.CreateConnectionString());
        }
    }
}
