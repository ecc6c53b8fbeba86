/*
 * Holds FTP connection settings: user name, password, host, port (21 by default), path ("/" by
 * default) and passive mode. Every property setter except PassiveMode raises PropertyChanged with
 * its own name. The password is kept in both plain and encrypted form. Only the encrypted form is
 * serialized, and setting it on load decrypts it back into the plain one. Clone copies every
 * backing field into a new instance without raising events.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BELNOLIO.Helpers.FTP

{

    public class FtpBaseSettings : ICloneable
    {
        private string username = String.Empty;
        private string passwordplain = String.Empty;
        private string passwordencrypted = String.Empty;
        private string hostname;
        private int port = 21;
        private string path = "/";
        #region Properties
        public string Username
        {
            get
            {
                return this.username;
            }
            set
            {
                this.username = value;
                this.FirePropertyChanged("Username");
            }
        }

        /// <summary>
        /// Excluded from XML so the plain password is not written by XmlSerializer;
        /// PasswordEncrypted carries it instead.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                return this.passwordplain;
            }
            set
            {
                this.passwordplain = value;
                // Setting a password keeps both forms in step; an empty string clears the
                // encrypted form rather than encrypting it.
                if (String.Empty != value)
                {
                    this.passwordencrypted = CalraNor.Utils.Encryption.EncryptString(value);
                }
                else
                {
                    this.passwordencrypted = String.Empty;
                }
                this.FirePropertyChanged("Password");
            }
        }

        /// <summary>
        /// This is the form XmlSerializer writes and reads, so deserializing restores Password
        /// through this setter.
        /// </summary>
        public string PasswordEncrypted
        {
            get
            {
                return this.passwordencrypted;
            }
            set
            {
                this.passwordencrypted = value;
                // The plain form starts as the raw value; if decryption throws, the exception is
                // swallowed and Password keeps that raw value.
                this.passwordplain = value;
                try
                {
                    if (value != String.Empty)
                    

                        this.passwordplain = CalraNor.Utils.Encryption.DecryptString(value);
                    
                }
                catch
                {
                    // dont care at restore.
                }
                this.FirePropertyChanged("PasswordEncrypted");
            }
        }
        public string Hostname
        {
            get
            {
                return this.hostname;
            }
            set
            {
                this.hostname = value;
                this.FirePropertyChanged("Hostname");
            }
        }

        public int Port
        {
            get
            {
                return this.port;
            }
            set
            {
                this.port = value;
                this.FirePropertyChanged("Port");
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
                this.FirePropertyChanged("Path");
            }
        }

        public bool PassiveMode { get; set; }
        #endregion

        #region implementation ICloneable interface
        public virtual object Clone()
        {
            FtpBaseSettings result = new FtpBaseSettings();
            this.CloneCopyData(result);
            return result;
        }
        /// <summary>
        /// Writes fields directly instead of going through the setters, so the copy raises no
        /// PropertyChanged, does not re-encrypt, and gets no event subscribers; it is protected so
        /// derived Clone overrides can reuse it.
        /// </summary>
        protected void CloneCopyData(FtpBaseSettings result)
        {
            result.hostname = this.hostname;
            result.PassiveMode = this.PassiveMode;
            result.passwordencrypted = this.passwordencrypted;
            result.passwordplain = this.passwordplain;
            result.path = this.path;
            result.port = this.port;
            result.username = this.username;
        }
        #endregion
        #region Event Handling
        public event PropertyChangedEventHandler PropertyChanged;
        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
