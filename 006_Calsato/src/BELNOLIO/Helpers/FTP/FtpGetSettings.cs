/*
 * Settings for FtpGetHelper that add delete-after-download and a file name wildcard to the base
 * FTP settings. The defaults take every .xml file in the root path and keep the server copies.
 * Clone copies these fields after CloneCopyData copies the base ones.
 */
namespace BELNOLIO.Helpers.FTP
{
    public class FtpGetSettings : FtpBaseSettings
    {
        public FtpGetSettings()
        {
            this.DeleteFile = false;
            this.Filter = "*.xml";
            this.Path = "/";
        }

        public bool DeleteFile { get; set; }

        public string Filter { get; set; }

        public override object Clone()
        {
            FtpGetSettings settings = new FtpGetSettings();
            this.CloneCopyData(settings);
            settings.DeleteFile = this.DeleteFile;
            settings.Filter = this.Filter;
            settings.Path = this.Path;
            return settings;
        }
    }
}
