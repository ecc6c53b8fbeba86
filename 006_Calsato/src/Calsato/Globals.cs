/*
 * Holds application state behind the lazily created Instance: the settings from Profina.config in
 * the common data folder, the profile list and the current profile. Load must run before Save,
 * AddProfile, RemoveProfile or connection-string lookups, since it fills the settings field they
 * use and picks a current profile. Connection strings are built from the current profile on first
 * request and cached. Static helpers supply the fixed culture, the date format and a cached
 * licence object read from license.xml in the same folder.
 */
using Calsato.DataTypes;
using BELNOLIO.Helpers;
using BELNOLIO.Logging;
using BELNOLIO.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using BELNOLIO.License;

namespace Calsato
{
    public partial class Globals
    {
        private static Globals instance;
        private Profile prof;
        private StdAppSettings settings;
        private static CultureInfo chosenculture = null;
        private static BELNOLIOLicence lizzie;

        public Globals()
        {
            Profiles = new BindingList<Profile>();
        }

        /// <summary>
        /// Created on first access and shared afterwards.
        /// </summary>
        public static Globals Instance
        {
            get
            {
                if (instance == null)
                    instance = new Globals();
                return instance;
            }
        }

        public BELNOLIOLicence License { get; set; }

        public BindingList<Profile> Profiles
        {
            get; set;
        }

        public Profile CurrentProfile
        {
            get
            {
                return prof;
            }
            set
            {
                prof = value;
            }
        }

        public StdAppSettings Settings
        {
            get
            {
                return settings;
            }
        }

        public Dictionary<Connections, string> ConnectionStrings
        {
            get; set;
        }

        public static string GetProfileFolder()
        {
            return Instance.GetCommonDataDir();
        }

        public static string GetDateTimeFormat()
        {
            return "dd-MM-yy";
        }

        /// <summary>
        /// Created on the first call and cached in a static field for all later calls.
        /// </summary>
        public static CultureInfo GetCulture()
        {
            if (chosenculture==null)
            {
                chosenculture = CultureInfo.GetCultureInfo("NL-BE");
            }
            return chosenculture;
        }

        public static void ValidateLicense()
        {
            try
            {
                // The exception thrown for an invalid licence is itself caught below, so that case
                // logs two errors; any failure reaches the caller as a new Exception with the same
                // message and no inner exception.
                if (!GetLicense().Validate())
                {
                    LogController.Instance.ItemError("Ogiltlig licens");
                    throw new Exception("Invalid license");
                }
            }
            catch (Exception e)
            {
                LogController.Instance.ItemError("Licensuppdatering misslyckades", e);
                throw new Exception("Invalid license");
            }

        }


        /// <summary>
        /// An empty DataPath setting falls back to a fixed subfolder of the machine-wide
        /// application data folder; any other value is used as is.
        /// </summary>
        public string GetCommonDataDir()
        {
            if (Calsato.Properties.Settings.Default.DataPath == string.Empty)
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                        + @"\DraraLix\Profina";
            else
                return Calsato.Properties.Settings.Default.DataPath;
        }

        public void Save()
        {
            SaveSettings();
        }

        public void Load()
        {
            try
            {
                   
                // When reading the file fails, LoadSettings falls back to new default settings, so
                // the loop below still has a settings object to read.
                LoadSettings();

                Profiles.Clear();
                // Profiles is rebuilt from scratch on each Load and sorted by Name, so its order
                // does not follow the file.
                foreach (var p in settings.Profiles.OrderBy(x=>x.Name))
                {
                    Profiles.Add(p);
                }

                // There is always at least one profile, so First() below cannot fail. It goes into
                // the settings too, so Save keeps it.
                if (Profiles.Count()==0)
                {
                    settings.AddProfile(new Profile());
                    Profiles.Add(settings.Profiles[0]);
                }

                // A profile chosen earlier is kept across reloads, even if it no longer appears in
                // Profiles.
                if (prof == null)
                {                   
                    prof = Profiles.First();                  
                }


            }
            catch (Exception ex)
            {
                // Only the message is logged and nothing is rethrown, so callers cannot tell that
                // Load failed.
                LogController.Instance.ItemError("Fel att läsa inställningarna "+ex.Message);      
               
            }
        }

