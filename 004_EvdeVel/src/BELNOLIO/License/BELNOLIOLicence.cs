/*
 * Keeps a per-machine license. A local XML file holds a server validation response together with a
 * checksum, and a remote SOAP service is asked whenever that file is missing, fails its checksum,
 * is a demo license or is older than 30 days. Validate is the usual entry point. LoadLocalData
 * fills the instance's app, auth, regdata and extras from the file, ValidateLocalCheckSum and
 * TimeExpired decide whether to trust it, and otherwise ValidateSoftware queries the servers from
 * GetLicenseServers and StoreLocalData rewrites the file. The feature getters only read the extras
 * array filled by these steps, so loading or validating must happen first.
 */
namespace BELNOLIO.License {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BELNOLIO.License.net.belnolio.external;
    using System.Reflection;
    using System.IO;
    using Microsoft.Win32;
    using System.Xml.Serialization;
    using System.Security.AccessControl;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Text;

    /// <summary>
    /// One instance holds the current license state in its fields, and the load, validate and
    /// register methods all read and replace that shared state.
    /// </summary>
    public class BELNOLIOLicence
    {
        /// <summary>
        /// Fallback endpoint, used only when no licenseservers.txt supplies any line.
        /// </summary>
        private static string serviceUri = "http://external.licensing.example/licens/service/service.php?Wsdl";
        private static string serviceUri_binero_preview = "http://preview-a.licensing.example/licens/service/service.php?Wsdl";
        private static string serviceUri_space2u_preview = "http://preview-b.licensing.example/licens/service/service.php?Wsdl";
        private static string serviceUri_development = "http://download.licensing.example/licens/service/service.php?Wsdl";
        TApp app;
        TAuth auth;
        TExtraInfo[] extras;
        TRegistrationData regdata;
        /// <summary>
        /// Used directly as the license file's full path by File.Exists, StreamReader and
        /// StreamWriter.
        /// </summary>
        string licensefilename;

        /// <summary>
        /// Non-null only while a using block in RegisterSoftware or ValidateSoftware is running.
        /// ValidateSoftware reuses it when it is called from inside RegisterSoftware's block.
        /// </summary>
        LicensService licencingService;

        public delegate void OnSuccessFulValidation(object sender, EventArgs e);
        public event OnSuccessFulValidation OnValidLicense;

        public BELNOLIOLicence(string folder)
        {
            app = new TApp();
            auth = new TAuth();
            // Starts as one null entry; GetFeature and HasFeature skip null entries, so features
            // read before loading come back empty or false.
            extras = new TExtraInfo[1];
            regdata = new TRegistrationData();
            licensefilename = folder;
        }

        public TApp App
        {
            get { return app; }
        }

        public TAuth Auth
        {
            get { return auth; }
        }

        public TExtraInfo[] Extras
        {
            get { return extras; }
        }

        public TRegistrationData Regdata
        {
            get { return regdata; }
        }

        public string LicenceFilename
        {
            get { return licensefilename; }
        }

        /// <summary>
        /// Builds a machine identifier from two registry values, so it only yields data on Windows
        /// with those keys readable.
        /// </summary>
        private class LicenceIdentMiner
        {
            public static string GetUniqueIdentifier()
            {
                // A missing ProductId or CPU Identifier adds an empty string, so the result can be
                // partial or empty.
                return GetProductKey() + GetCPUIdentifier();
            }

            private static string GetProductKey()
            {
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion", false))
                {
                    if (regKey != null && regKey.GetValue("ProductId") != null)
                    {
                        return regKey.GetValue("ProductId").ToString();
                    }
                }
                return string.Empty;
            }

