// The back office's shared model (Belnolio.BackOffice.Shared), with the members the client uses.
namespace Belnolio.BackOffice.Shared.Models
{
    public class Version
    {
        public int Major { get; set; }

        public int Minor { get; set; }

        public int Patch { get; set; }
    }
}
