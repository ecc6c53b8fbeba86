using BELNOLIO.Adk;
using BeltaVex.Adk;
using BeltaVex.Helpers;
using BELNOLIO.Helpers;
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using log4net;
using System.Runtime.InteropServices;

namespace BELNOLIO.ODBC
{
	/// <summary>
	/// Hjälpmetoder för att skapa Administration-anslutningssträngar
	/// </summary>
	public class AdminConnectionString
	{
		/// <summary>
		/// {0} is the company folder holding the DBF tables. It is quoted so a path with spaces
		/// stays one value.
		/// </summary>
		private const string VFP = "Provider=VFPOLEDB.1;Data Source=\"{0}\";Extended Properties=\"SourceType=DBF\"";
		/// <summary>
		/// Placeholders: {0} server, {1} database, {2} user, {3} password, in the argument order of
		/// GetMSSQLConnectionString.
		/// </summary>
		private const string MSSQL_CREDENTIALS = "Provider=SQLOLEDB.1;Password={3};Persist Security Info=False;User ID={2};Initial Catalog={1};Data Source={0};";
		/// <summary>
		/// Only {0} and {1} are used. Integrated security logs in as the Windows identity of the
		/// running process.
		/// </summary>
		private const string MSSQL_WIN_AUTH = "Provider=SQLOLEDB.1;Integrated Security=SSPI;Persist Security Info=False;Initial Catalog={1};Data Source={0};";
		private static ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Opens and closes the connection once. A failure returns false with the exception message
		/// instead of throwing, so a caller can try another login or build its own message. On
		/// success the message is empty.
		/// </summary>
		private static bool TestConnection(string connStr, out string errorMessage)
		{
			using (var conn = new OleDbConnection(connStr))
			{
				try
				{
					conn.Open();
					errorMessage = string.Empty;
					return true;
				}
				catch (Exception ex)
				{
					string errText = "Fel när vi försökte ansluta till Sql-servern: " + ex.Message;
					errorMessage = ex.Message;
					return false;
				}
				finally
				{

					conn.Close();
				}
			}
		}


