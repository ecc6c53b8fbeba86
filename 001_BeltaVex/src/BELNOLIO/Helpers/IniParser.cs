using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BELNOLIO.Helpers
{
    /// <summary>
    /// Reads an ini file ([Section] and key=value lines) such as the company's Ftg.ini.
    /// </summary>
    public class IniParser
    {
        private readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public IniParser(string iniPath) : this(iniPath, Encoding.Default)
        {
        }

        public IniParser(string iniPath, Encoding encoding)
        {
            string section = string.Empty;
            foreach (var rawLine in File.ReadAllLines(iniPath, encoding))
            {
                var line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    settings[section + "\n" + line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
                }
            }
        }

        /// <summary>
        /// Returns the value of key in section, or null when either is missing.
        /// </summary>
        public string GetSetting(string sectionName, string settingName)
        {
            string value;
            return settings.TryGetValue(sectionName + "\n" + settingName, out value) ? value : null;
        }
    }
}
