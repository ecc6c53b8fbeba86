// The back office's shared model (Belnolio.BackOffice.Shared), with the members the client uses.
namespace Belnolio.BackOffice.Shared.Models
{
    public class LatestClientVersionResponse
    {
        public string Version { get; set; }

        public string DownloadUrl { get; set; }
    }
}
