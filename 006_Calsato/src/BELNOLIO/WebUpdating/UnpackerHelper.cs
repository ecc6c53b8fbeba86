/*
 * Drives an external unpacker over a setup file and keeps an update-instructions file in a "{tmp}"
 * subfolder of WorkFolder. LoadInstructions reads the first element of a serialized
 * UpdateInstructionModel array from that file. When the file is missing, it creates a default that
 * marks texter.cds under {app} as never overwritten and writes it out through SaveInstructions.
 * UnPack runs the program in Unpacker and fails on a timeout or a non-zero exit code. GetFiles and
 * GetPFFiles list the files under a folder such as {app} as paths relative to that folder.
 * WorkFolder must be set before any of these calls.
 */
using System;
using System.Linq;
using System.IO;
using BELNOLIO.Logging;
using System.Xml.Serialization;
using System.Diagnostics;

using BELNOLIO.WebUpdating.Models;

namespace BELNOLIO.WebUpdating
{
    public class UnpackerHelper
	{
        const string InstructionsFilename = "Instructions.xml";
        /// <summary>
        /// This name is returned only by GetNameFor; UnPack starts the program named in the
        /// Unpacker property, not this file.
        /// </summary>
        const string UnPackerFileName = "InnoUnp.exe";

        enum InternalFiles
        {
			Instructions,
            UnPacker
        };

        /// <summary>
        /// Root for the "{tmp}" instructions folder and for the folders that GetPFFiles lists.
        /// </summary>
        public string WorkFolder { get; set; }
		public string Unpacker { get; set; }
		public int WaitTime { get; set; }
		public UpdateInstructionModel Instructions { get; set; }

		public UnpackerHelper()
		{
            // 60 * 1000 ms, one minute for the unpacker to exit.
            WaitTime = 60 * 1000;
		}

		private string GetCommandString(string workfolder, string setupfile)
		{
			// Example: workfolder C:\W and setupfile setup.exe give  -x -y -d"C:\W" "setup.exe".
			return string.Format(" -x -y -d\"{0:s}\" \"{1:s}\"", workfolder, setupfile);
		}

        private static string GetNameFor(InternalFiles file)
        {
            switch (file)
            {
                case InternalFiles.Instructions: return InstructionsFilename;
                case InternalFiles.UnPacker: return UnPackerFileName;
                // Reached only for a value outside the two named members.
                default: throw new ArgumentOutOfRangeException("file", "GetNameFor: " + file.ToString());
            }
        }

        void SaveInstructions()
        {
            string instructionFilename = GetNameFor(InternalFiles.Instructions);
            string localpath = Path.Combine(Path.Combine(WorkFolder, "{tmp}"), instructionFilename);
            // CreateDirectory does nothing if the folder exists, so only the first save creates
            // "{tmp}".
            Directory.CreateDirectory(Path.GetDirectoryName(localpath));
            // The single model is wrapped in a one-element array, the same shape LoadInstructions
            // deserializes and takes element 0 from.
            XmlSerializer serializer = new XmlSerializer(typeof(UpdateInstructionModel[]));
            // StreamWriter replaces any existing file, and the finally block closes it even when
            // Serialize throws.
            TextWriter textWriter = new StreamWriter(localpath);
            try
            {
                // Vi ställer in dem i en array i XMLn
                UpdateInstructionModel[] arr = new UpdateInstructionModel[1];
                arr[0] = Instructions;
                serializer.Serialize(textWriter, arr);
            }
            finally
            {
                textWriter.Close();
            }
        }

