/*
 * Starts the update server on port 17201 over a folder holding a copy of the EltaRia assembly and
 * a nota.txt. A UCAnt is then given records of what it already has: the assembly with the same
 * file version and nota.txt as 0.0.0.0. After Conectar the test polls for the OnAplicacion notice.
 * Only the newer nota.txt may land in the act folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using EltaRia.Componentes;
using EltaRia.Conexion;
using Xunit;

namespace EltaRia.Tests
{
    public class UCAntTests
    {
        /// <summary>The update server stand-in listens on the port of App.config; the equal record goes first,
        /// so a wrong answer to it would arrive before the newer file.</summary>
        [Fact]
        public void TraeLoMasNuevoAActYAvisaActualizar()
        {
            string sDIR = Path.Combine(Path.GetTempPath(), "ant" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            string sSER = sDIR + "ser" + Path.DirectorySeparatorChar;
            string sACT = sDIR + "act" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(sSER);
            File.Copy(typeof(Cliente).Assembly.Location, sSER + "EltaRia.dll");
            File.WriteAllText(sSER + "nota.txt", "nueva");
            Servidor csSER = ServidorActualizaciones.Program.Iniciar(17201, sSER);

            UCAnt csANT = new UCAnt(sDIR, sDIR, sACT, "", sDIR);
            csANT.Version.Add("©VER÷#NOM:PDAServer#VER:660");
            // The version comes from the copy being served, so this record matches the server and
            // that file must not be downloaded.
            csANT.Actualizacion.Add("©APP÷EltaRia.dll#" + FileVersionInfo.GetVersionInfo(sSER + "EltaRia.dll").FileVersion + "#2000/01/01 00:00");
            csANT.Actualizacion.Add("©APP÷nota.txt#0.0.0.0#2000/01/01 00:00");
            string sAVI = null;
            csANT.OnAplicacion += delegate(object zOBJ, string sMOD, object oDAT) { sAVI = sMOD + " " + oDAT; };
            csANT.Conectar();
            // 100 waits of 100 ms give the exchange up to about 10 s to raise the notice.
            for (int i = 0; i < 100 && sAVI == null; i++)
            {
                Thread.Sleep(100);
            }
            csSER.Desconectar();
            csANT.Dispose();

            Assert.Equal("Informacion Actualizar", sAVI);
            Assert.Equal("nueva", File.ReadAllText(sACT + "nota.txt"));
            // The assembly with the equal version must not have been fetched.
            Assert.False(File.Exists(sACT + "EltaRia.dll"));
            Directory.Delete(sDIR, true);
        }
    }
}
