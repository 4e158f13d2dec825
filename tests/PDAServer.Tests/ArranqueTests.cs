using Xunit;

namespace PDAServer.Tests
{
    public class ArranqueTests
    {
        [Fact]
        public void VersionDeAplicacion()
        {
            Assert.Equal("©APP÷PDAServer.exe#0.0.0.0#0000/00/00 00:00", new PDAServer.Version("PDAServer.exe").ToString());
        }
    }
}
