// The back office's shared model (Belnolio.BackOffice.Shared), with the members the client uses.
namespace Belnolio.BackOffice.Shared.Models
{
    public class LatestClientVersionRequest
    {
        public string ApplicationName { get; set; }

        public Version Version { get; set; }
    }
}