		/// <summary>
		/// Skapar en Admin-anslutningssträng från sökvägen till Administrationsföretagets huvudmapp med hjälp av
		/// inställningarna i Ftg.ini
		/// </summary>
		/// <param name="companyFolder"></param>
		/// <param name="mode"></param>
		/// <param name="forcedUser">"Force user when in SQL mode"</param>
		/// <param name="forcedPassword"></param>
		/// <param name="skipTestConnection"></param>
		/// <returns>Anslutningssträngen</returns>
		public static string FromPath(string companyFolder,
			IntegrationSqlAuthModes mode = IntegrationSqlAuthModes.Default,
			string forcedUser = null,
			string forcedPassword = null,
			bool skipTestConnection = false)
		{
			try
			{
				string connStr = "";

				//parse the ftgini file
				string companyIniFile = FtgIni.GetFtgIniFile(companyFolder);

				if (!Directory.Exists(companyFolder))
				{
					throw new Exception($"Sökvägen \"{companyFolder}\" som angetts som mapp för Visma Administrationföretaget finns inte.");
				}

				if (!File.Exists(companyIniFile))
				{
					throw new Exception($"Inställningsfilen \"{companyIniFile}\" finns inte och vi kan därför inte ta reda på vilken SQL-server och databas som ska användas.");
				}

				var parser = new IniParser(companyIniFile, Encoding.GetEncoding("iso-8859-1"));

				if (parser == null)
				{
					throw new Exception($"Kunde inte öppna inställningsfilen \"{companyIniFile}\"och vi kan därför inte ta reda på vilken SQL-server och databas som ska användas. Kontrollera rättigheterna så aktuell användare får komma åt filen.");
				}

				string server = "";
				string database = "";
				string user = "";
				string password = "";

				try
				{
					try
					{
						// A missing or blank DBInstance gives an empty server, which later selects
						// DBF mode. A leading colon is dropped, so ":SRV\SQL" becomes "SRV\SQL".
						server = (parser.GetSetting("DataSource", "DBInstance") ?? string.Empty).Trim();
						if (server.StartsWith(":")) server = server.Substring(1);
					}
					catch (Exception ex)
					{
						throw new Exception("Fel när servernamnet skulle läsas från Ftg.ini: " + ex.Message);
					}

					try
					{
						database = (parser.GetSetting("DataSource", "DBName") ?? string.Empty).Trim();
					}
					catch (Exception ex)
					{
						throw new Exception("Fel när databasnamnet skulle läsas från Ftg.ini: " + ex.Message);
					}

					// bytt ut (local) mot faktiska lokala värdnamnet
					if ((server ?? string.Empty).ToLower().StartsWith("(local)"))
					{
						server = TryGuessServerFromLocal(companyFolder, server);
					}

				}
				catch (Exception ex)
				{
					// Inner messages are kept in the text, so the log shows the whole chain.
					throw new Exception("Fel när inställningar lästes från " + companyIniFile + ": " + ex.Message);
				}

				// No SQL instance means the company data is DBF files. Mode and user are then
				// ignored and no connection test is made.
				if (string.IsNullOrEmpty(server))
				{
					connStr = GetVFPConnectionString(companyFolder);
				}
				else
				{
					// In SQL mode the forced user is the login as given. A blank user throws
					// before any connection is tried.
					if (mode == IntegrationSqlAuthModes.SQLUser)
					{
						user = forcedUser;
						password = forcedPassword;
						if(string.IsNullOrWhiteSpace(user))
							throw new ArgumentException("Läge är satt till SQL men inget användarnamn har angivits");
						connStr = GetMSSQLConnectionString(server, database, user, password);
						string errorMessage;

						if (!skipTestConnection)
						{
							if (!TestConnection(connStr, out errorMessage))
							{
								throw new ArgumentException($"Kan inte ansluta till databasen \"{database}\" på SQL-servern \"{server}\" med användarnamn \"{user}\" i SQL-läge: {errorMessage}");
							}
						}
					}
					else if (mode == IntegrationSqlAuthModes.VismaUser)
					{
						// A Visma login is the database name, "_" and the user, so database
						// "F0001" with user "user1" gives "F0001_user1".
						user = database + "_" + forcedUser;
						password = forcedPassword;
						if (string.IsNullOrWhiteSpace(forcedUser))
							throw new ArgumentException("Läge är satt till Visma men inget användarnamn har angivits");
						connStr = GetMSSQLConnectionString(server, database, user, password);
						string errorMessage;

						if (!skipTestConnection)
						{
							if (!TestConnection(connStr, out errorMessage))
							{
								throw new ArgumentException($"Kan inte ansluta till databasen \"{database}\" på SQL-servern \"{server}\" med användarnamn \"{user}\" i Visma-läge. Tänk på att en Visma-användare måste ha loggat in i Visma Administration för att vara säker på att rättigheter ska ställas in för användaren: {errorMessage}");
							}
						}
					}
					else if (mode == IntegrationSqlAuthModes.WindowsUser)
					{
						connStr = GetMSSQLConnectionString(server, database, null, null);
						string errorMessage;

						if (!skipTestConnection)
						{
							if (!TestConnection(connStr, out errorMessage))
							{
								throw new ArgumentException($"Kan inte ansluta till databasen \"{database}\" på SQL-servern \"{server}\" med Windowsanvändaren \"{user}\" i Windows Authentication-läge: {errorMessage}");
							}
						}
					}
					else if (string.IsNullOrWhiteSpace(forcedUser)) // Default
					{
						connStr = GetMSSQLConnectionString(server, database, null, null);
						string errorMessage;

						if (!skipTestConnection)
						{
							if (!TestConnection(connStr, out errorMessage))
							{
								throw new ArgumentException($"Kan inte ansluta till databasen \"{database}\" på SQL-servern \"{server}\" med Windowsanvändaren \"{user}\" i Gissa-läge: {errorMessage}");
							}
						}
					}
					else
					{ // Default
						// Default mode with a user tries the Visma-prefixed login first, then the
						// bare name as a SQL login. The error shows the second failure's message.
						// With skipTestConnection the prefixed string is returned untested.
						user = database + "_" + forcedUser;
						password = forcedPassword;
						connStr = GetMSSQLConnectionString(server, database, user, password);
						string errorMessage;

						if (skipTestConnection==false && !TestConnection(connStr, out errorMessage))
						{
							connStr = GetMSSQLConnectionString(server, database, forcedUser, forcedPassword);
							if(skipTestConnection==false && !TestConnection(connStr, out errorMessage))
								throw new ArgumentException($"Kan inte ansluta till databasen \"{database}\" på SQL-servern \"{server}\" varken med användarnamn \"{user}\" (Visma-användare) eller med \"{forcedUser}\" (SQL-användare) i Gissa-läge. Tänk på att en Visma-användare måste ha loggat in i Visma Administration för att vara säker på att rättigheter ska ställas in för användaren: {errorMessage}");
						}
					}
				}

				return connStr;
			}
			catch (Exception e)
			{
				// Logged at Fatal, then rethrown with "throw;" so the original stack trace is
				// kept.
				logger.Fatal("Failed to generate connection string", e);
				throw;
			}
		}

