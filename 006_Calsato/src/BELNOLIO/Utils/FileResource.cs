using System;
using System.IO;

namespace BELNOLIO.Utils
{
    /// <summary>
    /// A temporary file for the length of a using block: Filename is created empty in the temp
    /// folder and the file, if still there, is deleted on Dispose.
    /// </summary>
    public class FileResource : IDisposable
    {
        public FileResource()
        {
            Filename = Path.GetTempFileName();
        }

        public string Filename { get; private set; }

        public void Dispose()
        {
            if (File.Exists(Filename))
                File.Delete(Filename);
        }
    }
}
