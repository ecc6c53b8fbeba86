/*
 * Tests assorted helpers, each on its own. Settings XML keeps passwords encrypted, and setup XML
 * is read into a config. Menu items get standard switches and command lines are parsed with help
 * text. The rest cover enum descriptions, date-based file removal, PDF rotation before printing,
 * and assembly resolution from configured folders. Help text needs an entry assembly, which the
 * test host lacks, so a small exe is emitted and run in a separate AppDomain to produce it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using BELNOLIO.Adk;
using CalraNor.Helpers;
using CalraNor.Models;
using Xunit;

namespace Calsato.Tests.Part002_003
{
    public class HelperTests
    {
        [Fact]
        public void CommonSettings_SavedAsXmlWithEncryptedPasswords_LoadsThemBack()
        {
            var settings = new CommonSettings { CompanyPath = @"C:\Ftg\Demo", CompanyUsername = "anna", CompanyPassword = "hemligt1", CompanySQLPassword = "sqlhemligt", CompanySQLAuthMode = IntegrationSqlAuthModes.SQLUser };
            var serializer = new XmlSerializer(typeof(CommonSettings));
            var xml = new StringWriter();
            // Both passwords contain "hemligt", so one DoesNotContain check covers them both.
            serializer.Serialize(xml, settings);

            Assert.DoesNotContain("hemligt", xml.ToString());
            var loaded = (CommonSettings)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal("hemligt1", loaded.CompanyPassword);
            Assert.Equal("sqlhemligt", loaded.CompanySQLPassword);
            Assert.Equal(IntegrationSqlAuthModes.SQLUser, loaded.CompanySQLAuthMode);
            Assert.Equal(@"C:\Ftg\Demo", loaded.CompanyPath);

            // A stored text that is not an encryption (e.g. a plain password) is kept as it is.
            var plain = xml.ToString().Replace(settings.CompanyPasswordEncrypted, "klartext");
            Assert.Equal("klartext", ((CommonSettings)serializer.Deserialize(new StringReader(plain))).CompanyPassword);
        }

        [Fact]
        public void VismaSetupConfig_CreateFrom_ReadsSetupXml()
        {
            // The company path is padded with spaces, the common-files element is empty and the
            // password is padded, each to test trimming and nulls.
            var doc = XDocument.Parse(@"<setup>
  <VISMA_COMPANY_PATH>  C:\Ftg\Demo  </VISMA_COMPANY_PATH>
  <VISMA_INSTALLATION_PATH>C:\Program Files\Visma</VISMA_INSTALLATION_PATH>
  <VISMA_COMMONFILES_PATH></VISMA_COMMONFILES_PATH>
  <Integration><Username>anna</Username><Password> pw </Password></Integration>
  <AdminSQL><SQLMode>1</SQLMode><Username>sa</Username></AdminSQL>
</setup>");
            var cfg = VismaSetupConfig.CreateFrom(doc);

            // The path is trimmed and the empty element becomes null. The password keeps its
            // spaces, and the absent SQL password stays null.
            Assert.Equal(@"C:\Ftg\Demo", cfg.CompanyPath);
            Assert.Equal(@"C:\Program Files\Visma", cfg.VismaAdminInstallDir);
            Assert.Null(cfg.VismaAdminCommonFilesDir);
            Assert.Equal(" pw ", cfg.CompanyPassword);
            Assert.Equal("1", cfg.CompanySQLAuthMode);
            Assert.Null(cfg.CompanySQLPassword);
            // A setup lacking the expected elements throws NullReferenceException, not a checked
            // error.
            Assert.Throws<NullReferenceException>(() => VismaSetupConfig.CreateFrom(XDocument.Parse("<setup><Integration/></setup>")));
        }

        [Fact]
        public void AdkMenuItem_Create_PrefixesStandardParams()
        {
            // Params gets "/vismapath %F /register %R /id %U /commonfiles %G" prepended; the id is
            // the name plus "-" plus the number, here "Calsato-3".
            var item = AdkMenuItem.Create("Calsato", "Betalningar", @"C:\Calsato\Calsato.exe", "/autorun", "Importera", "M1", 3);
            Assert.Equal("/vismapath %F /register %R /id %U /commonfiles %G /autorun", item.Params);
            Assert.Equal("Calsato-3", item.MenuItemId);
            // With an empty second argument and a blank parameter string, only "/vismapath %F"
            // remains.
            Assert.Equal("/vismapath %F", AdkMenuItem.Create("Calsato", "", "x.exe", " ", "t", "M1", 1).Params);
        }

        [Fact]
        public void CommonApplicationCommandLines_ParsesAdkMenuSwitchesAndActions()
        {
            // /id fills DocumentNumber and /commonfiles fills Install; /standard sets Action to 0.
            var p = CommonApplicationCommandLines.Parse(new[] { "Calsato.exe", "/vismapath", "/ftg/demo", "/register", "12", "/id", "1001", "/commonfiles", @"C:\Gem", "/nogui", "/shutdown", "/standard" });
            Assert.Equal("/ftg/demo", p.VismaPath);
            Assert.Equal("12", p.Register);
            Assert.Equal("1001", p.DocumentNumber);
            Assert.Equal(@"C:\Gem", p.Install);
            Assert.True(p.DisableGui);
            Assert.True(p.Shutdown);
            Assert.Equal(0, p.Action);

            // "/Standard" in capitals is not recognized, so Action stays -1 and nothing else is
            // set.
            var none = CommonApplicationCommandLines.Parse(new[] { "Calsato.exe", "/Standard" });
            Assert.Equal(-1, none.Action);
            Assert.False(none.DisableGui);
            Assert.Null(none.VismaPath);

            string help = HelpTextUnderEntryExe();
            Assert.StartsWith("Usage: Probe.exe [/param [<value>]]", help);
            // Each switch is padded to 50 characters before "| " and its description.
            Assert.Contains("/nogui".PadRight(50) + "| Starts application invisible.", help);
            Assert.Contains("/shutdown".PadRight(50) + "| Shuts down application", help);
        }

        /// <summary>
        /// AssemblyInfo reads the entry assembly, which the test host lacks: the help text is made in
        /// an AppDomain whose entry exe is an empty Probe.exe emitted here.
        /// </summary>
        static string HelpTextUnderEntryExe()
        {
            string dir = Path.Combine(Path.GetTempPath(), "calsato-probe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Save access with a folder lets the dynamic assembly be written to disk as a real
            // exe.
            var asm = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Probe"), System.Reflection.Emit.AssemblyBuilderAccess.Save, dir);
            var type = asm.DefineDynamicModule("Probe", "Probe.exe").DefineType("Probe");
            var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(System.Reflection.Emit.OpCodes.Ret);
            type.CreateType();
            // The entry point makes ExecuteAssembly run Main, which becomes that domain's entry
            // assembly.
            asm.SetEntryPoint(main);
            asm.Save("Probe.exe");
            // Reusing the current setup lets the new domain load the test and helper assemblies.
            var domain = AppDomain.CreateDomain("probe", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(dir, "Probe.exe"));
                // DoCallBack cannot return a value, so the text is passed back through the
                // domain's data slot.
                domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("help", CommonApplicationCommandLines.GetHelpText()));
                return (string)domain.GetData("help");
            }
            finally
            {
                // The domain is unloaded before the folder is deleted, since the loaded exe could
                // keep the file locked.
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Values 1 and 3 leave a gap, and only Apple has a description, so both the description
        /// and the name fallback are tested.
        /// </summary>
        enum Fruit
        {
            [Description("Äpple")] Apple = 1,
            Pear = 3
        }

        [Fact]
        public void EnumHelper_ListsValuesWithDescriptions()
        {
            var list = EnumHelper.ToList(typeof(Fruit)).Cast<KeyValuePair<Enum, string>>().ToList();
            Assert.Equal(new[] { "Äpple", "Pear" }, list.Select(k => k.Value));
            Assert.Equal(new[] { 1, 3 }, EnumHelper.ToKeyValuePair(typeof(Fruit)).Select(k => k.Key));
            Assert.Equal(Fruit.Apple, EnumHelper.GetEnumValueFromDescription<Fruit>("Äpple"));
            // An unknown description gives default(Fruit), which is 0 and not a defined member.
            Assert.Equal(default(Fruit), EnumHelper.GetEnumValueFromDescription<Fruit>("Banan"));
            Assert.Equal(new[] { "Default", "SQLUser", "VismaUser", "WindowsUser" },
                EnumHelper.ToKeyValuePair(typeof(IntegrationSqlAuthModes)).Select(k => k.Value));
        }

        [Fact]
        public void FileSystemHelper_FileRemoveByCreationDate_EmptiesFoldersAndSubfoldersOnly()
        {
            string root = Path.Combine(Path.GetTempPath(), "calsato-fs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(Path.Combine(root, "a.log"), "a");
            File.WriteAllText(Path.Combine(root, "sub", "b.log"), "b");
            try
            {
                // The files were made just now, so a cutoff a day back removes nothing.
                FileSystemHelper.FileRemoveByCreationDate(DateTime.Now.AddDays(-1), new[] { root });
                Assert.Equal(2, Directory.GetFiles(root, "*", SearchOption.AllDirectories).Length);

                // A cutoff a minute ahead removes every file, in sub as well. The missing folder
                // listed first does not stop the run, and sub itself is kept.
                FileSystemHelper.FileRemoveByCreationDate(DateTime.Now.AddMinutes(1), new[] { Path.Combine(root, "missing"), root });
                Assert.Empty(Directory.GetFiles(root, "*", SearchOption.AllDirectories));
                Assert.True(Directory.Exists(Path.Combine(root, "sub")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void PrinterHelper_PrintPdfFile_TurnsEveryPageBeforePrinting()
        {
            string file = Path.Combine(Path.GetTempPath(), "calsato-print-" + Guid.NewGuid().ToString("N") + ".pdf");
            using (var pdf = new PdfSharp.Pdf.PdfDocument())
            {
                pdf.AddPage();
                pdf.AddPage();
                pdf.Save(file);
            }
            try
            {
                // No printer exists here: printing may fail, the turned pages are on disk before that.
                Record.Exception(() => PrinterHelper.PrintPdfFile(file, "Calsato-test-printer", true));
                using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                    Assert.Equal(new[] { 180, 180 }, pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(p => p.Rotate));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AssemblyLocator_ResolvesAdkNet4WrapperFromTheFirstFolderHoldingIt()
        {
            // The private static resolve handler is called by reflection with the same arguments
            // an AssemblyResolve event would pass.
            var resolve = typeof(AssemblyLocator).GetMethod("CurrentDomain_AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Static);
            string name = typeof(AdkNet4Wrapper.Api).Assembly.FullName;
            string empty = Path.Combine(Path.GetTempPath(), "calsato-adk-" + Guid.NewGuid().ToString("N"));
            string program = Path.Combine(empty, "program");
            Directory.CreateDirectory(program);
            try
            {
                // Without the DLL in the given folder, the handler returns null.
                AssemblyLocator.Init(empty, null, null);
                Assert.Null(resolve.Invoke(null, new object[] { null, new ResolveEventArgs(name) }));

                // Once the wrapper is copied into the folder passed as the second argument, the
                // handler loads it by full name. Another name still gives null.
                File.Copy(typeof(AdkNet4Wrapper.Api).Assembly.Location, Path.Combine(program, "AdkNet4Wrapper.dll"));
                AssemblyLocator.Init(empty, program, null);
                var found = (Assembly)resolve.Invoke(null, new object[] { null, new ResolveEventArgs(name) });
                Assert.Equal(name, found.FullName);
                Assert.Null(resolve.Invoke(null, new object[] { null, new ResolveEventArgs("Other, Version=1.0.0.0") }));
            }
            finally
            {
                Directory.Delete(empty, true);
            }
        }
    }
}
