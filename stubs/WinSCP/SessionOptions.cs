// Stands in for WinSCP's .NET assembly (WinSCPnet.dll, namespace WinSCP): the connection settings
// of a session, with only the members the program sets.
namespace WinSCP
{
    /// <summary>Protocol of a session; the numbers are WinSCP's.</summary>
    public enum Protocol
    {
        Sftp = 0,
        Ftp = 2
    }

    /// <summary>FTP data connection mode; the numbers are WinSCP's.</summary>
    public enum FtpMode
    {
        Passive = 0,
        Active = 1
    }

    public sealed class SessionOptions
    {
        public Protocol Protocol { get; set; }
        public string HostName { get; set; }
        /// <summary>0 means the protocol's default port (22 for SFTP, 21 for FTP).</summary>
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public FtpMode FtpMode { get; set; }
        /// <summary>
        /// Fingerprint(s) of the server's host key as WinSCP writes them, e.g.
        /// "ssh-ed25519 255 base64-of-SHA-256" or "ssh-rsa 2048 xx:xx:..:xx" (MD5); several are
        /// separated by semicolons. Required for SFTP.
        /// </summary>
        public string SshHostKeyFingerprint { get; set; }
        /// <summary>Private key file for public-key authentication (OpenSSH/PEM format here).</summary>
        public string SshPrivateKeyPath { get; set; }
    }

    /// <summary>Options of a transfer; the program uses the defaults only.</summary>
    public sealed class TransferOptions
    {
    }
}
