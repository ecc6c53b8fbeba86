/*
 * Holds shared settings that an application saves as XML: folder paths, company and SQL login
 * names, passwords, the SQL authentication mode and the last update check. Each password has a
 * plain property marked XmlIgnore and an encrypted twin that is serialized. Setting either one
 * fills the other through Utils.Encryption, so deserializing the encrypted value also restores the
 * plain text. The SQL mode is stored as an int for serialization and also exposed as an
 * IntegrationSqlAuthModes value. Most setters raise PropertyChanged with their own property name
 * for bound views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using BELNOLIO.Adk;
using CalraNor.Utils;

namespace CalraNor.Models
{
    public class CommonSettings : ICommonSettings, INotifyPropertyChanged
    {
        /// <summary>
        /// Mode values and labels for a selection list; it is left out of XML serialization and
        /// stays empty until a caller fills it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IList<KeyValuePair<int, string>> CompanySQLAuthModes { get; set; } = new List<KeyValuePair<int, string>>();

        public CommonSettings()
        {
            companypath = string.Empty;
            commonfiles = string.Empty;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        string programpath = string.Empty;
        public string ProgramPath
        {
            get { return programpath; }
            set
            {
                programpath = value;
                this.FirePropertyChanged("ProgramPath");
            }
        }
        string companypath = string.Empty;
        public string CompanyPath
        {
            get { return companypath; }
            set
            {
                companypath = value;
                this.FirePropertyChanged("CompanyPath");
            }
        }
        string commonfiles = string.Empty;
        public string CommonFiles
        {
            get { return commonfiles; }
            set
            {
                commonfiles = value;
                this.FirePropertyChanged("CommonFiles");
            }
        }
        string username = String.Empty;
        public string CompanyUsername
        {
            get { return username; }
            set
            {
                this.username = value;
                this.FirePropertyChanged("CompanyUsername");
            }
        }

        private string passwordplain;
        [XmlIgnore]
        public string CompanyPassword
        {
            get { return passwordplain; }
            set
            {
                // A null, empty or whitespace value clears the encrypted copy instead of
                // encrypting it; the event names only CompanyPassword, not its encrypted twin.
                passwordplain = value;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    passwordencrypted = Utils.Encryption.EncryptString(value);
                }
                else {
                    passwordencrypted = String.Empty;
                }
                this.FirePropertyChanged("CompanyPassword");
            }
        }
        private string passwordencrypted;
        public string CompanyPasswordEncrypted
        {
            get
            {
                return passwordencrypted;
            }
            set
            {
                passwordencrypted = value;
                // The plain field takes the raw value first, so if decryption throws, the plain
                // password is left holding the encrypted text.
                passwordplain = value;
                try
                {
                    if (value != string.Empty)
                    {
                        passwordplain = Encryption.DecryptString(value);
                    }
                }
                catch { }
                this.FirePropertyChanged("CompanyPasswordEncrypted");
            }
        }

        string sqlusername = string.Empty;
        public string CompanySQLUsername
        {
            get { return sqlusername; }
            set
            {
                this.sqlusername = value;
                this.FirePropertyChanged("CompanySQLUsername");
            }
        }

        private string sqlpasswordplain;
        [XmlIgnore]
        public string CompanySQLPassword
        {
            get
            {
                return sqlpasswordplain;
            }
            set
            {
                sqlpasswordplain = value;
                // Only the exact empty string skips encryption here, so a whitespace or null value
                // is passed to EncryptString.
                if (string.Empty != value)
                {
                    sqlpasswordencrypted = Utils.Encryption.EncryptString(value);
                }
                else {
                    sqlpasswordencrypted = string.Empty;
                }
                this.FirePropertyChanged("CompanySQLPassword");
            }
        }
        private string sqlpasswordencrypted;
        public string CompanySQLPasswordEncrypted
        {
            get
            {
                return sqlpasswordencrypted;
            }
            set
            {
                sqlpasswordencrypted = value;
                // As with the company password, a failed decryption leaves the encrypted text in
                // the plain field.
                sqlpasswordplain = value;
                try
                {
                    if (value != string.Empty)
                    {
                        sqlpasswordplain = CalraNor.Utils.Encryption.DecryptString(value);
                    }
                }
                catch { }

                this.FirePropertyChanged("CompanySQLPasswordEncrypted");
            }
        }
        /// <summary>
        /// Defaults to 0; any int is accepted, including one with no named IntegrationSqlAuthModes
        /// member.
        /// </summary>
        int sqlauthmode = 0;
        public int CompanySQLAuthModeAsInt
        {
            get
            {
                return sqlauthmode;
            }
            // Setting the mode through this serialized form raises no PropertyChanged, while
            // CompanySQLAuthMode does.
            set
            {
                sqlauthmode = value;
            }
        }

        [XmlIgnore]
        public IntegrationSqlAuthModes CompanySQLAuthMode
        {
            get
            {
                // Casts the stored int straight to the enum, without checking that the value is
                // defined.
                return (IntegrationSqlAuthModes)sqlauthmode;
            }
            set
            {
                sqlauthmode = (int)value;

                this.FirePropertyChanged("CompanySQLAuthMode");
            }
        }
        /// <summary>
        /// An auto-property that raises no change event.
        /// </summary>
        public DateTime LastWebUpdateCheck { get; set; }

        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
