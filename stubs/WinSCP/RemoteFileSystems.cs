// Stands in for the transfer engine of WinSCP (winscp.exe): the SFTP side runs on SSH.NET, the FTP
// side on FluentFTP. Session uses these through one small interface.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using FluentFTP;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace WinSCP
{
    internal interface IRemoteFileSystem : IDisposable
    {
        List<RemoteFileInfo> List(string directory);
        /// <summary>The entry at path, or null when there is none.</summary>
        RemoteFileInfo Stat(string path);
        void Download(string remotePath, Stream target);
        void Upload(Stream source, string remotePath);
        void DeleteFile(string remotePath);
        void DeleteDirectory(string remotePath);
    }

    internal sealed class SftpFileSystem : IRemoteFileSystem
    {
        private readonly SftpClient client;

        public SftpFileSystem(SessionOptions options)
        {
            var methods = new List<AuthenticationMethod>();
            if (!string.IsNullOrEmpty(options.SshPrivateKeyPath))
                methods.Add(new PrivateKeyAuthenticationMethod(options.UserName, new PrivateKeyFile(options.SshPrivateKeyPath)));
            if (options.Password != null)
            {
                methods.Add(new PasswordAuthenticationMethod(options.UserName, options.Password));
                var keyboard = new KeyboardInteractiveAuthenticationMethod(options.UserName);
                keyboard.AuthenticationPrompt += (s, e) =>
                {
                    foreach (var prompt in e.Prompts)
                        prompt.Response = options.Password;
                };
                methods.Add(keyboard);
            }
            if (methods.Count == 0)
                methods.Add(new NoneAuthenticationMethod(options.UserName));

            int port = options.PortNumber == 0 ? 22 : options.PortNumber;
            var info = new ConnectionInfo(options.HostName, port, options.UserName, methods.ToArray());
            client = new SftpClient(info);

            string seen = null;
            client.HostKeyReceived += (s, e) =>
            {
                seen = $"{e.HostKeyName} {e.KeyLength} {Sha256(e.HostKey)}";
                e.CanTrust = FingerprintMatches(options.SshHostKeyFingerprint, e.HostKey);
            };
            try
            {
                client.Connect();
            }
            catch (Exception ex)
            {
                client.Dispose();
                if (seen != null && !FingerprintMatches(options.SshHostKeyFingerprint, null, seen))
                    throw new SessionRemoteException($"Host key fingerprint is {seen}, it does not match the configured key \"{options.SshHostKeyFingerprint}\".", ex);
                if (ex is SshAuthenticationException)
                    throw new SessionRemoteException("Authentication failed.", ex);
                throw new SessionRemoteException($"Connection to {options.HostName}:{port} failed: {ex.Message}", ex);
            }
        }

        public List<RemoteFileInfo> List(string directory)
        {
            return client.ListDirectory(string.IsNullOrEmpty(directory) ? "." : directory)
                .Where(f => f.Name != ".")
                .Select(f => new RemoteFileInfo { Name = f.Name, FullName = f.FullName, IsDirectory = f.IsDirectory })
                .ToList();
        }

        public RemoteFileInfo Stat(string path)
        {
            if (!client.Exists(path))
                return null;
            var file = client.Get(path);
            return new RemoteFileInfo { Name = file.Name, FullName = file.FullName, IsDirectory = file.IsDirectory };
        }

        public void Download(string remotePath, Stream target) => client.DownloadFile(remotePath, target);
        public void Upload(Stream source, string remotePath) => client.UploadFile(source, remotePath, true);
        public void DeleteFile(string remotePath) => client.DeleteFile(remotePath);
        public void DeleteDirectory(string remotePath) => client.DeleteDirectory(remotePath);

        public void Dispose()
        {
            if (client.IsConnected)
                client.Disconnect();
            client.Dispose();
        }

        private static string Sha256(byte[] key)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(key)).TrimEnd('=');
        }

        private static string Md5(byte[] key)
        {
            using (var md5 = MD5.Create())
                return string.Join(":", md5.ComputeHash(key).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// Each ';'-separated alternative is compared by its last word: base64 SHA-256 (padding
        /// ignored) or colon-separated hex MD5 (case ignored). seenFingerprint compares a formatted
        /// fingerprint instead of the key bytes.
        /// </summary>
        private static bool FingerprintMatches(string configured, byte[] hostKey, string seenFingerprint = null)
        {
            string sha256 = hostKey != null ? Sha256(hostKey) : seenFingerprint.Split(' ').Last();
            string md5 = hostKey != null ? Md5(hostKey) : null;
            foreach (var alternative in configured.Split(';'))
            {
                string word = alternative.Trim().Split(' ').Last();
                if (word.TrimEnd('=') == sha256)
                    return true;
                if (md5 != null && string.Equals(word, md5, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }

    internal sealed class FtpFileSystem : IRemoteFileSystem
    {
        private readonly FtpClient client;

        public FtpFileSystem(SessionOptions options)
        {
            int port = options.PortNumber == 0 ? 21 : options.PortNumber;
            client = new FtpClient(options.HostName, options.UserName, options.Password, port);
            client.Config.DataConnectionType = options.FtpMode == FtpMode.Active ? FtpDataConnectionType.PORT : FtpDataConnectionType.PASV;
            try
            {
                client.Connect();
            }
            catch (Exception ex)
            {
                client.Dispose();
                throw new SessionRemoteException($"Connection to {options.HostName}:{port} failed: {ex.Message}", ex);
            }
        }

        public List<RemoteFileInfo> List(string directory)
        {
            var path = string.IsNullOrEmpty(directory) ? client.GetWorkingDirectory() : directory;
            if (!client.DirectoryExists(path))
                throw new SessionRemoteException($"Folder '{path}' does not exist.");
            var list = new List<RemoteFileInfo> { new RemoteFileInfo { Name = "..", FullName = "..", IsDirectory = true } };
            list.AddRange(client.GetListing(path)
                .Select(f => new RemoteFileInfo { Name = f.Name, FullName = f.FullName, IsDirectory = f.Type == FtpObjectType.Directory }));
            return list;
        }

        public RemoteFileInfo Stat(string path)
        {
            bool isDirectory = client.DirectoryExists(path);
            if (!isDirectory && !client.FileExists(path))
                return null;
            // As in the SFTP listing, only the name, full path and directory flag are filled in,
            // unlike WinSCP, whose RemoteFileInfo also reports the size, time and permissions of
            // the entry.
            return new RemoteFileInfo { Name = path.Substring(path.LastIndexOf('/') + 1), FullName = path, IsDirectory = isDirectory };
        }

        public void Download(string remotePath, Stream target)
        {
            if (!client.DownloadStream(target, remotePath))
                throw new IOException($"Download of {remotePath} failed");
        }

        public void Upload(Stream source, string remotePath)
        {
            if (client.UploadStream(source, remotePath, FtpRemoteExists.Overwrite) != FtpStatus.Success)
                throw new IOException($"Upload of {remotePath} failed");
        }

        public void DeleteFile(string remotePath) => client.DeleteFile(remotePath);
        public void DeleteDirectory(string remotePath) => client.DeleteDirectory(remotePath);

        public void Dispose()
        {
            if (client.IsConnected)
                client.Disconnect();
            client.Dispose();
        }
    }
}
