/*
 * Extracts a setup package into WorkFolder with an external unpacker tool, lists the extracted
 * files, and keeps an XML instruction file in WorkFolder's "{tmp}" subfolder. WorkFolder must be
 * set before any method that uses it, and Unpacker before UnPack. LoadInstructions reads the first
 * stored UpdateInstructionModel, or builds and saves a default when the file is absent. UnPack
 * runs the tool hidden and waits up to WaitTime milliseconds, after which GetFiles and GetPFFiles
 * return every file under a named subfolder as a path relative to it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace Belnolio.BackOffice.Client.Updater.Helpers
{
    public class UnpackerHelper
    {
        /// <summary>
        /// Keys for GetNameFor, which maps each one to a fixed file name.
        /// </summary>
        private enum InternalFiles
        {
            Instructions,
            UnPacker
        }

        private const string InstructionsFilename = "Instructions.xml";

        private const string UnPackerFileName = "InnoUnp.exe";

        public UnpackerHelper()
        {
            // Default timeout for UnPack: 60000 ms, one minute.
            this.WaitTime = 60000;
        }

        public string WorkFolder { get; set; }

        public string Unpacker { get; set; }

        public int WaitTime { get; set; }

        public UpdateInstructionModel Instructions { get; set; }

        private string GetCommandString(string workfolder, string setupfile)
        {
            // With workfolder C:\w and setupfile C:\d\s.exe this yields  -x -y -d"C:\w"
            // "C:\d\s.exe"; the quotes keep paths with spaces intact, and the :s specifier has no
            // effect on string arguments.
            return string.Format(" -x -y -d\"{0:s}\" \"{1:s}\"", workfolder, setupfile);
        }

        private static string GetNameFor(InternalFiles file)
        {
            switch (file)
            {
                case InternalFiles.Instructions:
                    return InstructionsFilename;
                case InternalFiles.UnPacker:
                    return UnPackerFileName;
                default:
                    throw
                        new NotImplementedException("GetNameFor: " + file);
            }
        }

        private void SaveInstructions()
        {
            var filename = GetNameFor(InternalFiles.Instructions);
            // The target is WorkFolder\{tmp}\Instructions.xml, and the folder is created first so
            // writing into a fresh work folder does not fail.
            var fn = Path.Combine(Path.Combine(this.WorkFolder, "{tmp}"), filename);
            Directory.CreateDirectory(Path.GetDirectoryName(fn));
            var x = new XmlSerializer(typeof(UpdateInstructionModel[]));
            TextWriter wr = new StreamWriter(fn);
            try
            {
                // The model is wrapped in a one-element array so the file matches the array type
                // that LoadInstructions deserializes.
                x.Serialize(wr, new[] { this.Instructions });
            }
            finally
            {
                // ReSharper disable once PossibleNullReferenceException
                wr.Close();
            }
        }


        public void LoadInstructions()
        {
            // Reset first, so a read that throws never leaves a previous model in place.
            this.Instructions = null;
            try
            {
                var filename = GetNameFor(InternalFiles.Instructions);
                var fn = Path.Combine(this.WorkFolder, "{tmp}");
                fn = Path.Combine(fn, filename);
                if (!File.Exists(fn))
                {
                    this.Instructions = new UpdateInstructionModel();
                    // ReSharper disable StringLiteralTypo
                    this.Instructions.NeverOverwrites.Add(@"{app}\texter.cds");
                    this.Instructions.NeverOverwrites.Add(@"{app}\texter.cds");
                    // ReSharper restore StringLiteralTypo
                    SaveInstructions();
                    return;
                }
                var x = new XmlSerializer(typeof(UpdateInstructionModel[]));
                TextReader rd = new StreamReader(fn);
                try
                {
                    var result = (UpdateInstructionModel[])x.Deserialize(rd);
                    // A null or empty array leaves Instructions null, and any elements after the
                    // first are ignored.
                    if (result?.Length > 0)
                    {
                        this.Instructions = result[0];
                    }
                }
                finally
                {
                    // ReSharper disable once PossibleNullReferenceException
                    rd.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void UnPack(string filename)
        {
            try
            {
                var cmd = GetCommandString(WorkFolder, filename);
                using (Process process = new Process())
                {
                    // UseShellExecute with a hidden window runs the tool without a visible
                    // console.
                    process.StartInfo = new ProcessStartInfo(this.Unpacker);
                    process.StartInfo.Arguments = cmd;
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.Start();
                    // WaitForExit returns false once WaitTime elapses; the tool is then left
                    // running and an exception is thrown.
                    if (!process.WaitForExit(this.WaitTime))
                    {
                        throw new Exception("Utility did not exit within the wait time");
                    }

                    // Any nonzero exit code, for example 2, fails with that code in the message.
                    if (process.ExitCode != 0)
                    {
                        throw
                            new Exception(string.Format("Incorrect exitcode from utility {0:d}",
                                process.ExitCode));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns an array of filenames from the (app) or (win) directory of
        /// the extracted setup-application code.
        /// </summary>
        /// <param name="folder">Source folder for search</param>
        /// <returns>An array of relative pathnames</returns>
        public string[] GetFiles(string folder)
        {
            // For "{app}" the paths are returned as found; for any other folder, every occurrence
            // of the fixed prefix segment is removed, so files under it appear at the top level.
            if (folder == "{app}")
            {
                return GetPFFiles(folder);
            }

            var result = GetPFFiles(folder);
            for (var i = 0; i < result.Length; i++)
            {
                result[i] = result[i].Replace(@"DraraLix\OnlineOrder\", "");
            }
            return result;
        }

        public string[] GetPFFiles(string folder)
        {
            var dir = Path.Combine(WorkFolder, folder);
            if (!Directory.Exists(dir))
            {
                return new string[0];
            }
            var root = Path.Combine(WorkFolder, folder);
            var filenames = Directory.GetFiles(dir, "*.*", SearchOption.AllDirectories);
            for (var i = 0; i < filenames.Length; i++)
            {
                // Each absolute name becomes relative to root, so root W\{app} and file
                // W\{app}\sub\a.dll give sub\a.dll.
                filenames[i] = ToRelativePath(root, filenames[i]);
            }

            return filenames;
        }

        public static string ToRelativePath(string basePath, string path)
        {
            // An empty path yields null, an empty base returns the path unchanged, and a relative
            // path is also returned as given.
            if (string.IsNullOrEmpty(path)) return null;
            if (string.IsNullOrEmpty(basePath)) return path;

            var uri = new Uri(path, UriKind.RelativeOrAbsolute);
            if (uri.IsAbsoluteUri)
            {
                // The added slash makes basePath count as a directory for MakeRelativeUri, which
                // would otherwise drop its last segment. Unescaping reverses the URI encoding of
                // characters such as braces and spaces, and the forward slashes become the
                // platform separator.
                var baseUri = new Uri(basePath + "/", UriKind.Absolute);
                return Uri.UnescapeDataString(baseUri.MakeRelativeUri(uri).ToString())
                    .Replace('/', Path.DirectorySeparatorChar);
            }
            return path;
        }
    }
}
