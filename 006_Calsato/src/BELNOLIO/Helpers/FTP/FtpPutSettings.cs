using System;

namespace BELNOLIO.Helpers.FTP
{
    /// <summary>Inställningar som sätts upp när en FTP/SFTP-uppkoppling ska göras.</summary>
    public class FtpPutSettings : FtpBaseSettings, ICloneable
    {
        /// <summary>
        /// Builds the derived type itself, then lets CloneCopyData fill the shared settings.
        /// </summary>
        public override object Clone()
        {
            FtpPutSettings settings = new FtpPutSettings();
            CloneCopyData(settings);
            return settings;
        }
    }
}
