/*
 * Turns the dot-separated parts of a version string into a Shared.Models.Version and fails unless
 * there are at least four parts.
 */
using Belnolio.BackOffice.Shared.Models;

namespace Belnolio.BackOffice.Client.Updater.Helpers
{
    public static class VersionHelper
    {
        public static bool TryParse(string[] versionData, out Shared.Models.Version versionNumber)
        {
            if (versionData.Length < 4)
            {
                versionNumber = null;
                return false;
            }

            var ok1 = int.TryParse(versionData[0], out int major);
            var ok2 = int.TryParse(versionData[1], out int minor);
            var ok3 = int.TryParse(versionData[2], out int patch);
            var ok4 = int.TryParse(versionData[3], out int rel);
            if (ok1 && ok2 && ok3 && ok4)
            {
                versionNumber = new Shared.Models.Version();
                versionNumber.Major = major;
                versionNumber.Minor = minor;
                versionNumber.Patch = patch;
                return true;
            }
            versionNumber = null;
            return false;
        }
    }
}
