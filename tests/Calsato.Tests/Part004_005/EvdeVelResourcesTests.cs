using System.Drawing;
using System.Resources;
using Xunit;

namespace Calsato.Tests.Part004_005
{
    public class EvdeVelResourcesTests
    {
        [Fact]
        public void PasteImages_LoadFromTheEmbeddedResx()
        {
            var rm = new ResourceManager("EvdeVel.Properties.Resources", typeof(BELNOLIO.License.BELNOLIOLicence).Assembly);
            Assert.Equal(new Size(24, 24), ((Bitmap)rm.GetObject("paste_24")).Size);
            Assert.Equal(new Size(32, 32), ((Bitmap)rm.GetObject("paste_32")).Size);
        }
    }
}
