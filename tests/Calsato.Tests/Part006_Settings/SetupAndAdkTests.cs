/*
 * Tests for first-time setup and the Visma Administration links: SetupController applying
 * setup.xml and writing the ADK menu file, AdminController and PrmController reading a stub
 * company, UnpackerHelper's command line, and two text formats, document type codes and
 * ServerInfo. The setup and menu tests point the static AdkUtils.CommonFiles at a test folder and
 * set it back to null in finally, so later tests see no leftover. NewFolder makes each test's
 * folder below the fixture root.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BELNOLIO.Adk;
using BELNOLIO.Admin;
using BELNOLIO.Networking;
using CalraNor.Models;
using Calsato.Controllers;
using Xunit;

namespace Calsato.Tests.Part006_Settings
{
    [Collection("Part006_Settings")]
    public class SetupAndAdkTests
    {
        private readonly SettingsFixture fx;

        public SetupAndAdkTests(SettingsFixture fx)
        {
            this.fx = fx;
        }

        private string NewFolder(string name)
        {
            var folder = Path.Combine(fx.Root, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void Setup_AppliesSetupXml_SavesAndInstallsMenu()
        {
            var work = NewFolder("setup");
            var common = NewFolder("common");
            // The company path has spaces around it in setup.xml, and the assert below expects
            // them trimmed.
            File.WriteAllText(Path.Combine(work, "setup.xml"),
                $"<setup><VISMA_COMPANY_PATH> C:\\Ftg1 </VISMA_COMPANY_PATH><VISMA_INSTALLATION_PATH>C:\\Visma</VISMA_INSTALLATION_PATH>" +
                $"<VISMA_COMMONFILES_PATH>{common}</VISMA_COMMONFILES_PATH><Integration/><AdminSQL/></setup>");
            // The app config is read first so the test can check that Setup leaves its content the
            // same.
            var appConfig = Path.Combine(SetupController.GetExecutingFolder(), SetupController.GetAppConfigName());
            var saved = File.ReadAllText(appConfig);
            var cwd = Directory.GetCurrentDirectory();
            try
            {
                AdkUtils.CommonFiles = common;
                // setup.xml sits in work, so the current directory is switched there and restored
                // in finally.
                Directory.SetCurrentDirectory(work);
                SetupController.Setup();
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                AdkUtils.CommonFiles = null;
                // The *.old copies Setup leaves beside the app config are deleted so that repeated
                // runs do not pile them up.
                foreach (var old in Directory.GetFiles(Path.GetDirectoryName(appConfig), Path.GetFileName(appConfig) + "*.old"))
                    File.Delete(old);
            }
            // The app config is kept (rewritten with its old copy set aside).
            Assert.Equal(XDocument.Parse(saved).ToString(), XDocument.Load(appConfig).ToString());

            Globals.Instance.Load();
            var s = Globals.Instance.Settings;
            Assert.Equal(@"C:\Ftg1", s.CompanyPath);
            Assert.Equal(@"C:\Visma", s.ProgramPath);
            Assert.Equal(common, s.CommonFiles);

            // The menu file must hold exactly one MenuItem, whose Parameters match the first of
            // ApplicationController.AdkMenuItems.
            var item = XDocument.Load(Path.Combine(common, "DynamicMenu.xml")).Descendants("MenuItem").Single();
            Assert.Equal(ApplicationController.AdkMenuItems[0].Params, (string)item.Attribute("Parameters"));
        }

        [Fact]
        public void InstallAdkMenu_RemovesItems_AndNothingForNoItems()
        {
            var common = NewFolder("menu");
            var menuFile = Path.Combine(common, "DynamicMenu.xml");
            var items = new[] { AdkMenuItem.Create("Calsato", "DraraLix", @"C:\Calsato\Calsato.exe", "", "Calsato", null, 1) };
            try
            {
                AdkUtils.CommonFiles = common;
                // With no items nothing is written, not even an empty file.
                SetupController.InstallAdkMenu(null, false);
                Assert.False(File.Exists(menuFile));
                SetupController.InstallAdkMenu(items, false);
                Assert.Single(XDocument.Load(menuFile).Descendants("MenuItem"));
                // With true the given items are removed, so the same items leave the file with no
                // MenuItem.
                SetupController.InstallAdkMenu(items, true);
                Assert.Empty(XDocument.Load(menuFile).Descendants("MenuItem"));
            }
            finally
            {
                AdkUtils.CommonFiles = null;
            }
        }

        [Fact]
        public void PrmController_ReadsVatCodesAndCompanyName()
        {
            var company = NewFolder("prm");
            File.WriteAllText(Path.Combine(company, "Ftg.ini"), "[Company]\r\nExclusive=0\r\n[DataSource]\r\n");
            // In the stub company, table 27 gives the company name and table 58 the VAT rates 25,
            // 12, 6 and 0 for codes 1 to 4.
            new XElement("company",
                new XElement("table", new XAttribute("db", 27), new XAttribute("fields", "0:C50:FTGNAMN"),
                    new XElement("r", new XAttribute("f0", "Testbolaget AB"))),
                new XElement("table", new XAttribute("db", 58), new XAttribute("fields", "0:D:MOMS1 1:D:MOMS2 2:D:MOMS3 3:D:MOMS4"),
                    new XElement("r", new XAttribute("f0", "25"), new XAttribute("f1", "12"), new XAttribute("f2", "6"), new XAttribute("f3", "0"))))
                .Save(Path.Combine(company, "AdkStub.xml"));

            // A connect to a wrong company path fails and leaves AdminController unconnected, so
            // the next call, with the right path, connects.
            Globals.Instance.Load();
            var settings = Globals.Instance.Settings;
            settings.CommonFiles = company;
            settings.CompanyPath = Path.Combine(company, "saknas");
            var admin = new AdminController();
            Assert.ThrowsAny<Exception>(() => admin.ConnectToAdk());
            Assert.False(admin.ConnectedToAdk);
            settings.CompanyPath = company;
            admin.ConnectToAdk();
            Assert.True(admin.ConnectedToAdk);
            admin.Dispose();

            // An AdkUtils without SQL settings; the static ConnectToAdk and DisconnectFromAdk wrap
            // the reads, with the disconnect in finally.
            using (var adk = new AdkUtils((SqlSettings)null))
            {
                AdminController.ConnectToAdk(adk, company, company, null, null);
                try
                {
                    var prm = new PrmController();
                    prm.Init();
                    // Index = VAT code; code 0 is always 0 %.
                    Assert.Equal(new[] { 0, 25, 12, 6, 0 }, prm.VatCodes);
                    Assert.Equal("Testbolaget AB", prm.GetCompanyName());
                }
                finally
                {
                    AdminController.DisconnectFromAdk(adk);
                }
            }
        }

        [Fact]
        public void UnpackerHelper_UnPack_GivesTheUnpackerEachPathWhole()
        {
            // The folder and setup names contain spaces, so a path split at a space would show up
            // as extra lines in the args file.
            var work = NewFolder("upp packning");
            var unpacker = Path.Combine(work, "innounp");
            // The fake unpacker is a shell script that writes each argument it gets on its own
            // line to a file next to itself.
            File.WriteAllText(unpacker, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$0.args\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + unpacker + "\"").WaitForExit(); // a Windows unpacker needs no such bit
            var setup = Path.Combine(work, "Calsato setup.exe");
            new BELNOLIO.WebUpdating.UnpackerHelper { WorkFolder = work, Unpacker = unpacker }.UnPack(setup);
            // Expected arguments: -x, -y, -d joined to the work folder, then the setup path as one
            // argument.
            Assert.Equal(new[] { "-x", "-y", "-d" + work, setup }, File.ReadAllLines(unpacker + ".args"));
        }

        [Fact]
        public void AdminDocumentTypes_CodesReadBack()
        {
            // Every DocType must read back unchanged after being turned into its code and back.
            foreach (AdminDocumentTypes.DocType t in Enum.GetValues(typeof(AdminDocumentTypes.DocType)))
                Assert.Equal(t, AdminDocumentTypes.DocTypeFromText(AdminDocumentTypes.DocTypeCode(t)));
            Assert.Equal("LFS", AdminDocumentTypes.DocTypeCode(AdminDocumentTypes.DocType.SupplierInvoiceDeliveryNoteList));
            // An unknown code throws, and Assert.Throws requires the exact type Exception.
            Assert.Throws<Exception>(() => AdminDocumentTypes.DocTypeFromText("X"));
        }

        [Fact]
        public void ServerInfo_ReadsWhatTheBroadcasterSends()
        {
            // ToString writes "AppId IP:Port Name", and the string constructor parses that format
            // back.
            var sent = new ServerInfo { AppId = "Calsato", IP = System.Net.IPAddress.Loopback, Port = 8123, Name = "srv1" }.ToString();
            var info = new ServerInfo(sent);
            Assert.Equal("Calsato 127.0.0.1:8123 srv1", sent);
            Assert.Equal(("Calsato", "127.0.0.1", 8123, "srv1"), (info.AppId, info.IP.ToString(), info.Port, info.Name));
            // Without ":port" the Port is null rather than an error; an address that is not an IP
            // throws.
            Assert.Null(new ServerInfo("Calsato 127.0.0.1").Port);
            Assert.Throws<Exception>(() => new ServerInfo("Calsato not-an-ip"));
        }
    }
}
