using System.IO;
using Xunit;

namespace PDAServer.Tests
{
    public class ArranqueTests
    {
        [Fact]
        public void ArrancaYCreaLasCarpetas()
        {
            FMain frm = Entorno.Arrancar(17401);
            Assert.True(Directory.Exists(Entorno.sPath + "env"));
            Entorno.Cerrar(frm);
        }
    }
}
