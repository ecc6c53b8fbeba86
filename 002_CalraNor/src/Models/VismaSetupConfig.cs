/*
 * Reads a setup XML document into a plain object holding folder paths, the integration login, and
 * the SQL mode and login. CreateFrom looks up fixed element paths under the root "setup" element.
 * Every property starts as null and is set only when its element exists and holds non-empty text,
 * so a caller can treat null as missing or empty. Values are kept as raw strings, including the
 * passwords and the SQL mode, which is not converted to a number or enum.
 */
using System.Xml.Linq;

namespace CalraNor.Models
{
    public class VismaSetupConfig
    {
        public string CompanyPath { get; set; }
        public string VismaAdminInstallDir { get; set; }
        public string VismaAdminCommonFilesDir { get; set; }
        public string CompanyUsername { get; set; }
        public string CompanyPassword { get; set; }
        public string CompanySQLAuthMode { get; set; }
        public string CompanySQLUsername { get; set; }
        public string CompanySQLPassword { get; set; }
        public static VismaSetupConfig CreateFrom(XDocument setupDocument)
        {
            // The document needs a root "setup" element with "Integration" and "AdminSQL"
            // children; otherwise the chained Element calls run on null and throw
            // NullReferenceException, while a missing leaf element only yields null.
            XElement xCompanyPath = setupDocument.Element("setup").Element("VISMA_COMPANY_PATH");
            XElement xVismaAdminInstallDir = setupDocument.Element("setup").Element("VISMA_INSTALLATION_PATH");
            XElement xVismaAdminCommonFilesDir = setupDocument.Element("setup").Element("VISMA_COMMONFILES_PATH");
            XElement xCompanyUsername = setupDocument.Element("setup").Element("Integration").Element("Username");
            XElement xCompanyPassword = setupDocument.Element("setup").Element("Integration").Element("Password");
            XElement xCompanySQLAuthMode = setupDocument.Element("setup").Element("AdminSQL").Element("SQLMode");
            XElement xCompanySQLUsername = setupDocument.Element("setup").Element("AdminSQL").Element("Username");
            XElement xCompanySQLPassword = setupDocument.Element("setup").Element("AdminSQL").Element("Password");


            VismaSetupConfig cfg = new VismaSetupConfig() { VismaAdminCommonFilesDir = null, CompanyPath = null, VismaAdminInstallDir = null, CompanyUsername = null, CompanyPassword = null, CompanySQLAuthMode = null, CompanySQLUsername = null, CompanySQLPassword = null };
            // Only the company path is trimmed: " C:\Data " becomes "C:\Data", and text made only
            // of spaces becomes an empty string rather than null, since IsNullOrEmpty lets
            // whitespace through.
            if (xCompanyPath != null && !string.IsNullOrEmpty(xCompanyPath.Value))
            {
                cfg.CompanyPath = xCompanyPath.Value.Trim();
            }
            if (xVismaAdminInstallDir != null && !string.IsNullOrEmpty(xVismaAdminInstallDir.Value))
            {
                cfg.VismaAdminInstallDir = xVismaAdminInstallDir.Value;
            }
            if (xVismaAdminCommonFilesDir != null && !string.IsNullOrEmpty(xVismaAdminCommonFilesDir.Value))
            {
                cfg.VismaAdminCommonFilesDir = xVismaAdminCommonFilesDir.Value;
            }
            if (xCompanyUsername != null && !string.IsNullOrEmpty(xCompanyUsername.Value))
            {
                cfg.CompanyUsername = xCompanyUsername.Value;
            }
            if (xCompanyPassword != null && !string.IsNullOrEmpty(xCompanyPassword.Value))
            {
                cfg.CompanyPassword = xCompanyPassword.Value;
            }
            if (xCompanySQLAuthMode != null && !string.IsNullOrEmpty(xCompanySQLAuthMode.Value))
            {
                // The mode stays the element's text as written; mapping it to a numeric mode is
                // left to the caller.
                cfg.CompanySQLAuthMode = xCompanySQLAuthMode.Value;
            }
            if (xCompanySQLUsername != null && !string.IsNullOrEmpty(xCompanySQLUsername.Value))
            {
                cfg.CompanySQLUsername = xCompanySQLUsername.Value;
            }
            if (xCompanySQLPassword != null && !string.IsNullOrEmpty(xCompanySQLPassword.Value))
            {
                cfg.CompanySQLPassword = xCompanySQLPassword.Value;
            }

            return cfg;
        }
    }
}
