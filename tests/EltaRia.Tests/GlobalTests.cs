using EltaRia.Conexion;
using Xunit;

namespace EltaRia.Tests
{
    public class GlobalTests
    {
        [Fact]
        public void SesionEmpiezaPorArroba()
        {
            string sSES = Global.Sesion();
            Assert.StartsWith("@", sSES);
            Assert.True(sSES.Length > 5);
        }
    }
}
