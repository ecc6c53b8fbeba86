// Stands in for WinSCP's .NET assembly (WinSCPnet.dll + winscp.exe, namespace WinSCP): a session to
// one server. WinSCP drives its own winscp.exe; this replacement hands the work to SSH.NET for SFTP
// (the server's host key is checked against SessionOptions.SshHostKeyFingerprint) and to FluentFTP
// for FTP (passive or active data connections).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace WinSCP
{
    public sealed class Session : IDisposable
    {
        private IRemoteFileSystem remote;

        /// <summary>
        /// Connects and logs in. SFTP without a host key fingerprint is refused, as WinSCP does.
        /// Failures to connect, to verify the host key or to log in raise SessionRemoteException.
        /// </summary>
        public void Open(SessionOptions sessionOptions)
        {
            if (sessionOptions == null)
                throw new ArgumentNullException(nameof(sessionOptions));
            if (remote != null)
                throw new InvalidOperationException("Session is already opened");
            if (sessionOptions.Protocol == Protocol.Sftp && string.IsNullOrWhiteSpace(sessionOptions.SshHostKeyFingerprint))
                throw new ArgumentException("SessionOptions.SshHostKeyFingerprint has to be set");

            remote = sessionOptions.Protocol == Protocol.Ftp
                ? (IRemoteFileSystem)new FtpFileSystem(sessionOptions)
                : new SftpFileSystem(sessionOptions);
        }

        public RemoteDirectoryInfo ListDirectory(string path)
        {
            var files = Remote.List(path);
            return new RemoteDirectoryInfo { Files = files.AsReadOnly() };
        }

        /// <summary>
        /// Downloads remotePath (a file, a directory with its contents, or a file mask with * and ?
        /// in its last part) to localPath: a local path ending in a slash or backslash, or an existing
        /// folder, receives the files under their remote names; otherwise it is the target file name.
        /// With remove, each source is deleted once it has been downloaded.
        /// </summary>
        public TransferOperationResult GetFiles(string remotePath, string localPath, bool remove = false, TransferOptions options = null)
        {
            var fs = Remote;
            var result = new TransferOperationResult();
            SplitRemote(remotePath, out string remoteDir, out string mask);
            SplitLocal(localPath, out string localDir, out string localName);

            List<RemoteFileInfo> sources;
            if (IsMask(mask))
            {
                var regex = MaskToRegex(mask);
                sources = fs.List(remoteDir).Where(f => f.Name != ".." && regex.IsMatch(f.Name)).ToList();
            }
            else
            {
                RemoteFileInfo single = null;
                try
                {
                    single = fs.Stat(remotePath);
                }
                catch (Exception ex)
                {
                    result.AddFailure(new SessionRemoteException($"File or folder '{remotePath}' does not exist.", ex));
                    return result;
                }
                if (single == null)
                {
                    result.AddFailure(new SessionRemoteException($"File or folder '{remotePath}' does not exist."));
                    return result;
                }
                sources = new List<RemoteFileInfo> { single };
            }

            foreach (var source in sources)
            {
                string target = Path.Combine(localDir, localName ?? source.Name);
                Download(fs, source, target, remove, result);
            }
            return result;
        }

        /// <summary>
        /// Uploads the local file (or the files a mask in its name matches) to remotePath: a remote
        /// path ending in a slash receives them under their local names; otherwise it is the target
        /// file name. With remove, each local file is deleted once it has been uploaded.
        /// </summary>
        public TransferOperationResult PutFiles(string localPath, string remotePath, bool remove = false, TransferOptions options = null)
        {
            var fs = Remote;
            var result = new TransferOperationResult();
            string localDir = Path.GetDirectoryName(localPath);
            string localMask = Path.GetFileName(localPath);
            string[] sources = IsMask(localMask)
                ? Directory.GetFiles(string.IsNullOrEmpty(localDir) ? "." : localDir).Where(f => MaskToRegex(localMask).IsMatch(Path.GetFileName(f))).ToArray()
                : new[] { localPath };

            SplitRemote(remotePath, out string remoteDir, out string remoteName);
            foreach (var source in sources)
            {
                string name = string.IsNullOrEmpty(remoteName) || IsMask(remoteName) ? Path.GetFileName(source) : remoteName;
                string target = CombineRemote(remoteDir, name);
                try
                {
                    using (var stream = File.OpenRead(source))
                    {
                        fs.Upload(stream, target);
                    }
                    if (remove)
                        File.Delete(source);
                }
                catch (Exception ex)
                {
                    result.AddFailure(new SessionRemoteException($"Cannot upload '{source}' to '{target}'.", ex));
                }
            }
            return result;
        }

        public void Dispose()
        {
            remote?.Dispose();
            remote = null;
        }

        private IRemoteFileSystem Remote
        {
            get
            {
                if (remote == null)
                    throw new InvalidOperationException("Session is not opened");
                return remote;
            }
        }

        private static void Download(IRemoteFileSystem fs, RemoteFileInfo source, string target, bool remove, TransferOperationResult result)
        {
            try
            {
                if (source.IsDirectory)
                {
                    Directory.CreateDirectory(target);
                    foreach (var child in fs.List(source.FullName).Where(f => f.Name != ".."))
                    {
                        Download(fs, child, Path.Combine(target, child.Name), remove, result);
                    }
                    if (remove && result.IsSuccess)
                        fs.DeleteDirectory(source.FullName);
                    return;
                }
                using (var stream = File.Create(target))
                {
                    fs.Download(source.FullName, stream);
                }
                if (remove)
                    fs.DeleteFile(source.FullName);
            }
            catch (Exception ex)
            {
                result.AddFailure(new SessionRemoteException($"Cannot download '{source.FullName}' to '{target}'.", ex));
            }
        }

        /// <summary>"/in/*.xml" gives "/in" and "*.xml"; "/a.xml" gives "/" and "a.xml"; "a.xml" gives "" and "a.xml".</summary>
        private static void SplitRemote(string path, out string dir, out string name)
        {
            int slash = path.LastIndexOf('/');
            dir = slash < 0 ? string.Empty : (slash == 0 ? "/" : path.Substring(0, slash));
            name = path.Substring(slash + 1);
        }

        private static string CombineRemote(string dir, string name)
        {
            if (string.IsNullOrEmpty(dir))
                return name;
            return dir.EndsWith("/") ? dir + name : dir + "/" + name;
        }

        /// <summary>A local target ending in a separator, or an existing folder, keeps remote names (localName null).</summary>
        private static void SplitLocal(string path, out string dir, out string name)
        {
            if (path.EndsWith("\\") || path.EndsWith("/"))
            {
                dir = path.TrimEnd('\\', '/');
                name = null;
            }
            else if (Directory.Exists(path))
            {
                dir = path;
                name = null;
            }
            else
            {
                dir = Path.GetDirectoryName(path);
                name = Path.GetFileName(path);
                if (IsMask(name))
                    name = null;
            }
        }

        private static bool IsMask(string name) => name.IndexOfAny(new[] { '*', '?' }) >= 0;

        /// <summary>WinSCP file masks: * any run, ? one character, case-insensitive; "*.*" is every file.</summary>
        private static Regex MaskToRegex(string mask)
        {
            if (mask == "*.*")
                mask = "*";
            string pattern = "^" + Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return new Regex(pattern, RegexOptions.IgnoreCase);
        }
    }
}
