/*
 * Deletes each file created before a given time in every listed folder and all its subfolders,
 * leaving the folders themselves in place. Missing folders are skipped. A file that cannot be
 * deleted is logged and passed over, so the remaining files are still processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CalraNor.Helpers
{
    public class FileSystemHelper
    {
        public static void FileRemoveByCreationDate(DateTime creationDate, IEnumerable<string> allfolders)
        {
            foreach (var folder in allfolders)
            {
				//if directory doesn't exist, skip it
				if (!System.IO.Directory.Exists(folder))
					continue;

                // Appends the root folder itself, because GetDirectories returns only the folders
                // below it.
                IEnumerable<string> folders = System.IO.Directory.GetDirectories(folder, "*.*",
                System.IO.SearchOption.AllDirectories).Concat(new string[] { folder });

                foreach (var subfolder in folders)
                {
                    System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(subfolder);
                    // Only files strictly older than creationDate are selected;
                    // FileInfo.CreationTime is in local time, so creationDate should be local too.
                    var oldFiles = info.GetFiles().Where(w => w.CreationTime < creationDate).ToList<System.IO.FileInfo>();

                    oldFiles.ForEach(oldFile =>
                    {
                        try
                        {
                            System.IO.File.Delete(oldFile.FullName);
                        }
                        catch (Exception ex)
                        {
                            BELNOLIO.Logging.LogController.Log.Error("Failed to remove file " + oldFile.FullName, ex);
                        }
                    });
                }
            }
        }
    }
}
