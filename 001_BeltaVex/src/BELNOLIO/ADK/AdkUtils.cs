/*
 * Wraps the ADK library for the host program. Install folders (common files, common app, program
 * path) come from static overrides or from values under an HKLM App Paths registry key. ConnectAdk
 * opens the ADK session and copies company flags from Ftg.ini into static fields, and
 * DisconnectAdk clears them again. InitDefaultSQLHelper and InitCommonFilesHelper store the ODBC
 * connection strings that GetSQLHelper and GetCommonFilesSQLHelper need, so the Init methods must
 * run first. InstallVismaIntegrationKey adds, updates or removes an entry in DynamicMenu.xml.
 * SqlSettings holds SQL Server connection fields, raises PropertyChanged and builds a SqlClient
 * connection string.
 */
#region using
using BELNOLIO.Adk.Models;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

using ADK = AdkNet4Wrapper.Api;

#endregion

namespace BELNOLIO.Adk
{
    /// <summary>
    /// Utilities for operations used when using ADK. </summary>
    public class AdkUtils : IDisposable
    {
       /// <summary>
       /// The template's fields are copied into a new SqlSettings, so later changes to the template
       /// are not seen here; Query is not copied. The version check runs after the copy, so if the
       /// installed program is too old the constructor throws and no instance is returned.
       /// </summary>
       public AdkUtils(SqlSettings sqltemplate = null) {
            SQLSettings = new SqlSettings();
            if (sqltemplate != null) {
                SQLSettings.ConnectionTimeout = sqltemplate.ConnectionTimeout;
                SQLSettings.Database = sqltemplate.Database;
                SQLSettings.Password = sqltemplate.Password;
                SQLSettings.Servername = sqltemplate.Servername;
                SQLSettings.Username = sqltemplate.Username;
                SQLSettings.UseTrustedConnection = sqltemplate.UseTrustedConnection;
            }
            
            int majorVer = 2019;
            int minorVer = 2;
            // IsVersionAtLeast compares the major number first and then the minor number, so
            // 2019.2 or 2020.0 passes and 2019.1 throws.
            if (!IsVersionAtLeast(majorVer, minorVer)) {
                throw new Exception(string.Format("This version of BeltaVex requires at least version {0}.{1} of Visma Administration/Förening/Fakturering.", majorVer, minorVer));
            }
        }

