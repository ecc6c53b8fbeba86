using Xunit;

namespace Calsato.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void ProgramAssemblyLoads()
        {
            Assert.Equal("Calsato", typeof(Calsato.Globals).Assembly.GetName().Name);
        }
    }
}