            private static string GetCPUIdentifier()
            {
                // HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\CentralProcessor\0
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"Hardware\Description\System\CentralProcessor\0", false))
                {
                    if (regKey != null && regKey.GetValue("Identifier") != null)
                    {
                        return regKey.GetValue("Identifier").ToString();
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads licenseservers.txt from the entry assembly's folder, then from the two fixed
        /// folders, in that order, and appends every line of each file found. Lines are used as
        /// they stand, so blank lines also become server entries.
        /// </summary>
        public string[] GetLicenseServers()
        {
            // CodeBase is a file URI; unescaping its path turns sequences such as %20 back into
            // spaces, giving a usable local folder.
            var uri = new UriBuilder(Assembly.GetEntryAssembly().CodeBase);
            var calling_assembly_dir = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));

            var license_servers = new System.Collections.Generic.List<string>();
            foreach (var dir in new string[] { calling_assembly_dir, "C:\\ProgramData\\DraraLix", "C:\\" })
            {
                // A failure in one folder only skips that folder; the loop goes on with the next
                // one.
                try
                {
                    var file = Path.Combine(dir, "licenseservers.txt");
                    if (File.Exists(file))
                    {
                        var lines = File.ReadAllLines(file);
                        license_servers.AddRange(lines);
                    }
                }
                catch { }
            }

            // Because of this fallback, the returned array is never empty, and callers that loop
            // over it try at least one server.
            if (!license_servers.Any())
            {
                license_servers.Add(serviceUri);
            }

            return license_servers.ToArray();
        }

        /// <summary>
        /// Kontrollerar licensen (GUIless-funktion)
        /// </summary>
        /// <returns>true om licensen är OK, false om licensen inte är OK</returns>
        public bool Validate()
        {
            // Lokal data eller klient?
            TValidationResponse res;
            // A missing file does not throw and leaves res null. Malformed XML or an unparseable
            // asdemo or tstamp does throw, and then false is returned without contacting any
            // server.
            try
            {
                LoadLocalData(out res);
            }
            catch
            {
                return false; //Om något går fel, ge false
            }

            // Har lokal data checksumma rätt?
            if (ValidateLocalCheckSum(res))
            {
                // The checksum matched, but demo or stale data still goes to the server. From
                // there ValidateSoftware can throw instead of returning false.
                if (TimeExpired(res))
                {
                    return this.ValidateSoftware();
                }
                else
                {
                    this.extras = res.extras;
                    // LoadLocalData has already applied the file to this instance; this reassigns
                    // auth and extras from the same response.
                    UpdateMeFromLocalData(res);
                    return true;
                }
            }

            //Prata med licensservern
            return ValidateSoftware();
        }

        /// <summary>
        /// Registrerar och uppdaterar lokal licensfil
        /// </summary>
        /// <param name="reregister">true om licensen ska reregistreras, false om ny licens</param>
        public void RegisterSoftware(bool reregister)
        {
            // Every failure, from one or all servers, is rethrown as one exception with a Swedish
            // prefix.
            try
            {
                var exceptions = new List<string>();
                var servers = GetLicenseServers();
                // Servers are tried in order. The first one that gets through without throwing
                // clears the collected errors and ends the loop.
                foreach (var url in servers)
                {
                    try
                    {
                        using (licencingService = new LicensService(url))
                        {
                            // The machine identifier is refreshed before each attempt so the
                            // server registers this computer.
                            this.Auth.ucid = LicenceIdentMiner.GetUniqueIdentifier();
                            // A null or empty reply means success and leads to ValidateSoftware
                            // over the same open connection. Any other text is thrown as an error,
                            // and the loop then tries the next server.
                            var result = licencingService.registerUserInformation(this.Auth, this.App, this.Regdata, reregister);
                            if (result == null) this.ValidateSoftware();
                            else if (string.Empty == result) this.ValidateSoftware();
                            else throw new Exception(result);
                            // Raised whenever registration succeeded and ValidateSoftware did not
                            // throw, even if it returned false.
                            if (this.OnValidLicense != null) this.OnValidLicense(this, new EventArgs());
                        }
                        // Cleared so that later ValidateSoftware calls scan the server list again
                        // instead of using the disposed service.
                        licencingService = null;
                        exceptions.Clear();
                        break;
                    }
                    catch (Exception e)
                    {
                        exceptions.Add(e.Message);
                        if (e.InnerException != null) exceptions.Add(e.InnerException.Message);
                    }
                }

                // Errors remain only if every server failed; their messages, plus any inner
                // messages, are joined one per line.
                if (exceptions.Any())
                {
                    throw new System.Exception(string.Join("\r\n", exceptions));
                }
            }
            catch (Exception err)
            {
                throw new Exception(string.Format("Det gick inte att registrera produkten p.g.a. följande fel:\n {0:s}", err.Message));
            }
        }

