/*
 * Runs a one-time setup driven by setup.xml in the current working directory. It loads the
 * application's .config next to the assembly and rewrites it, keeping a dated .old backup. It then
 * reloads the settings and Globals, copies the non-empty install paths from setup.xml into the
 * global settings, and saves them. Finally it registers the ADK integration menu items. Setup
 * catches and logs every failure, so callers never see an exception from it.
 */
using CalraNor.Models;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;
using BELNOLIO.Utils;
using CalraNor;
using Calsato.Helpers;
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using System.Windows.Forms;
using Calsato.DataTypes;
using BELNOLIO.Logging;

namespace Calsato.Controllers
{
    public class SetupController
    {
        /// <summary>
        /// The parsed app config. LoadAppConfig fills it and SaveAppConfig writes it, so the load
        /// must happen first.
        /// </summary>
        private XDocument appconfigxmldata;

        internal class SetupModel
        {
            public SetupModel()
            {
                VismaSetupConfig = null;
            }

            public VismaSetupConfig VismaSetupConfig { get; set; }
        }

        public string AppConfigFilename { get; set; }

        public static void Setup()
        {
            try
            {
                // setup.xml is looked up in the working directory, not the assembly folder. When
                // it is missing, setup is skipped after an error log.
                var filename = Path.Combine(Directory.GetCurrentDirectory(), "setup.xml");

                if (!File.Exists(filename))
                {
                    LogController.Log.Error("SetupValues file does not exist: " + filename);
                    return;
                }
                var setupinfo = LoadSetupConfig(filename);

                var setup = new SetupController()
                {
                    AppConfigFilename = Path.Combine(SetupController.GetExecutingFolder(), GetAppConfigName())
                };

                // The config is loaded and then saved without changes, which leaves a dated .old
                // backup beside the rewritten file.
                setup.LoadAppConfig();
                setup.SaveAppConfig();

                //Re-Load and inject configuration to setup
                Calsato.Properties.Settings.Default.Reload();
                // Settings and Globals are reloaded from disk after the save; the setup.xml paths
                // are then applied on top and saved.
                Globals.Instance.Load();

                setup.SetupVisma(setupinfo.VismaSetupConfig);

                Globals.Instance.Save();

                
                InstallAdkMenu(ApplicationController.AdkMenuItems.ToArray(), false);
            }
            catch (Exception ex)
            {
                // Every failure ends here, including those rethrown by LoadSetupConfig and
                // LoadAppConfig, and is logged only at Debug level.
                LogController.Log.Debug("Setup", ex);
            }
        }

        public static void InstallAdkMenu(AdkMenuItem[] menuItems, bool removeItems)
        {
            try
            {
                if (menuItems == null || !menuItems.Any()) //No items to install nor remove.
                {
                    return;
                }

                // Each item is installed, or removed when removeItems is true. An exception stops
                // the remaining items and is logged without being rethrown.
                foreach (var m in menuItems)
                {
                    AdkUtils.InstallVismaIntegrationKey(m.AppName, m.SubMenu,
                        m.ExePath, m.Params, m.Title, m.ModuleId, m.MenuItemId,
                        removeItems);
                }
            }
            catch (Exception ex)
            {
                var error = $"Det inträffade ett fel när Integration-menyn skulle uppdateras: {ex.Message}";
                LogController.Instance.ItemError(error, ex);
            }
        }

        public static string GetExecutingFolder()
        {
            // CodeBase is a URI, so LocalPath turns it into a file system path before the folder
            // is taken.
            Uri uriCodeBase = new Uri(Assembly.GetExecutingAssembly().CodeBase);

            return Path.GetDirectoryName(uriCodeBase.LocalPath);
        }

        public static string GetAppConfigName()
        {
            Uri uriCodeBase = new Uri(Assembly.GetExecutingAssembly().CodeBase);

            // Appends .config to the assembly's file name: for example, X.exe becomes
            // X.exe.config.
            return Path.GetFileName(uriCodeBase.LocalPath) + ".config";
        }

        internal static SetupModel LoadSetupConfig(string filename)
        {
            try
            {
                var model = new SetupModel();
                XDocument doc = XDocument.Load(filename);

                // Visma integration config init.
                model.VismaSetupConfig = VismaSetupConfig.CreateFrom(doc);

                return model;
            }
            catch (Exception e)
            {
                // Logged and rethrown; Setup's catch then logs it a second time.
                LogController.Log.Debug("LoadSetupConfig", e);
                throw;
            }
        }


        /// <summary>
        /// Retrieves the LogFile..value from the appconfig
        /// </summary>
        /// <param name="doc"></param>
        private static void SetLogFile(XDocument doc)
        {
            var el = doc.XPathSelectElements("//configuration/log4net/appender[@name='DefaultLog']/param");

            if (el == null)
                return;

            foreach (var item in el)
            {
                if (item.Attribute("name") != null)
                {
                    item.Attribute("value").Value = EnvironmentHelper.GetDefaultLogFilename();
                    return;
                }
            }
        }


        private void SaveAppConfig()
        {
            //Updates the appconfig with new values.
            using (FileResource r = new FileResource())
            {
                // The document is first written to the FileResource file, before the live config
                // is touched.
                appconfigxmldata.Save(r.Filename);

                //Rename settings file with todays date
                var todays_oldfile = AppConfigFilename + DateTime.Now.ToString("yyyyMMdd") + ".old";

                // The backup name is the config path plus the date as yyyyMMdd plus .old, so a
                // second run on the same day replaces that day's backup. File.Move throws if the
                // target still exists, which happens when this delete fails.
                if (File.Exists(todays_oldfile))
                {
                    //todays .old file already exist
                    try
                    {
                        File.Delete(todays_oldfile);
                    }
                    catch (Exception ex)
                    {
                        LogController.Log.Debug($"Failed to rename file {todays_oldfile} to .old", ex);
                    }
                }

                // The current config is moved aside before the new one is written, so a failed
                // move leaves the original file in place.
                File.Move(AppConfigFilename, todays_oldfile);

                // Save appconfig persistens, after setup is done.
                appconfigxmldata.Save(AppConfigFilename);
            }
        }

        private void LoadAppConfig()
        {
            try
            {
                // A missing or malformed config is logged and rethrown, which aborts Setup.
                appconfigxmldata = XDocument.Load(AppConfigFilename);
            }
            catch (Exception ex)
            {
                LogController.Log.Debug($"Failed to load {AppConfigFilename}, please replace it, or re-install", ex);
                throw;
            }
        }

        private void SetupVisma(VismaSetupConfig vismaSetupConfig)
        {
            // Only non-empty values overwrite the global settings; empty ones keep the current
            // paths.
            if (!string.IsNullOrEmpty(vismaSetupConfig.CompanyPath))
            {
                Globals.Instance.Settings.CompanyPath = vismaSetupConfig.CompanyPath;
            }

            if (!string.IsNullOrEmpty(vismaSetupConfig.VismaAdminInstallDir))
            {
                Globals.Instance.Settings.ProgramPath = vismaSetupConfig.VismaAdminInstallDir;
            }

            if (!string.IsNullOrEmpty(vismaSetupConfig.VismaAdminCommonFilesDir))
            {
                Globals.Instance.Settings.CommonFiles = vismaSetupConfig.VismaAdminCommonFilesDir;
            }

        }
    }
}
