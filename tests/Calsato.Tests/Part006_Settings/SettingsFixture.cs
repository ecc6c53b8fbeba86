using System;
using System.Configuration;
using System.IO;
using Xunit;

// Globals, the ADK stand-in and AdkUtils keep process-wide state, so test collections run one
// after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calsato.Tests.Part006_Settings
{
    [CollectionDefinition("Part006_Settings")]
    public class SettingsCollection : ICollectionFixture<SettingsFixture> { }

    /// <summary>
    /// A temp folder made the program's DataPath, also after SetupController's Reload (the
    /// settings file of the test run is not the program's own Calsato.exe.config).
    /// </summary>
    public class SettingsFixture : IDisposable
    {
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "calsato006s-" + Guid.NewGuid().ToString("N"));
        public string DataPath => Path.Combine(Root, "data");

        public SettingsFixture()
        {
            Directory.CreateDirectory(DataPath);
            Calsato.Properties.Settings.Default.SettingsLoaded += UseDataPath;
            Calsato.Properties.Settings.Default.Reload();
            UseDataPath(null, null);
        }

        private void UseDataPath(object sender, SettingsLoadedEventArgs e)
        {
            Calsato.Properties.Settings.Default["DataPath"] = DataPath;
        }

        public void Dispose()
        {
            Calsato.Properties.Settings.Default.SettingsLoaded -= UseDataPath;
            Calsato.Properties.Settings.Default.Reload();
            try { Directory.Delete(Root, true); } catch { }
        }
    }
}