        /// <summary>
        /// Builds "orgnr:appname:asdemo", then ":" and each extra's value in array order. Extra
        /// names are not included. It hashes that with MD5 to hex, appends orgnr's characters at
        /// indexes 9 and 8, and hashes again. For orgnr "5561234567" the suffix is "76". An orgnr
        /// shorter than 10 characters throws IndexOutOfRangeException.
        /// </summary>
        public string CalcChecksum(TValidationResponse aresult)
        {
            string orgnrappnvassdm = string.Format("{0:s}:{1:s}:{2:d}", aresult.auth.orgnr, aresult.app.appname, aresult.asdemo);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            if (aresult.extras != null)
            {
                var sb = new StringBuilder(orgnrappnvassdm);
                for (int i = 0; i < aresult.extras.Length; i++)
                {
                    sb.Append(":");
                    sb.Append(aresult.extras[i].value);
                }
                orgnrappnvassdm = sb.ToString();
            }
            string resstring = string.Empty;
            // Index 9 comes before index 8, so the two characters are added in reverse order.
            string res = resstring + aresult.auth.orgnr[9] + aresult.auth.orgnr[8];
            resstring = res;
            return HashMd5String(HashMd5String(orgnrappnvassdm) + resstring);
        }

        /// <summary>
        /// Returns 32 lowercase hex characters. Encoding.ASCII turns any non-ASCII character into
        /// '?' before hashing.
        /// </summary>
        private static string HashMd5String(string value)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] data = Encoding.ASCII.GetBytes(value);
            data = md5.ComputeHash(data);
            string resstring = string.Empty;
            for (int i = 0; i < data.Length; i++)
            {
                resstring += data[i].ToString("x2").ToLower();
            }
            return resstring;
        }

        /// <summary>
        /// Ändrar rättigheterna på licensfilen så att programmet sedan kan läsa in uppgifterna från den.
        /// </summary>
        private void ModifyLicenceFileOwnership()
        {
            // Any failure is swallowed, so a license file that was already written stays in place
            // even if its permissions cannot be changed.
            try
            {
                FileInfo xFileInf = new FileInfo(LicenceFilename);
                FileSecurity fSecurity = xFileInf.GetAccessControl();
                fSecurity.GetAccessRules(true, true, typeof(NTAccount));
                bool modified = false;
                FileSystemAccessRule everyoneRule = new FileSystemAccessRule("Everyone", FileSystemRights.FullControl, AccessControlType.Allow);
                // Add merges the allow rule into the file's existing ACL rather than replacing it.
                fSecurity.ModifyAccessRule(AccessControlModification.Add, everyoneRule, out modified);
                xFileInf.SetAccessControl(fSecurity);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Recomputes the checksum from the loaded fields and compares it case-sensitively with the
        /// stored one. A null response never matches.
        /// </summary>
        private bool ValidateLocalCheckSum(TValidationResponse res)
        {
            if (res == null) return false;
            var s = CalcChecksum(res);
            return string.Compare(s, res.checksum) == 0;
        }

        /// <summary>
        /// Kollar om licensen gått ut
        /// </summary>
        /// <param name="res">Local license data</param>
        /// <returns>true, om licensen på den här datorn är förfallen</returns>
        public bool TimeExpired(TValidationResponse res)
        {
            // Missing data counts as expired, so Validate goes to the server.
            if (res == null) return true;
            // A demo license is always treated as expired, so each Validate of a demo license
            // contacts the server.
            if (res.asdemo == 1) return true;
            // The limit is tstamp plus 30 days in local time. For example, a tstamp 10 days old is
            // still valid, and one 31 days old is expired.
            DateTime Expiration_Test = res.tstamp.AddDays(30);
            return (Expiration_Test.CompareTo(DateTime.Now) < 0);
        }

        #region LokalSpecialVerktyg

        /// <summary>
        /// Hashes data, appends data[9] and data[8], and hashes again. It then keeps the 6 hex
        /// characters at positions 10 to 15 of the 32. It needs data of at least 10 characters.
        /// </summary>
        private string GenRegKey(string data)
        {
            var datastring = new StringBuilder(HashMd5String(data));
            datastring.Append(data[9]);
            datastring.Append(data[8]);
            string res = HashMd5String(datastring.ToString());
            return res.Substring(10, 6);
        }


        /// <summary>
        /// For callers that only want the instance fields filled and do not need the parsed
        /// response.
        /// </summary>
        public void LoadLocalData()
        {
            TValidationResponse deleteme;
            LoadLocalData(out deleteme);
        }

        public void LoadLocalData(out TValidationResponse res)
        {
            res = null;
            // A missing file returns null and leaves every instance field unchanged.
            if (!File.Exists(licensefilename))
                return;

            licenseinformation local_license = null;
            XmlSerializer xmls = new XmlSerializer(typeof(licenseinformation));

            using (TextReader reader = new StreamReader(LicenceFilename))
            {
                // Malformed XML makes Deserialize throw, and that exception reaches the caller.
                local_license = (licenseinformation)xmls.Deserialize(reader);
                reader.Close();
            }

            if (local_license == null) return;

            res = new TValidationResponse();
            res.checksum = local_license.tvalidationresponse.checksum;
            // Both values are parsed with the current culture, matching StoreLocalData, which
            // writes them with ToString. A missing or unparseable value throws.
            res.asdemo = int.Parse(local_license.tvalidationresponse.asdemo);
            res.tstamp = DateTime.Parse(local_license.tvalidationresponse.tstamp);

            res.auth = new TAuth();
            res.auth.ftgname = local_license.tvalidationresponse.Auth.ftgname;
            res.auth.orgnr = local_license.tvalidationresponse.Auth.orgnr;
            // The regkey stored in the file is not read; the serial is always recomputed from
            // orgnr.
            res.auth.serial = GenRegKey(res.auth.orgnr);
            // The identifier comes from the current machine, not from the ucid element in the
            // file.
            res.auth.ucid = LicenceIdentMiner.GetUniqueIdentifier();

            res.app = new TApp();
            res.app.appname = local_license.tvalidationresponse.App.appname;
            res.app.users = local_license.tvalidationresponse.App.users;
            res.app.version = local_license.tvalidationresponse.App.version;

            // With no extras in the file, res.extras stays null, so GetFeature returns empty and
            // HasFeature returns false.
            if (local_license.tvalidationresponse.extras != null)
            {
                res.extras = new TExtraInfo[local_license.tvalidationresponse.extras.Length];

                for (int i = 0; i < local_license.tvalidationresponse.extras.Length; i++)
                {
                    res.extras[i] = new TExtraInfo();
                    res.extras[i].param = local_license.tvalidationresponse.extras[i].Name;
                    res.extras[i].value = local_license.tvalidationresponse.extras[i].value;
                }
            }

            // Registration data is not part of the checksummed response; it goes only into
            // this.regdata.
            var reg_info = new TRegistrationData();
            reg_info.address1 = local_license.tregistrationdata.address1;
            reg_info.address2 = local_license.tregistrationdata.address2;
            reg_info.city = local_license.tregistrationdata.City;
            reg_info.companyname = local_license.tregistrationdata.companyname;
            reg_info.fax = local_license.tregistrationdata.Fax;
            reg_info.orgnr = local_license.tregistrationdata.orgnr;
            reg_info.telephone = local_license.tregistrationdata.telephone;
            reg_info.validationkey = local_license.tregistrationdata.validationkey;
            reg_info.zip = local_license.tregistrationdata.PostalCode;

            // The instance is overwritten before any checksum check. Validate's server fallback
            // then sends these loaded values.
            this.app = res.app;
            this.auth = res.auth;
            this.regdata = reg_info;
            this.extras = res.extras;
        }

        /// <summary>
        /// Copies the response and this instance's Regdata into the XML types and makes sure the
        /// folder exists. It then overwrites the file and widens its ACL. Each stage wraps its own
        /// failure in a separate exception.
        /// </summary>
        public void StoreLocalData(TValidationResponse res)
        {
            licenseinformation licenceinformation = new licenseinformation();
            try
            {
                try
                {
                    tvalidationresponse toValRes = new tvalidationresponse();
                    toValRes.App = new AppInfo();
                    toValRes.App.appname = res.app.appname;
                    toValRes.App.users = res.app.users;
                    toValRes.App.version = res.app.version;
                    toValRes.asdemo = res.asdemo.ToString();
                    toValRes.checksum = res.checksum;
                    // Written with the current culture; LoadLocalData parses it back the same way.
                    toValRes.tstamp = res.tstamp.ToString();

                    // A null or empty extras array leaves the written extras null.
                    if ((res.extras != null) && (res.extras.Length > 0))
                    {
                        toValRes.extras = new param[res.extras.Length];
                        for (int i = 0; i < res.extras.Length; i++)
                        {
                            toValRes.extras[i] = new param();
                            toValRes.extras[i].Name = res.extras[i].param;
                            toValRes.extras[i].value = res.extras[i].value;
                        }
                    }

                    toValRes.Auth = new AuthInfo();
                    toValRes.Auth.ftgname = res.auth.ftgname;
                    toValRes.Auth.orgnr = res.auth.orgnr;
                    // Stored for completeness; LoadLocalData ignores it and regenerates the
                    // serial.
                    toValRes.Auth.regkey = res.auth.serial;
                    toValRes.Auth.UniqueId = LicenceIdentMiner.GetUniqueIdentifier();

                    ////REGDATA
                    var toRegData = new tregistrationdata();
                    // Address and contact fields come from this instance. Company name and orgnr
                    // come from the server response.
                    toRegData.address1 = this.Regdata.address1;
                    toRegData.address2 = this.Regdata.address2;
                    toRegData.City = this.Regdata.city;
                    toRegData.companyname = res.auth.ftgname;
                    toRegData.Fax = this.Regdata.fax;
                    toRegData.orgnr = res.auth.orgnr;
                    toRegData.telephone = this.Regdata.telephone;
                    toRegData.validationkey = this.Regdata.validationkey;
                    toRegData.PostalCode = this.Regdata.zip;

                    // Skriv serialisering till data
                    licenceinformation.tregistrationdata = toRegData;
                    licenceinformation.tvalidationresponse = toValRes;
                }
                catch (Exception allEx)
                {
                    throw new Exception("Ett fel uppstod när XML data samlades in", allEx);
                }

                // Finns mapp?
                try
                {
                    // Creates the license file's folder if it does not exist yet.
                    var fInfo = new FileInfo(this.LicenceFilename);
                    var dInfo = fInfo.Directory;
                    if (!dInfo.Exists)
                        dInfo.Create();
                }
                catch (Exception mapex)
                {
                    throw new Exception("Kunde skapa mapp!", mapex);
                }

                // Skriv serialisering
                try
                {
                    var xmls = new XmlSerializer(typeof(licenseinformation));
                    // StreamWriter replaces any existing file, and the writer is disposed before
                    // the ACL change touches the file.
                    using (TextWriter writer = new StreamWriter(LicenceFilename))
                    {
                        xmls.Serialize(writer, licenceinformation);
                    }
                    ModifyLicenceFileOwnership();
                }
                catch (Exception wrex)
                {
                    throw new Exception("Kunde inte skriva XML data", wrex);
                }
            }
            finally
            {
                licenceinformation = null;
            }
        }

        /// <summary>
        /// Replaces only auth and extras; app and regdata keep their current values.
        /// </summary>
        public void UpdateMeFromLocalData(TValidationResponse localData)
        {
            this.auth = localData.auth;
            this.extras = localData.extras;
        }
        #endregion
        #region ClientService

        /// <summary>
        /// Validerar en licens
        /// uppdaterar lokal licensfil
        /// </summary>
        /// <returns>true, om licensen är ok</returns>

        public bool ValidateSoftware()
        {
            TValidationResponse res = null;

            // Only an empty name is rejected here; a null name goes on to the service.
            if (this.App.appname == string.Empty)
            {
                throw new Exception("Unnamed application");
            }

            try
            {
                // Inside RegisterSoftware the open connection is reused, and no other server is
                // tried if it fails.
                if (licencingService != null) res = licencingService.validateApplication(this.Auth, this.App, this.Extras);
                else
                {
                    var exceptions = new List<string>();
                    var servers = GetLicenseServers();
                    // Same first-success-wins loop as RegisterSoftware, over the same server list.
                    foreach (var url in servers)
                    {
                        try
                        {
                            using (licencingService = new LicensService(url))
                            {
                                res = licencingService.validateApplication(this.Auth, this.App, this.Extras);
                            }
                            // Cleared so that the next call opens a fresh connection.
                            licencingService = null;
                            exceptions.Clear();
                            break;
                        }
                        catch (Exception e)
                        {
                            exceptions.Add(e.Message);
                            if (e.InnerException != null) exceptions.Add(e.InnerException.Message);
                        }
                    }

                    if (exceptions.Any())
                    {
                        throw new System.Exception(string.Join("\r\n", exceptions));
                    }
                }
            }
            catch (Exception err)
            {
                // Every failure, on either path, surfaces as one exception with a Swedish prefix.
                throw new Exception(string.Format("Det gick inte att kontrollera licensen p.g.a. följande fel {0:s}", err.Message));
            }
            // A null response means the license is not valid, and the local file stays as it was.
            if (res == null)
                return false;

            // The accepted response is persisted first, so a later Validate can rely on the file
            // until TimeExpired reports it stale.
            StoreLocalData(res);
            UpdateMeFromLocalData(res);
            return true;
        }
        #endregion

        #region FeatureStuff

        /// <summary>
        /// Matches names case-insensitively by upper-casing both sides, and the first match wins.
        /// An unknown feature, a null array or a null value all give an empty string.
        /// </summary>
        public string GetFeature(string feat)
        {
            string findme = (feat ?? string.Empty).ToUpper();
            // regdata is set in the constructor and by LoadLocalData, so this only fires if it was
            // replaced with null.
            if (regdata == null) throw new Exception("No local data loaded");
            if (extras == null) return string.Empty;
            if (extras.Length == 0) return string.Empty;
            foreach (var res in extras)
            {
                if (res != null)
                    if ((res.param ?? string.Empty).ToUpper() == findme)
                        return res.value ?? string.Empty;
            }
            return string.Empty;
        }

        public bool GetFeatureAsBool(string feat)
        {
            // Only the exact text "1" is true; values such as "true" or " 1" give false.
            return GetFeature(feat) == "1";
        }

        /// <summary>
        /// A missing or blank value gives def. A non-numeric value throws FormatException from
        /// Convert.ToInt64, and a value out of range for long throws OverflowException.
        /// </summary>
        public long GetFeatureAsLong(string feat, long def = 0L)
        {
            var res = GetFeature(feat);
            if (string.IsNullOrWhiteSpace(res)) return def;
            return Convert.ToInt64(res);
        }

        /// <summary>
        /// Returns whether or not a feature is active or not.
        /// </summary>
        /// <param name="featureName"></param>
        /// <returns></returns>
        public bool HasFeature(string featureName)
        {
            // Every exception becomes false, including a null featureName or null Extras.
            try
            {
                if (this.Extras == null)
                {
                    throw new Exception("Licensen har inte initierats ordentligt, Extras är null.");
                }
                foreach (var feature in this.Extras)
                {
                    if (feature != null)
                    {
                        if (!string.IsNullOrEmpty(feature.param))
                        {
                            // A feature AND it matches the featurename, return current value.
                            if (feature.param.ToLower() == featureName.ToLower())
                            {
                                // Compares lower-cased names, and the first matching entry
                                // decides. Only the value "1" counts as active.
                                return (!string.IsNullOrEmpty(feature.value) && feature.value == "1");
                            }
                        }
                    }
                }
                // If we don't find the feature in our license, return false.
                return false;
            }
            catch (Exception e)
            {
                var msg = e.Message;
                return false;
            }
        }
        #endregion
    }
}