        public void LoadInstructions()
        {
            // Cleared first, so a failure or an empty array leaves Instructions null instead of
            // the previous value.
            Instructions = null;
            try
            {
                // Generate Path
                string instructionFilename = GetNameFor(InternalFiles.Instructions);
                string tempfolder = Path.Combine(WorkFolder, "{tmp}");
                string localpath = Path.Combine(tempfolder, instructionFilename);
                // If file is not there
                if (!File.Exists(localpath))
                {
                    // 2010-09-09: Vi sätter ett default-värde som skyddar texter.cds
                    Instructions = new UpdateInstructionModel();
                    Instructions.NeverOverwrites.Add(@"{app}\" + @"texter.cds");
                    Instructions.NeverOverwrites.Add(@"{app}\" + @"texter.cds");
                    SaveInstructions();
                    return;
                }
                // XmlSerializer creation
                XmlSerializer serializer = new XmlSerializer(typeof(UpdateInstructionModel[]));
                TextReader textReader = new StreamReader(localpath);
                try
                {
                    UpdateInstructionModel[] arr = (UpdateInstructionModel[])serializer.Deserialize(textReader);
                    // A null or empty array leaves Instructions null without an error.
                    if ((null != arr) && (arr.Length > 0))
                    {
                        Instructions = arr[0];
                    }
                }
                finally
                {
                    textReader.Close();
                }
            }
            catch (Exception ex)
            {
                BELNOLIO.Logging.LogController.Instance.ItemDebug("LoadInstructions failed", ex);
                throw (ex);
            }
        }

        /*
         * Overrites files - MUST NOT BE USED!!!
         * */
		public void UnPack(string filename)
		{
			try
			{
				string cmdBuf = GetCommandString(WorkFolder,filename);
				using (Process p = new Process())
				{
					p.StartInfo = new ProcessStartInfo(Unpacker);
					p.StartInfo.Arguments = cmdBuf;
					p.StartInfo.UseShellExecute = true;
					// Log
					LogController.Instance.ItemDebug("Unpacking with: " + Unpacker);
					LogController.Instance.ItemDebug("args" + cmdBuf);

					p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					// Start the process
					p.Start();
					LogController.Instance.ItemDebug("Executed unpacker");
					// WaitForExit returns false on timeout; the process is killed before the throw
					// so it does not keep running.
					if (!p.WaitForExit(WaitTime))
					{
						p.Kill();
						throw new Exception(string.Format("Utility did not exit within {0:d} ms", WaitTime));
					}
					// The exit code is read only after the exit has been confirmed above.
					if (0 != p.ExitCode)
						throw new Exception(string.Format("Incorrect exitcode from utility {0:d}", p.ExitCode));
					// Log
					LogController.Instance.ItemDebug(
					    string.Format("Unpacker exited with errorcode {0:d}", p.ExitCode)
					    );
				}
			}
			catch (Exception ex)
			{
			    // Log
                LogController.Instance.ItemDebug("Unpacker failed miserably",ex);
                throw (ex);
			}
		}

        /// <summary>
        /// Retrieves a list of current fileitems
        /// </summary>
        /// <param name="folder">Folder part #, for instance {app}</param>
        /// <returns></returns>
        public string[] GetFiles(string folder)
        {
            // The {app} listing is returned as is; for other folders the Replace below removes the
            // fixed prefix anywhere in each path, e.g. "DraraLix\OnlineOrder\x.dll" becomes
            // "x.dll".
            if (folder == @"{app}")
                return GetPFFiles(folder);
            string[] res = GetPFFiles(folder);
            for (int i = 0; i < res.Length; i++)
                res[i] = res[i].Replace(@"DraraLix\OnlineOrder\", "");
            return res;
        }

        public string[] GetPFFiles(string folder)
        {
			// Sökvägen som användaren skall ha allt nerpackat till
        	string localfolder = Path.Combine(WorkFolder,folder);
            // A missing folder gives an empty array, not an exception.
            if (!Directory.Exists( localfolder ))
                return new string[0];
            // Rot till sökningen
            string root = Path.Combine(WorkFolder, folder);
            // Gå igenom alla filer i mappen
            string[] files = Directory.GetFiles(localfolder, "*.*", SearchOption.AllDirectories);
            for (int i = 0; i < files.Length; i++)
                files[i] = UnpackerHelper.ToRelativePath(root,files[i]);
            return files;
        }

        /// <summary>
        /// Example: basePath "C:\W\{app}" and path "C:\W\{app}\sub\a.txt" give "sub\a.txt"; a null
        /// or empty path gives null, an empty basePath gives path unchanged, and a relative path is
        /// returned as is.
        /// </summary>
        public static string ToRelativePath(string basePath, string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (string.IsNullOrEmpty(basePath)) return path;
            Uri dirUrl = new Uri(path, UriKind.RelativeOrAbsolute);
            if (dirUrl.IsAbsoluteUri)
            {
                // The added "/" makes the base count as a folder; without it MakeRelativeUri would
                // keep the last segment and give "{app}/sub/a.txt".
                Uri pathUrl = new Uri(basePath + "/", UriKind.Absolute);
                // MakeRelativeUri returns an escaped, slash-separated path, so braces and spaces
                // are unescaped and "/" is turned back into the platform separator.
                return Uri.UnescapeDataString(pathUrl.MakeRelativeUri(dirUrl).ToString()).Replace('/',Path.DirectorySeparatorChar);
            }
            return path;
        }


	}
}
