using WinSCP;

namespace RenraRa.UserControls.SFTP
{
    /// <summary>
    /// One FTP or SFTP endpoint as SFTPHelper uses it (a profile holds one per download source).
    /// </summary>
    public class FtpConfig
    {
        public Protocol Protocol { get; set; }
        public string Hostname { get; set; }
        /// <summary>0 means the protocol's default port.</summary>
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>FTP only: passive data connections when true, active otherwise.</summary>
        public bool PassiveMode { get; set; }
        /// <summary>SFTP only: the server's host key fingerprint, as WinSCP writes it.</summary>
        public string ServerFingerPrint { get; set; }
        /// <summary>SFTP only: private key file for uploads.</summary>
        public string PrivateKeyPath { get; set; }
        /// <summary>Remote folder to download from and upload to.</summary>
        public string Folder { get; set; }
        /// <summary>A WinSCP file mask, or in list mode (UseList) a regular expression.</summary>
        public string FileMask { get; set; }
        /// <summary>List the folder and fetch file by file instead of one masked transfer.</summary>
        public bool UseList { get; set; }
        /// <summary>Delete each remote file once it has been fetched; null keeps them.</summary>
        public bool? RemoveFiles { get; set; }
        /// <summary>Local folder files are fetched into in list mode.</summary>
        public string LocalDestFolder { get; set; }
    }
}
