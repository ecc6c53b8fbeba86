/*
 * Builds a profile's folder path from its name and adds the subfolder when one is given; a blank
 * or whitespace-only sub returns the base folder.
 */
using Calsato.DataTypes;
using Calsato.Helpers;

namespace Calsato.Extensions
{
    public static class ProfileExtension
    {
        public static string GetFolder(this Profile prof, string sub="")
        {
            var folder = FilesystemHelper.GetProfileFolder(prof.Name);
            if (string.IsNullOrWhiteSpace(sub))
            {
                return folder;
            }
            return System.IO.Path.Combine(folder, sub);
        }
    }

}