		/// <summary>
		/// Försöker göra ett vettigt servernamn som inte är "(local)"
		/// </summary>
		/// <param name="companyFolder">
		/// The companies folder
		/// </param>
		/// <param name="server">
		/// </param>
		private static string TryGuessServerFromLocal(string companyFolder, string server)
		{
			try
			{
				string baseUri = string.Empty;

				// A mapped drive is resolved to its UNC root so the file server's host can stand
				// in for "(local)". For example, a drive mapped to \\srv1\share turns
				// "(local)\SQLEXPRESS" into "srv1\sqlexpress".
				if (PathHelper.GetIsMappedDrive(companyFolder))
				{
					baseUri = PathHelper.GetUNCPath(Path.GetPathRoot(companyFolder));
				}
				else if (PathHelper.IsUNC(companyFolder))
				{
					baseUri = companyFolder;
				}
				else
				{
					// inget sätt att hitta servernamn från sökvägen
					// vi slänger bara in vad vi kan komma på
					try
					{
						// A local path gives no server name, so this machine's DNS host name is
						// used, or "localhost" if that lookup fails. The whole server name is
						// lowercased.
						server = server.ToLower().Replace("(local)", Dns.GetHostName());
					}
					catch
					{
						server = server.ToLower().Replace("(local)", "localhost");
					}

					return server; // går ur rutinen och returnerar handpåläggna servernamnet
				}

				// If no UNC path was found, the server is returned unchanged and still contains
				// "(local)".
				if (!string.IsNullOrWhiteSpace(baseUri))
				{
					try
					{
						var uri = new Uri(baseUri);
						server = server.ToLower().Replace("(local)", uri.Host);
					}
					catch (Exception ex)
					{
						throw new Exception("Fel när Host skulle hämtas ur " + baseUri + ": " + ex.Message);
					}

				}
				return server;
			}
			catch (Exception ex)
			{
				throw new Exception("Fel när servernamnet skulle tas fram: " + ex.Message);
			}
		}


		/// <summary>
		/// Skapar en Admin Commonfiles-anslutningssträng från sökvägen till Administrationsföretaget's huvudmapp med hjälp av
		/// inställningarna i Ftg.ini
		/// </summary>
		/// <param name="commonFiles"></param>
		/// <param name="companyFolder"></param>
		/// <param name="mode"></param>
		/// <param name="forcedUser"></param>
		/// <param name="forcedPassword"></param>
		/// <returns></returns>
		public static string FromCommonFilesPath(string commonFiles, string companyFolder,
			IntegrationSqlAuthModes mode = IntegrationSqlAuthModes.Default,
			string forcedUser = null,
			string forcedPassword = null)
		{
			string connStr = "";

			//parse the ftgini file
			string companyIniFile = FtgIni.GetFtgIniFile(companyFolder);

			// Unlike FromPath, this never throws for a missing or unreadable ini file. It returns
			// an empty string so the user can pick manually.
			if (!File.Exists(companyIniFile))
			{
				// unable to fetch ini, cant find proper server!
				return string.Empty;
			}

			var parser = new IniParser(companyIniFile, Encoding.GetEncoding("iso-8859-1"));

			if (parser == null)
			{
				return string.Empty;
			}

			string server = "";
			// Visma SPCS ADK has createt a specialdatabase so the user has rights to read, SPCS has tried to write to it.
			string database = "SPCSADM_COMMON";
			string user = "";
			string password = "";

			try
			{
				server = (parser.GetSetting("DataSource", "DBInstance") ?? string.Empty).Trim();

				if (server.StartsWith(":")) server = server.Substring(1);
				// bytt ut (local) mot faktiska lokala värdnamnet
				if ((server ?? string.Empty).ToLower().StartsWith("(local)"))
				{
					server = TryGuessServerFromLocal(companyFolder, server);
				}

				try
				{
					// DPUser and DPPassword are optional. Read errors leave them empty, and an
					// empty user then gives a Windows-authentication string.
					user = (parser.GetSetting("DataSource", "DPUser") ?? string.Empty).Trim();
					password = (parser.GetSetting("DataSource", "DPPassword") ?? string.Empty).Trim();
				}
				catch
				{
					// transitional
				}

				if (string.IsNullOrEmpty(server))
				{
					// DBF mode points at the common files folder, not the company folder.
					connStr = GetVFPConnectionString(commonFiles);
				}
				else
				{
					connStr = GetMSSQLConnectionString(server, database, user, password);
				}
			}
			catch
			{
				// Om något går fel fordrar vi att filnamnet blir tomt
				// och att användaren får välja manuellt
			}

			return connStr;
		}

		/// <summary>
		/// Returns a VFP OLEDB connection string
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetVFPConnectionString(string path)
		{
			return string.Format(VFP, path);
		}

		/// <summary>
		/// Returns a MSSQL OLEDB COnnection string
		/// </summary>
		/// <param name="server"></param>
		/// <param name="database"></param>
		/// <param name="user"></param>
		/// <param name="password"></param>
		/// <returns>MSSQL OLEDB COnnection string</returns>
		public static string GetMSSQLConnectionString(string server, string database, string user, string password)
		{
			string connStr = "";

			// A null or empty user selects integrated security, and the password is then ignored.
			if (string.IsNullOrEmpty(user))
			{
				connStr = string.Format(MSSQL_WIN_AUTH, server, database);
			}
			else
			{
				connStr = string.Format(MSSQL_CREDENTIALS, server, database, QuoteValue(user), QuoteValue(password));
			}

			return connStr;
		}

		/// <summary>
		/// Quotes a value the way connection strings do when it holds ';', '=', a quote or a space,
		/// so the password p;w is written as "p;w"; any other value is returned as it is.
		/// </summary>
		internal static string QuoteValue(string value)
		{
			var sb = new StringBuilder();
			DbConnectionStringBuilder.AppendKeyValuePair(sb, "v", value);
			return sb.ToString().Substring(2);
		}

	}
}