        public string GetConnectionString(Connections conn)
        {
            // The first call creates the dictionary and fills it from the current profile; later
            // calls reuse it, so switching profiles takes effect only after an explicit
            // GenerateConnStrings call.
            if (ConnectionStrings == null)
            {
                ConnectionStrings = new Dictionary<Connections, string>();
                GenerateConnStrings();
            }
            
            // Only Company and CommonFiles are generated, so any other key throws
            // KeyNotFoundException.
            return ConnectionStrings[conn];
            
        }

        public void GenerateConnStrings()
        {
            // From the current profile's company folder and its Ftg.ini, as AdkUtils builds them.
            var p = CurrentProfile;
            // Needs ConnectionStrings and CurrentProfile to be set; existing entries are
            // overwritten, so calling it again refreshes both strings.
            ConnectionStrings[Connections.Company] = BELNOLIO.ODBC.AdminConnectionString.FromPath(p.CompanyPath, p.CompanySQLAuthMode, p.CompanySQLUsername, p.CompanySQLPassword);
            ConnectionStrings[Connections.CommonFiles] = BELNOLIO.ODBC.AdminConnectionString.FromCommonFilesPath(p.CommonFiles, p.CompanyPath, p.CompanySQLAuthMode, p.CompanySQLUsername, p.CompanySQLPassword);
        }

        internal void AddProfile(Profile profile)
        {
            // Only the stored settings change here; the Profiles binding list is not updated.
            settings.AddProfile(profile);
            OnAddProfile(profile);
        }

        internal void RemoveProfile(Profile profile)
        {
            settings.RemoveProfile(profile);
            OnRemoveProfile(profile);
        }

        public delegate void OnAddProfileHandler(Profile profile);
        public event OnAddProfileHandler OnAddProfile;

        public delegate void OnRemoveProfileHandler(Profile profile);
        public event OnRemoveProfileHandler OnRemoveProfile;

        private void SaveSettings()
        {
            string commonprefs = GetCommonDataFile("Profina.config");

            string commonprefsDir = Path.GetDirectoryName(commonprefs);

            if (!Directory.Exists(commonprefsDir))
            {
                try
                {
                    Directory.CreateDirectory(commonprefsDir);
                    FilePrivileges.EnsureUserAccess(commonprefsDir);
                }
                catch { }

            }

            // The serializer works on a list, so the single settings object is wrapped in one;
            // LoadSettings reads it back as the first element.
            var list = new List<StdAppSettings>();
            list.Add(Settings);

            StdAppSettings.SerializeToXML(list, commonprefs);
            FilePrivileges.EnsureUserAccess(commonprefs);
        }

        private void LoadSettings()
        {
            string commonprefs = GetCommonDataFile("Profina.config");

            settings = null;

            try
            {
                List<StdAppSettings> list = StdAppSettings.DeserializeFromXML(commonprefs);
                // An empty list throws here and is handled like a missing file, leaving default
                // settings.
                settings = list[0];

                Helpers.EnvInfo.Add("Prefs File", commonprefs);
            }
            catch (Exception ex)
            {
                LogController.Instance.NewMessage("Inläsningsfel: "+ ex.Message);
            }

            if (settings == null)
                    settings = new StdAppSettings();
        }

        private string GetCommonDataFile(string filename)
        {
            return Path.Combine(GetCommonDataDir(), filename);
        }

        internal void SetCurrentProfile(Profile prof)
        {
            this.prof = prof;
        }

        public static BELNOLIOLicence GetLicense()
        {
            if (lizzie == null)
            {
                 // Built once per process with a fixed application name, user count and version;
                 // GetLicense neither reads nor sets the instance License property.
                 lizzie = new BELNOLIOLicence(Path.Combine(Instance.GetCommonDataDir(), "license.xml"));
                 lizzie.App.appname = "Profina";
                 lizzie.App.users = "1";
                 lizzie.App.version = "3.0";
            }
            
            return lizzie;
        }
    }
}
