/*
 * Tests for the program settings held by Globals: saving and loading the settings file with its
 * profiles, the defaults for a missing or unreadable file, the connection string for the current
 * profile's company, and the WinForms settings controls. All tests share SettingsFixture, whose
 * DataPath holds Profina.config, so each test loads or overwrites that same file. Company makes a
 * company folder, and Find locates a named control anywhere below a parent.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using BELNOLIO.Adk;
using BELNOLIO.Logging;
using Calsato.DataTypes;
using Calsato.Helpers;
using Calsato.UserControls;
using Xunit;

namespace Calsato.Tests.Part006_Settings
{
    [Collection("Part006_Settings")]
    public class SettingsTests
    {
        private readonly SettingsFixture fx;

        public SettingsTests(SettingsFixture fx)
        {
            this.fx = fx;
        }

        private string SettingsFile => Path.Combine(fx.DataPath, "Profina.config");

        /// <summary>A DBF company (Ftg.ini without SQL server) in a new folder.</summary>
        private string Company(string name)
        {
            var folder = Path.Combine(fx.Root, name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Ftg.ini"), "[DataSource]\r\nDBInstance=\r\nDBName=\r\n");
            return folder;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Controls.Find with true searches child controls recursively, and Single fails the
            // test if the name is missing or appears twice.
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void SaveAndLoad_KeepSettingsAndProfiles()
        {
            // Globals uses the fixture's temp folder as its common data folder, so the file
            // deleted below is the test's own.
            Assert.Equal(fx.DataPath, Globals.Instance.GetCommonDataDir());
            File.Delete(SettingsFile);
            // CurrentProfile is cleared so that Load chooses the profile itself rather than
            // keeping one from an earlier test.
            Globals.Instance.CurrentProfile = null;
            Globals.Instance.Load();
            // No file yet: default settings and one empty profile, which is kept by Save.
            var first = Assert.Single(Globals.Instance.Profiles);
            Assert.Same(first, Globals.Instance.CurrentProfile);
            first.Name = "Beta AB";

            var s = Globals.Instance.Settings;
            s.CompanyPath = @"C:\Ftg";
            s.TestMode = true;
            s.CompanyPassword = "hemligt";
            s.CompanySQLAuthMode = IntegrationSqlAuthModes.VismaUser;
            Profile announced = null;
            // The handler is kept in a variable so it can be removed from the singleton again
            // after AddProfile.
            Globals.OnAddProfileHandler handler = p => announced = p;
            Globals.Instance.OnAddProfile += handler;
            var alfa = new Profile { Name = "Alfa AB", ReminderFee = 60, CompanySQLPassword = "sqlpw", MaximumDocumentAgePayments = 6 };
            alfa.SFTPPayments.Hostname = "sftp.example";
            Globals.Instance.AddProfile(alfa);
            Globals.Instance.OnAddProfile -= handler;
            Assert.Same(alfa, announced);
            Globals.Instance.Save();
            var text = File.ReadAllText(SettingsFile);
            // Neither password may appear in the file as plain text, yet both load back equal
            // below.
            Assert.DoesNotContain("hemligt", text);
            Assert.DoesNotContain("sqlpw", text);

            Globals.Instance.CurrentProfile = null;
            Globals.Instance.Load();
            s = Globals.Instance.Settings;
            Assert.Equal(@"C:\Ftg", s.CompanyPath);
            Assert.True(s.TestMode);
            Assert.Equal("hemligt", s.CompanyPassword);
            Assert.Equal(IntegrationSqlAuthModes.VismaUser, s.CompanySQLAuthMode);
            // Listed by name; the first is chosen.
            Assert.Equal(new[] { "Alfa AB", "Beta AB" }, Globals.Instance.Profiles.Select(p => p.Name));
            var loaded = Globals.Instance.CurrentProfile;
            Assert.Equal("Alfa AB", loaded.Name);
            Assert.Equal(60, loaded.ReminderFee);
            Assert.Equal(6, loaded.MaximumDocumentAgePayments);
            Assert.Equal("sqlpw", loaded.CompanySQLPassword);
            Assert.Equal("sftp.example", loaded.SFTPPayments.Hostname);

            Globals.OnRemoveProfileHandler removed = p => { };
            Globals.Instance.OnRemoveProfile += removed;
            // s is the Settings object from the reload; Alfa is removed from it and saved, so the
            // next Load finds only Beta.
            Globals.Instance.RemoveProfile(s.Profiles.Single(p => p.Name == "Alfa AB"));
            Globals.Instance.OnRemoveProfile -= removed;
            Globals.Instance.Save();
            Globals.Instance.Load();
            Assert.Equal("Beta AB", Assert.Single(Globals.Instance.Settings.Profiles).Name);
        }

        [Fact]
        public void Load_UnreadableFile_GivesDefaults()
        {
            // Content that is not XML must not stop Load: it falls back to the defaults, an empty
            // company path and a single profile.
            File.WriteAllText(SettingsFile, "not xml");
            Globals.Instance.Load();
            Assert.Equal(string.Empty, Globals.Instance.Settings.CompanyPath);
            Assert.Single(Globals.Instance.Settings.Profiles);
        }

        [Fact]
        public void GetConnectionString_FromCurrentProfilesCompany()
        {
            var company = Company("conn");
            Globals.Instance.CurrentProfile = new Profile { CompanyPath = company, CommonFiles = company };
            // Set to null so that no connection strings left by an earlier test are in place.
            Globals.Instance.ConnectionStrings = null;
            // For a DBF company the expected string uses the VFPOLEDB provider with the company
            // folder as data source.
            Assert.Equal($"Provider=VFPOLEDB.1;Data Source=\"{company}\";Extended Properties=\"SourceType=DBF\"",
                Globals.Instance.GetConnectionString(Connections.Company));
        }

        [Fact]
        public void SettingsControls_BindTheModel()
        {
            var company = Company("ctl");
            // The stub's table 27 sets FTGNAMN to "Testbolaget AB", which BtnTestConnection_Click
            // reads below as the company name.
            new XElement("company", new XElement("table", new XAttribute("db", 27), new XAttribute("fields", "0:C50:FTGNAMN"),
                new XElement("r", new XAttribute("f0", "Testbolaget AB")))).Save(Path.Combine(company, "AdkStub.xml"));
            var profile = new Profile { CompanyPath = company, CommonFiles = company, Name = "Gamma AB" };
            Globals.Instance.Load();
            // The global company path differs from the profile's, so the asserts show which
            // control is bound to which.
            Globals.Instance.Settings.CompanyPath = @"C:\Visma\Ftg";
            using (var form = new Form())
            {
                var profileControl = new ProfileControl { DataSource = profile };
                var vismaControl = new VismaSettingsControl();
                form.Controls.Add(profileControl);
                form.Controls.Add(vismaControl);
                // Show raises the controls' Load, which is where the bindings are made.
                form.Show();

                // Load binds every field ProfileControl names (a missing one throws); the boxes
                // show the model and write back to it.
                Assert.Equal(company, Find<TextBox>(profileControl, "TBCompanyPath").Text);
                var name = Find<TextBox>(profileControl, "TBCompanyName");
                Assert.Equal("Gamma AB", name.Text);
                name.Text = "Delta AB";
                // WriteValue pushes the text into the bound profile at once, without waiting for
                // focus to leave the box.
                name.DataBindings["Text"].WriteValue();
                Assert.Equal("Delta AB", profile.Name);

                // The global settings control shows the program's settings.
                Assert.Equal(@"C:\Visma\Ftg", Find<TextBox>(vismaControl, "TBCompanyPath").Text);

                // The SQL test gets as far as the connection string (OleDb itself is Windows-only).
                var testSql = typeof(ProfileControl).GetMethod("buttonTESTSQL_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                // The click handlers are private, so they are called through reflection with their
                // button as sender.
                testSql.Invoke(profileControl, new object[] { Find<Button>(profileControl, "buttonTESTSQL"), EventArgs.Empty });
                // EnvInfo.Items["ODBC"] holds the connection string the SQL test used.
                Assert.StartsWith($"Provider=VFPOLEDB.1;Data Source=\"{company}\"", EnvInfo.Items["ODBC"]);
                Assert.NotEqual(string.Empty, Find<TextBox>(profileControl, "tbSQLResult").Text);
                // A company path that does not exist is shown in the result box, as the other errors.
                testSql = typeof(VismaSettingsControl).GetMethod("buttonTESTSQL_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                testSql.Invoke(vismaControl, new object[] { Find<Button>(vismaControl, "buttonTESTSQL"), EventArgs.Empty });
                Assert.Contains(@"C:\Visma\Ftg", Find<TextBox>(vismaControl, "tbSQLResult").Text);

                // "Hämta namn" reads the company name; each connection's log category is closed again.
                var logTree = new LogTree();
                form.Controls.Add(logTree);
                try
                {
                    var getName = typeof(ProfileControl).GetMethod("BtnTestConnection_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                    getName.Invoke(profileControl, new object[] { null, EventArgs.Empty });
                    // The two calls must give two top-level nodes with the same text.
                    getName.Invoke(profileControl, new object[] { null, EventArgs.Empty });
                    Assert.Equal("Testbolaget AB", profile.Name);
                    var nodes = Find<TreeView>(logTree, "treeView1").Nodes.Cast<TreeNode>();
                    Assert.Equal(new[] { "Ansluter till Visma Administration", "Ansluter till Visma Administration" }, nodes.Select(n => n.Text));
                }
                finally
                {
                    // The tree stays subscribed to the singleton: later tests get a fresh controller.
                    typeof(LogController).GetField("ctrl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                }
            }
        }
    }
}
