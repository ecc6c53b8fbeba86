// Stands in for WinSCP's .NET assembly (WinSCPnet.dll, namespace WinSCP): results of listings and
// transfers and the error raised for a failed remote operation.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace WinSCP
{
    /// <summary>An error reported for a remote operation; InnerException holds the library's cause.</summary>
    public class SessionRemoteException : Exception
    {
        public SessionRemoteException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public sealed class TransferOperationResult
    {
        private readonly List<SessionRemoteException> failures = new List<SessionRemoteException>();

        /// <summary>True when no file of the operation failed (also when nothing matched a mask).</summary>
        public bool IsSuccess => failures.Count == 0;
        public ReadOnlyCollection<SessionRemoteException> Failures => failures.AsReadOnly();

        internal void AddFailure(SessionRemoteException failure) => failures.Add(failure);
    }

    public sealed class RemoteFileInfo
    {
        public string Name { get; internal set; }
        public string FullName { get; internal set; }
        public bool IsDirectory { get; internal set; }
    }

    public sealed class RemoteDirectoryInfo
    {
        /// <summary>Entries of the directory, the parent entry ".." included as WinSCP lists it.</summary>
        public ReadOnlyCollection<RemoteFileInfo> Files { get; internal set; }
    }
}