        /// <summary>
        /// Buildtjänst aktiverad? </summary><remarks>
        /// 
        /// Initieras i ConnectAdk().
        /// </remarks>
        public static bool BuildServiceActive
        {
            get
            {
                return buildserviceactive;
            }
        }
        /// <summary>
        /// GetCommonFiles uses this override before it looks in the registry; a blank value makes
        /// it fall back to the registry.
        /// </summary>
        public static string CommonFiles
        {
            get
            {
                return commonfiles;
            }
            set
            {
                commonfiles = value;
            }
        }
        /// <summary>
        /// GetCommonApp consults this override first, in the same way as CommonFiles.
        /// </summary>
        public static string CommonApp
        {
            get
            {
                return commonapp;
            }
            set
            {
                commonapp = value;
            }
        }
        /// <summary>
        /// Current company </summary><remarks>
        /// 
        /// Initieras i ConnectAdk().
        /// </remarks>
        public static string CompanyPath
        {
            get
            {
                return companypath;
            }
            // Setting this only changes the stored text and opens no connection; ConnectAdk
            // overwrites it after a successful open and DisconnectAdk resets it to an empty
            // string.
            set
            {
                companypath = value;
            }
        }
        /// <summary>
        /// Is Clientcurrency active? </summary><remarks>
        /// 
        /// Initieras i ConnectAdk()
        /// </remarks>
        public static bool CurrencyClientActive
        {
            get
            {
                return currencyclientactive;
            }
        }
        /// <summary>
        /// Is Supplier currency active? </summary><remarks>
        /// 
        /// Initieras i ConnectAdk()
        /// </remarks>
        public static bool CurrencySupplierActive
        {
            get
            {
                return currencysupplieractive;
            }
        }
        /// <summary>
        /// Pemitted exclusive mode usage? </summary><remarks>
        /// 
        /// Initiera i ConnectAdk()
        /// </remarks>
        public static bool IsExclusive
        {
            get
            {
                return isexclusive;
            }
        }
        /// <summary>
        /// Vism Admin Sql version </summary><remarks>
        /// 
        /// Optional ODBC compatiblity. Useful for detecting which ODBC commands to send to the server
        /// </remarks>
        public static bool IsSqlVersion
        {
            // InitDefaultSQLHelper sets this from GetIsSqlVersion for the path it is given; until
            // that call it stays false.
            get; private set;
        }
        public static bool PreferAdkOpen
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        /// <summary>
        /// Get this from EXE or whatever client app </summary>
        public static string ProgramPath
        {
            get
            {
                return programpath;
            }
            set
            {
                programpath = value;
            }
        }
        /// <summary>
        /// VISMAKEYCF, VISMAKEYCA and VISMAKEYPP are the registry value names that GetCommonFiles,
        /// GetCommonApp and GetProgramPath read under VISMAREGKEY.
        /// </summary>
        public static string VISMAKEYCF
        {
            get
            {
                return vismakeycf;
            }
        }
        public static string VISMAKEYCA
        {
            get
            {
                return vismakeyca;
            }
        }
        public static string VISMAKEYDLL
        {
            get
            {
                return vismakeydll;
            }
        }
        public static string VISMAKEYPP
        {
            get
            {
                return vismakeypp;
            }
        }
        public static string VISMAREGKEY
        {
            get
            {
                return vismaregkey;
            }
        }
        public string ODBCConnectionString
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor always assigns a fresh instance, so this is non-null unless a caller
        /// sets it to null.
        /// </summary>
        public SqlSettings SQLSettings { 
            get; 
            set; }
        /// <summary>
        /// This is set after the CommonDatabases is defined (SQL hybrid)
        /// </summary>
        private static string ODBCCommonFilesString
        {
            // Static, so the string is shared by every instance; InitCommonFilesHelper writes it
            // and GetCommonFilesSQLHelper reads it.
            get;
            set;
        }
        /// <summary>
        /// Static and shared; InitDefaultSQLHelper writes it, and GetSQLHelper and
        /// GetCurrentCompanyConnectionString read it.
        /// </summary>
        private static string ODBConnectionString
        {
            get;
            set;
        }

