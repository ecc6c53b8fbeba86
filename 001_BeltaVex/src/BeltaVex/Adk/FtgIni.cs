/*
 * Holds string constants shared by callers and builds the full path of the Ftg.ini file inside a
 * company folder. The class has no state, and every member is a constant or a static method.
 */
using System.IO;

namespace BeltaVex.Adk
{
    public class FtgIni
    {
        public const string DS_SERVER = "DBInstance";
        public const string DS_DATABASE = "DBName";
        public const string DS_AUTH = "Auth";
        public const string DS_USER = "DPUser";
        public const string DS_PASSWORD = "DPPassword";
        public const string DS_DISPLAY_NAME = "DisplayName";
        public const string DS_DISPLAY_VERSION = "DisplayVersion";
        public const string DS_DISPLAY_VARIANT = "DisplayVariant";

        public const string FTG_INI_COMPANY_EXCLUSIVE = "Exclusive";

        public const string FTG_INI_BUILD_SERVICE = "Byggtjanst";

        public const string FTG_INI_BUILD_SERVICE_ACTIVE = "Active";
        public const string FTG_INI_CURRENCY_CLIENT = "CurrencyClient";
        public const string FTG_INI_CURRENCY_SUPPL = "CurrencySupplier";
        public const string FTG_INI_FILE_NAME = "Ftg.ini";
        public const string FTG_INI_SECT_COMPANY = "Company";
        public const string FTG_INI_SECT_DATASOURCE = "DataSource";

        /// <summary>
        /// Joins the folder and "Ftg.ini" with Path.Combine, so a folder "Co1" yields "Co1", the
        /// platform separator, then "Ftg.ini". A null folder throws ArgumentNullException.
        /// </summary>
        internal static string GetFtgIniFile(string companyFolder)
        {
            return System.IO.Path.Combine(companyFolder, FTG_INI_FILE_NAME);
        }
    }
}
