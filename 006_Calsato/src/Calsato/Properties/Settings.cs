namespace Calsato.Properties
{
    /// <summary>
    /// The program's settings in Calsato.exe.config (App.config). DataPath is the folder of the
    /// settings file and the licence; empty means the machine-wide default (Globals.GetCommonDataDir).
    /// </summary>
    [global::System.Configuration.SettingsProvider(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataPath
        {
            get
            {
                return ((string)(this["DataPath"]));
            }
        }
    }
}
