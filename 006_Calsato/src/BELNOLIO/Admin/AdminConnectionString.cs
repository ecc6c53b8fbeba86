/*
 * Builds an OLE DB connection string for a company data folder from the DataSource section of the
 * Ftg.ini file in that folder. FromPath reads the server, database, user and password keys. A
 * blank server selects the Visual FoxPro DBF provider aimed at the folder itself; otherwise it
 * builds an SQL Server string. A missing ini file, or an exception while reading the keys, gives
 * an empty string, so callers must check for "".
 */
using BELNOLIO.Helpers;
using System.IO;

namespace BELNOLIO.Admin
{
    public class AdminConnectionString
    {
        #region Icke-publika fält

        /// <summary>
        /// {0} is the data folder; it sits inside quotes so a path with spaces stays one value.
        /// </summary>
        const string VFP = @"Provider=VFPOLEDB.1;Data Source=""{0}"";Extended Properties=""SourceType=DBF""";
		/// <summary>
		/// Placeholder order is server, database, user, password, the same order
		/// GetMSSQLConnectionString passes its arguments in.
		/// </summary>
		const string MSSQL_CREDENTIALS = "Provider=SQLOLEDB.1;Password={3};Persist Security Info=False;User ID={2};Initial Catalog={1};Data Source={0};";
		/// <summary>
		/// Only {0} and {1} are used, so no user or password ends up in this string.
		/// </summary>
		const string MSSQL_WIN_AUTH = "Provider=SQLOLEDB.1;Integrated Security=SSPI;Persist Security Info=False;Initial Catalog={1};Data Source={0};";

        // I FTG.INI finns headings och settingsnycklar
		const string FTG_INI = "Ftg.ini";
        /// <summary>
        /// All four keys read by FromPath come from this one section.
        /// </summary>
        const string FTG_INI_SECT_DATASOURCE = "DataSource";

        const string DS_DISPLAY_NAME = "DisplayName";
		const string DS_DISPLAY_VARIANT = "DisplayVariant";
		const string DS_DISPLAY_VERSION = "DisplayVersion";
		const string DS_SERVER = "DBInstance";
		const string DS_DATABASE = "DBName";
		const string DS_AUTH = "Auth";
		const string DS_USER = "User";
		const string DS_PASSWORD = "Password";

        #endregion // IPF

        #region Getting connection string

        /// <summary>
        /// For example, with DBInstance "SRV\SQL", DBName "Ftg1" and no User, this yields the
        /// Integrated Security string with Data Source=SRV\SQL and Initial Catalog=Ftg1.
        /// </summary>
        public static string FromPath(string path)
        {
            string conStr = "";
            // Bestäm om det är SQL-Server eller VFP
            string inipath = Path.Combine(path, FTG_INI);
            if (File.Exists(inipath))
            {
                IniParser ini = new IniParser(inipath);
                if (null != ini)
                {
                    string server = "";
                    string database = "";
                    string user = "";
                    string password = "";
                    try
                    {
                        // If GetSetting returns null for a key, Trim throws, and the empty catch
                        // below leaves conStr as "".
                        server = ini.GetSetting(FTG_INI_SECT_DATASOURCE, DS_SERVER).Trim();
                        database = ini.GetSetting(FTG_INI_SECT_DATASOURCE, DS_DATABASE).Trim();
                        user = ini.GetSetting(FTG_INI_SECT_DATASOURCE, DS_USER).Trim();
                        password = ini.GetSetting(FTG_INI_SECT_DATASOURCE, DS_PASSWORD).Trim();
                        // Only the server key decides the provider; a database name without a
                        // server still gives the DBF string.
                        if (string.IsNullOrEmpty(server))
                            conStr = GetVFPConnectionString(path);
                        else
                            conStr = GetMSSQLConnectionString(server, database, user, password);
                    }
                    catch {}
                }            
            }
            return conStr;
        }

		public static string GetMSSQLConnectionString(string server, string database, string user, string password)
		{
			string conn = "";
			// A blank user selects Windows authentication, and any password passed in is then
			// dropped.
			if (string.IsNullOrEmpty(user))
				conn = string.Format(MSSQL_WIN_AUTH, server, database);
			else
				conn = string.Format(MSSQL_CREDENTIALS, server, database, user, password);
			return conn;
		}

		public static string GetVFPConnectionString(string path)
		{
			return string.Format(VFP, path);
		}

        #endregion // Getting connection string
    }
}