        [Obsolete("Använd GetCommonFilesFolder eller GetProgramFolder istället.")]
        public static string GetAdkDLL()
        {
            // Returns the same value as GetCommonFiles, which includes null when neither the
            // override nor the registry gives a path.
            return GetCommonFiles();
        }
        /// <summary>
        /// CommonFile path </summary>
        public static string GetCommonFiles()
        {
            // A null override makes Trim throw. The empty catch turns that into the same registry
            // fallback that a blank override gets.
            try
            {
                var cf = commonfiles;
                if (cf.Trim() != string.Empty) return cf;
            }
            catch { }

            // Returns the registry value as text, or null when the key or the value is missing.
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(VISMAREGKEY))
            {
                if (key != null && key.GetValue(VISMAKEYCF) != null)
                {
                    return key.GetValue(VISMAKEYCF).ToString();
                }
            }
            return null;
        }
        public static string GetCommonApp()
        {
            // Same order as GetCommonFiles: a non-blank CommonApp first, then the registry.
            try
            {
                var cf = commonapp;
                if (cf.Trim() != string.Empty) return cf;
            }
            catch { }
            // A null result here is what makes InstallVismaIntegrationKey skip the common app menu
            // file.
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(VISMAREGKEY))
            {
                if (key != null && key.GetValue(VISMAKEYCA) != null)
                {
                    return key.GetValue(VISMAKEYCA).ToString();
                }
            }
            return null;
        }
        /// <summary>
        /// SQL helper defaults to common files </summary>
        public static BELNOLIO.Helpers.ODBC.ODBCHelper GetCommonFilesSQLHelper(bool connect = false)
        {
            // Throws unless InitCommonFilesHelper has stored a non-blank connection string.
            if (string.IsNullOrWhiteSpace(ODBCCommonFilesString))
            {
                throw new Exception("This method requires InitCommonFilesHelper");
            }

            // Each call builds a new helper, which the caller must dispose; connect is passed
            // through unchanged.
            return new BELNOLIO.Helpers.ODBC.ODBCHelper(ODBCCommonFilesString, connect);
        }
        public static string GetCompanyName()
        {
            // Reads the first Prm record and returns its field 0 as a string; the using block
            // disposes the Prm afterwards.
            using (Prm p = new Prm())
            {
                p.AdkNavFirst();
                return p.AsString(0);
            }
        }
        /// <summary>
        /// checks if current company has been converted to SQL </summary><remarks>
        /// 
        /// (checks for entries in Ftg.ini)
        /// </remarks>
        public static bool GetIsSqlVersion(string companyFolder)
        {
            // The ini location comes from FtgIni.GetFtgIniFile. If the file is missing, the
            // company counts as not converted.
            string ini = BeltaVex.Adk.FtgIni.GetFtgIniFile(companyFolder);
            if (!File.Exists(ini)) return false;
            var parser =  new BELNOLIO.Helpers.IniParser(ini, Encoding.GetEncoding("iso-8859-1"));
            if (parser == null)
            {
                return false;
            }

            // A DBInstance key under DataSource with non-blank text means the company is on SQL. A
            // missing key becomes an empty string, so "DBInstance=SRV" gives true while a missing
            // key or "DBInstance=  " gives false.
            if (!string.IsNullOrWhiteSpace((parser.GetSetting("DataSource", "DBInstance") ?? string.Empty).Trim()))
            {
                return true;
            }

            return false;
        }

        public static double GetPrice(string articleno, string customerno, double qty)
        {
            double price = 0;
            // The ADK call takes the customer number before the article number. The flags and the
            // trailing 0 are fixed for every lookup, and the price comes back through the out
            // parameter.
            ADK.AdkGetCustomerPrice(
                customerno,
                articleno,
                qty,
                true,
                true,
                false,
                0, out price);
            return price;
        }

        /// <summary>
        /// Program path </summary>
        public static string GetProgramPath()
        {
            // Same fallback order as GetCommonFiles: a non-blank ProgramPath override first, then
            // the registry value named by VISMAKEYPP, otherwise null.
            try
            {
                var pp = programpath;
                if (pp.Trim() != string.Empty) return pp;
            }
            catch { }

            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(VISMAREGKEY))
            {
                if (key != null && key.GetValue(VISMAKEYPP) != null)
                {
                    return key.GetValue(VISMAKEYPP).ToString();
                }
            }
            return null;
        }
        /// <summary>
        /// SQL helper defaults to com files </summary>
        public static BELNOLIO.Helpers.ODBC.ODBCHelper GetSQLHelper(bool connect = false)
        {
            // Throws unless InitDefaultSQLHelper has run; each call returns a new helper that the
            // caller must dispose.
            if (string.IsNullOrWhiteSpace(ODBConnectionString))
            {
                throw new Exception("This method requires InitDefaultSQLHelper");
            }

            return new BELNOLIO.Helpers.ODBC.ODBCHelper(ODBConnectionString, connect);
        }
        public static void InitCommonFilesHelper(string commonfiles, string ftg, IntegrationSqlAuthModes mode = IntegrationSqlAuthModes.Default, string forcedUser = null, string forcedPassword = null)
        {
            // Replaces any string stored earlier, so the last call wins for every caller of
            // GetCommonFilesSQLHelper.
            ODBCCommonFilesString = BELNOLIO.ODBC.AdminConnectionString.FromCommonFilesPath(commonfiles, ftg, mode, forcedUser, forcedPassword);
        }
        public static void InitDefaultSQLHelper(string companypath, IntegrationSqlAuthModes mode = IntegrationSqlAuthModes.Default, string forcedUser = null, string forcedPassword = null)
        {
            // Both the connection string and IsSqlVersion are static and come from the same
            // company path, so calling this again for another company switches both.
            ODBConnectionString = BELNOLIO.ODBC.AdminConnectionString.FromPath(companypath, mode, forcedUser, forcedPassword, false);
            IsSqlVersion = GetIsSqlVersion(companypath);
        }

        /// <summary>
        /// This connection is for other programs to use in case 'AdkUtils.CompanyPath' had to be used.
        /// </summary>
        public static string GetCurrentCompanyConnectionString(bool includePW = false)
        {
            // Without includePW, each exact, case-sensitive "Password=" key is renamed to
            // "Tokenstring=" and the rest of the string stays as it is. InitDefaultSQLHelper must
            // have run first.
            if (includePW) return ODBConnectionString;
            return ODBConnectionString.Replace("Password=", "Tokenstring=");

        }
        public static bool InstallVismaIntegrationKey(string appname, string subfolder, string path, string parameters, string title, string moduleid, string applinkid, bool removeItem = false)
        {
            // The common app menu is updated only when that folder holds a DynamicMenu.xml, and
            // any error there is swallowed. The common files menu is always edited afterwards, and
            // its result or exception is what the caller gets, so the item can end up in both
            // files.
            try
            {
                var filename = GetCommonApp();
                if (filename != null)
                {
                    if (Directory.Exists(filename))
                    {
                        if (File.Exists(string.Format(@"{0}\DynamicMenu.xml", filename)))
                        {
                            InstallVismaIntegrationKeyMenuFile(filename, appname, subfolder, path, parameters, title, moduleid, applinkid, removeItem);
                        }
                    }
                }
            }
            catch
            {
            }
            return InstallVismaIntegrationKeyMenuFile(GetCommonFiles(), appname, subfolder, path, parameters, title, moduleid, applinkid, removeItem);
        }

        private static bool InstallVismaIntegrationKeyMenuFile(string menufile, string appname, string subfolder, string path, string parameters, string title, string moduleid, string applinkid, bool removeItem = false)
        {
            // The folder must exist, but the menu file need not: a missing DynamicMenu.xml is
            // created with an empty DynamicMenuSetup root element.
            if (menufile == null)
            {
                throw new Exception("Kan inte hitta Gemensamma filer: 'null'");
            }
            if (!Directory.Exists(menufile))
            {
                throw new Exception(string.Format("Kan inte hitta Gemensamma filer: {0:s}", menufile));
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            // From here on, menufile holds the full path of the menu file instead of the folder.
            menufile = string.Format(@"{0:s}\DynamicMenu.xml", menufile);
            if (!File.Exists(menufile))
            {
                XmlNode node = doc.CreateNode(XmlNodeType.Element, "DynamicMenuSetup", string.Empty);
                doc.AppendChild(node);
            }
            else
            {
                doc.Load(menufile);
            }

            XmlNode parentnode = doc.DocumentElement;
            // Only an exactly empty subfolder leaves items directly under the root. A null or
            // whitespace subfolder still groups them under a Menu element.
            if (string.Empty != subfolder)
            {//Förening/Fakturering/ADM
                // The first Menu anywhere below the root whose App equals appname is reused.
                // Otherwise a new Menu is appended to the root, with appname as its text and
                // attributes Name, App, a fixed Company value and an empty Description.
                XmlNodeList lst = parentnode.SelectNodes(string.Format("descendant::Menu[@App='{0:s}']", appname));
                if (lst.Count > 0)
                {
                    parentnode = lst[0];
                }
                else
                {
                    XmlNode node = doc.CreateNode(XmlNodeType.Element, "Menu", string.Empty);
                    doc.DocumentElement.AppendChild(node);

                    parentnode = node;
                    parentnode.InnerText = appname;

                    XmlAttribute att = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "Name", string.Empty);
                    att.Value = subfolder;
                    parentnode.Attributes.Append(att);

                    att = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "App", string.Empty);
                    att.Value = appname;
                    parentnode.Attributes.Append(att);

                    att = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "Company", string.Empty);
                    att.Value = "DraraLix";
                    parentnode.Attributes.Append(att);

                    att = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "Description", string.Empty);
                    att.Value = string.Empty;
                    parentnode.Attributes.Append(att);
                }
            }

            // Searches descendants; a match is removed below from the element that holds it.
            XmlNodeList list = parentnode.SelectNodes(string.Format("descendant::MenuItem[ @App = '{0:s}' ]", applinkid));
            // The item is found by its App attribute equal to applinkid, and only the first match
            // is used.
            XmlNode menuitem = null;
            if (list.Count > 0)
            {
                menuitem = list[0];
            }

            if (removeItem && menuitem != null)
            {
                // The subfolder check below keeps the root from being removed when subfolder is
                // blank, because the root's ParentNode is the document itself.
                menuitem.ParentNode.RemoveChild(menuitem);
                // Clearing menuitem skips the attribute block, so after a removal the file is only
                // saved.
                menuitem = null;

                //Ta bort underträdet om noden inte finns kvar.
                if (!string.IsNullOrWhiteSpace(subfolder))
                {
                    if (parentnode.SelectNodes("*").Count == 0 && parentnode.ParentNode != null)
                    {
                        parentnode.ParentNode.RemoveChild(parentnode);
                    }
                }
            }
            else
            {
                if (menuitem == null)
                {
                    // A new item gets title as its text; an existing item keeps its text, because
                    // title is only written here.
                    menuitem = doc.CreateNode(XmlNodeType.Element, "MenuItem", string.Empty);
                    parentnode.AppendChild(menuitem);
                    menuitem.InnerText = title;
                }
            }

            // Path and Parameters are always overwritten and created if absent. ModuleId and App
            // are written when non-blank and removed when blank.
            if (menuitem != null)
            {
                var attribute = (XmlAttribute)menuitem.SelectSingleNode("@Path");
                if (attribute == null)
                {
                    attribute = doc.CreateAttribute("Path");
                    menuitem.Attributes.Append(attribute);
                }

                attribute.Value = path;

                attribute = (XmlAttribute)menuitem.SelectSingleNode("@Parameters");
                if (attribute == null)
                {
                    attribute = doc.CreateAttribute("Parameters");
                    menuitem.Attributes.Append(attribute);
                }

                attribute.Value = parameters;

                attribute = (XmlAttribute)menuitem.SelectSingleNode("@ModuleId");
                if (attribute == null)
                {
                    if (!string.IsNullOrWhiteSpace(moduleid))
                    {
                        attribute = doc.CreateAttribute("ModuleId");
                        menuitem.Attributes.Append(attribute);
                        attribute.Value = moduleid;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(moduleid))
                    {
                        attribute.Value = moduleid;
                    }
                    else
                    {
                        try
                        {
                            menuitem.Attributes.Remove(attribute);
                        }
                        catch { }
                    }
                }

                attribute = (XmlAttribute)menuitem.SelectSingleNode("@App");
                // App holds applinkid: written only when it is given, and removed when it is blank.
                if (attribute == null)
                {
                    if (!string.IsNullOrWhiteSpace(applinkid))
                    {
                        attribute = doc.CreateAttribute("App");
                        menuitem.Attributes.Append(attribute);
                        attribute.Value = applinkid;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(applinkid))
                    {
                        attribute.Value = applinkid;
                    }
                    else
                    {
                        menuitem.Attributes.Remove(attribute);
                    }
                }
            }

            // The file is saved on every call, even if nothing changed; the method returns true
            // whenever it gets here and lets exceptions propagate.
            doc.Save(menufile);
            return true;
        }

        #region Private static variables and initialization

        private static readonly string vismakeycf = "CommonFiles";

        private static readonly string vismakeyca = "CommonApp";

        private static readonly string vismakeydll = "AdkDll";

        private static readonly string vismakeypp = "Path";

        /// <summary>
        /// Subkey under HKLM; the three value names above are read from it.
        /// </summary>
        private static readonly string vismaregkey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\SpcsAdm.exe";
        /// <summary>
        /// These four flags are filled by ConnectAdk from Ftg.ini and reset to false by
        /// DisconnectAdk.
        /// </summary>
        private static bool buildserviceactive = false;

        /// <summary>
        /// Starts empty, so the registry is used until CommonFiles is set.
        /// </summary>
        private static string commonfiles = string.Empty;

        private static string commonapp = string.Empty;
        private static string companypath = string.Empty;
        private static bool currencyclientactive = false;
        private static bool currencysupplieractive = false;
        private static bool isexclusive = false;
        /// <summary>
        /// Within this class only ConnectAdk writes to this logger.
        /// </summary>
        private static ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static string programpath = string.Empty;
        private const string ADMIN_INFO_FILE_NAME = "ADM_INFO.INI";
        private const string ADMIN_INI_FILE_NAME = "SPCSAdm.ini";
        #endregion

        #region Public methods

        /// <summary>
        /// Initialize connection with ADK parameters</summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public void ConnectAdk(string adkPath, string companyPath, string username = null, string password = null)
        {
            // Steps run in order: check the company path, fall back to GetCommonFiles, ask the ADK
            // whether login is on, open the connection, record companypath, and read the flags.
            // Any exception is logged and rethrown with throw;, which keeps its original stack
            // trace.
            try
            {
                ADK.ADKERROR nRc;
                string sCommonPath = adkPath;
                string sCompanyPath = companyPath;
                // A blank companyPath fails before any ADK call. An empty adkPath is replaced by
                // GetCommonFiles, which can itself be null.
                if (string.IsNullOrWhiteSpace(companyPath))
                {
                    throw new ArgumentException("Ingen sökväg till ett företag har angivits");
                }
                if (string.IsNullOrEmpty(sCommonPath))
                {
                    sCommonPath = GetCommonFiles();
                }

                bool exclusive = false;
                // When the out flag comes back true, a username is required below.
                nRc = ADK.AdkIsLoginActivated(sCommonPath, sCompanyPath, out exclusive);

                // A non-zero lRc is turned into an AdkConnectionException that carries the code,
                // the ADK error text and both paths.
                if (nRc.lRc != 0)
                {
                    var errortext = ADK.AdkGetErrorText(nRc, 0);
                    throw new AdkConnectionException(string.Format(
                        "Visma Integration felkod {0}: {1}\r\nFöretagsmapp: {2}\r\nGemensamma filer: {3}",
                            new object[]
                            {
                                nRc.lRc,
                                errortext,
                                sCompanyPath,
                                sCommonPath
                            }));
                }

                if ( exclusive && string.IsNullOrWhiteSpace(username))
                {
                    throw new Exception("Inloggning är aktiverad för " + sCompanyPath + " men inget användarnamn skickades med.");
                }

                // Null credentials are passed to Open as empty strings.
                string dbUser = username == null ? string.Empty : username;
                string dbPword = password == null ? string.Empty : password;

                nRc = AdkConnect2.Open(sCommonPath, sCompanyPath, dbUser, dbPword);
                if (nRc.lRc != 0)
                {
                    // Codes 676 and 674 get a message that names the user; any other code uses the
                    // ADK error text.
                    var loginerror = "";
                    if (nRc.lRc == 676 )//Invalid login 'users'
                    {
                        loginerror = "Inloggning misslyckades för användare \"" + username + "\"";

                    } else if(nRc.lRc == 674)//Login denied
                    {
                        loginerror = "Inloggning nekades för användare \"" + username + "\"";
                    }
                    else
                    {
                        loginerror = ADK.AdkGetErrorText(nRc, 0);
                    }

                    throw new AdkConnectionException(string.Format(
                        "Visma Integration felkod {0}: {1}\r\nFöretagsmapp: {2}\r\nGemensamma filer: {3}\r\nAnvändare: {4}",
                            new object[]
                            {
                                nRc.lRc,
                                loginerror,
                                sCompanyPath,
                                sCommonPath,
                                username
                            }));
                }

                // companypath changes only after a successful open, so a failed connect leaves the
                // previous value in place.
                companypath = sCompanyPath;

                var fil = Path.Combine(sCompanyPath, "Ftg.ini");
                // If Ftg.ini is missing, the four flags keep whatever values they had before.
                if (File.Exists(fil))
                {
                    var parser = new BELNOLIO.Helpers.IniParser(fil, Encoding.GetEncoding("iso-8859-1"));
                    if (parser != null)
                    {
                        // A missing key reads as off.
                        try
                        {
                            // Only the exact text "1" after trimming counts as on, so " 1 " gives
                            // true and "0" or "yes" gives false. A parser exception is swallowed
                            // and can leave only some of the flags updated.
                            isexclusive = ("1" == parser.GetSetting("Company", "Exclusive")?.Trim());
                            currencyclientactive = ("1" == parser.GetSetting("Company", "CurrencyClient")?.Trim());
                            currencysupplieractive = ("1" == parser.GetSetting("Company", "CurrencySupplier")?.Trim());
                            buildserviceactive = ("1" == parser.GetSetting("Byggtjanst", "Active")?.Trim());
                        }
                        catch { }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("Failed to connect",e);
                throw;
            }
        }
        /// <summary>
        /// Disconnect the Visma ADK connection
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void DisconnectAdk()
        {
            // If AdkClose throws, the path and flags are not reset.
            ADK.AdkClose();
            companypath = "";
            isexclusive = currencyclientactive = currencysupplieractive = buildserviceactive = false;
        }

        public void Dispose()
        {
            // Dispose goes straight to DisconnectAdk through the overload below.
            Dispose(true);
        }
        protected virtual void Dispose(bool managed)
        {
            try
            {
                // The managed flag is not read. Errors from DisconnectAdk are swallowed, so
                // disposing does not throw from the disconnect.
                DisconnectAdk();
            }
            catch { }
        }

        #endregion

        #region Private methods
        private bool IsVersionAtLeast(int major, int minor)
        {
            int iVer1, iVer2;
            // Example with a required 2019.2: a program version of 2018.9 gives false, 2019.1
            // false, 2019.2 true and 2020.0 true.
            ADK.AdkGetProgramVersion(out iVer1, out iVer2);
            if (iVer1 > major) return true;
            if (iVer1 < major) return false;
            if (iVer2 >= minor) return true;
            return false;
        }
        #endregion
        public BeltaVex.Adk.Models.VariantModel GetVariant()
        {
            string sVarName;
            int nVarNum;
            bool bVarYear;
            string sMask = string.Empty;

            // An empty mask is passed. A non-zero code throws with the ADK error text; otherwise
            // name, year flag and number go into a VariantModel.
            var nRc = ADK.AdkGetVariant(out nVarNum, out bVarYear, out sVarName, sMask);
            if (nRc.lRc != 0)
            {
                var error = ADK.AdkGetErrorText(nRc, 0);
                throw new AdkConnectionException(string.Format("AdkGetVariant: {0:s}", error));
            }
            return new BeltaVex.Adk.Models.VariantModel(sVarName, bVarYear, nVarNum);
        }

        public static string GetCompanyNameFromSQL()
        {
            // Needs InitDefaultSQLHelper first. It takes the first column of the first PRM row, so
            // an empty result makes Rows[0] throw.
            using (var helper = AdkUtils.GetSQLHelper())
            {
                using (var table = helper.GetAsTable(" select namn from PRM "))
                {
                    // TrimEnd with an empty character array removes trailing white-space.
                    return table.Rows[0][0].ToString().TrimEnd(new char[] { });
                }
            }
        }
    }

    /// <summary>
    /// Mutable SQL Server connection settings. Query, Servername, Database, ConnectionTimeout and
    /// UseTrustedConnection raise PropertyChanged when set, while Username and Password do not.
    /// SaveSettings and LoadFromFile store the settings as a one-element XML list.
    /// </summary>
    public class SqlSettings
    {
        public static readonly string DefaultTableName = "Row";
        public string Query
        {
            get
            {
                return query;
            }
            set
            {
                query = value;
                FirePropertyChanged("Query");
            }
        }
        public string Servername
        {
            get
            {
                return servername;
            }
            set
            {
                servername = value;
                FirePropertyChanged("Servername");
            }
        }

        public string Database
        {
            get
            {
                return database;
            }
            set
            {
                database = value;
                FirePropertyChanged("Database");
            }
        }

        /// <summary>
        /// Setting Username raises no PropertyChanged.
        /// </summary>
        public string Username
        {
            set
            {
                username = value;
            }
            get
            {
                return username;
            }
        }

        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to 30 and goes into the connection string as its connection timeout in seconds.
        /// </summary>
        public int ConnectionTimeout
        {
            set
            {
                connectionTimeout = value;
                FirePropertyChanged("ConnectionTimeout");
            }
            get
            {
                return connectionTimeout;
            }
        }

        public bool UseTrustedConnection
        {
            set
            {
                useTrustedConnection = value;
                FirePropertyChanged("UseTrustedConnection");
            }
            get
            {
                return useTrustedConnection;
            }
        }
        public enum ExportFormats
        {
            XML,
            CSV
        }
        private static readonly string VarProfile = "$profile",
            VarDate = "$date";
        private string username = string.Empty;
        private string passwordencrypted = string.Empty;
        private string passwordplain = string.Empty;
        private string hostname = string.Empty;
        private string servername = string.Empty;
        private string database = string.Empty;
        private int connectionTimeout = 30;
        private string[] filenamevariables = new string[] { VarProfile, VarDate };
        private List<string> queries;
        private string query = string.Empty;
        private bool useTrustedConnection = false;
        /// <summary>
        /// Connect opens this connection and Disconnect closes it; it is only used by Test.
        /// </summary>
        private System.Data.SqlClient.SqlConnection thesqlconnection = null;
        private ExportFormats exportformat;
        public SqlSettings()
        {
            this.queries = new List<string>();
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void SaveSettings(string filename)
        {
            // The instance is wrapped in a list so the file matches what LoadFromFile expects.
            // XmlSerializer writes the public read/write properties, and StreamWriter overwrites
            // any existing file.
            List<SqlSettings> sqllog = new List<SqlSettings>();
            sqllog.Add(this);
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<SqlSettings>));
            using (System.IO.TextWriter writer = new System.IO.StreamWriter(filename))
            {
                serializer.Serialize(writer, sqllog);
                writer.Close();
            }
        }
        /// <summary>
        /// Returns the first stored element as object, or null when the list is empty; the current
        /// instance is left unchanged, so the caller must cast and use the result.
        /// </summary>
        public object LoadFromFile(string filename)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<SqlSettings>));
            using (System.IO.TextReader reader = new System.IO.StreamReader(filename))
            {
                var sqllog = (List<SqlSettings>)serializer.Deserialize(reader);
                if (sqllog != null && sqllog.Count > 0)
                {
                    return (sqllog[0]);
                }
            }
            return null;
        }
        public bool Test()
        {
            // Returns true only when Open succeeds; otherwise the exception propagates after
            // finally has run Disconnect.
            try
            {
                Connect();
            }
            finally
            {
                Disconnect();
            }

            return true;
        }
        public string[] GetDataBases()
        {
            // Connects with CreateConnectionString and lists the names from the "Databases"
            // schema; no rows gives null, not an empty array.
            using (System.Data.SqlClient.SqlConnection cxn = new System.Data.SqlClient.SqlConnection(CreateConnectionString()))
            { 
                cxn.Open();
                System.Data.DataTable schemaTable = cxn.GetSchema("Databases");
                if (schemaTable.Rows.Count == 0)
                {
                    return null;
                }
                List<string> list = new List<string>();
                for (int i = 0; i < schemaTable.Rows.Count; i++)
                {
                    string name = schemaTable.Rows[i]["database_name"].ToString();
                    if (name != null)
                    {
                        list.Add(name);
                    }
                }
                return list.ToArray();
            }
        }
        /// <summary>
        /// With trusted connection the user id and password are left out. Example: "server=S;user
        /// id=u;password=p;database=D;Trusted_Connection=No;connection timeout=30".
        /// </summary>
        public string CreateConnectionString()
        {
            // Only the user id and password go through QuoteValue; the server name and database
            // are inserted as they are.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(string.Format("server={0:s}", servername));
            if (!useTrustedConnection)
            {
                sb.Append(string.Format(";user id={0:s}", BELNOLIO.ODBC.AdminConnectionString.QuoteValue(username)));
                sb.Append(string.Format(";password={0:s}", BELNOLIO.ODBC.AdminConnectionString.QuoteValue(Password)));
            }
            sb.Append(string.Format(";database={0:s}", database));
            sb.Append(string.Format(";Trusted_Connection={0:s}", useTrustedConnection ? "SSPI" : "No"));
            sb.Append(string.Format(";connection timeout={0:d}", connectionTimeout));
            return sb.ToString();
        }
        protected void FirePropertyChanged(string propertyName)
        {
            // Does nothing when there are no subscribers; it is protected, so derived classes can
            // raise the event too.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        private void SaveDataTableAsCSV(System.Data.DataTable table, string filename)
        {

        }
        private void SaveDataTableAsXML(System.Data.DataTable table, string filename)
        {
            table.WriteXml(filename);
        }
        private string GetExtensionForExportFormat(string ext)
        {
            // The incoming ext is overwritten. The result depends only on exportformat: XML gives
            // "xml", CSV gives "csv", and any other value throws.
            switch (exportformat)
            {
                case ExportFormats.XML:
                    ext = "xml";
                    break;
                case ExportFormats.CSV:
                    ext = "csv";
                    break;
                default:
                    throw new Exception("Invalid export format:" + exportformat.ToString());
            }
            return ext;
        }
        private void Connect()
        {
            // Each call builds a new connection from the current properties and replaces the one
            // held before.
            string connstr = CreateConnectionString();
            thesqlconnection = new System.Data.SqlClient.SqlConnection(connstr);
            thesqlconnection.Open();
        }
        private void Disconnect()
        {
            // Closes the connection but keeps the reference; before any Connect it does nothing.
            if (thesqlconnection != null)
            {
                thesqlconnection.Close();
            }
        }
    }
}
