/*
 * Checks what the main window does with outside programs. At start it replaces files in the
 * program folder with newer copies from its act subfolder, and its toolbar starts the updater and
 * the remote-control server. Setup that must exist before start-up is handed to Arrancar as a
 * delegate, and files the tests overwrite are restored or deleted in finally blocks. Waits on
 * other processes poll with a bounded number of short sleeps.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PDAServer.Tests
{
    /// <summary>Updates at the start, and the two outside programs the main window starts.</summary>
    public class VersionTests
    {
        [Fact]
        public void AlArrancarInstalaLaCopiaMasNuevaDeAct()
        {
            // The real updater's bytes are kept so the finally block can restore them for later
            // tests.
            string sFIC = Entorno.sPath + "Actualizar.exe";
            byte[] aORI = File.ReadAllBytes(sFIC);
            try
            {
                FMain frm = Entorno.Arrancar(17510, delegate
                {
                    Directory.CreateDirectory(Entorno.sPath + "act");
                    File.WriteAllText(Entorno.sPath + "act/Actualizar.exe", "nuevo");
                    // The act copy is made an hour newer than the installed file. Its text content
                    // carries no version resource, and the version expected for it afterwards is
                    // 0.0.0.0.
                    File.SetLastWriteTime(Entorno.sPath + "act/Actualizar.exe", File.GetLastWriteTime(sFIC).AddHours(1));
                });
                Assert.Equal("nuevo", File.ReadAllText(sFIC));
                Assert.Equal("0.0.0.0", Entorno.Glo(frm).hActVER.Single(v => v.sNOM == "Actualizar.exe").sVER);
                Entorno.Cerrar(frm);
            }
            finally
            {
                File.WriteAllBytes(sFIC, aORI);
            }
        }

        [Fact]
        public void AlArrancarLaVersion10EsMasNuevaQueLa9()
        {
            string sFIC = Entorno.sPath + "sqlcese30.dll";
            try
            {
                FMain frm = Entorno.Arrancar(17513, delegate
                {
                    Libreria(sFIC, "9.0.0.0");
                    Directory.CreateDirectory(Entorno.sPath + "act");
                    Libreria(Entorno.sPath + "act/sqlcese30.dll", "10.0.0.0");
                });
                Assert.Equal("10.0.0.0", FileVersionInfo.GetVersionInfo(sFIC).FileVersion);
                Entorno.Cerrar(frm);
            }
            finally
            {
                // The test's own library is removed whatever the outcome.
                File.Delete(sFIC);
            }
        }

        /// <summary>An empty library whose file version is sVER.</summary>
        private static void Libreria(string sFIC, string sVER)
        {
            AssemblyName anLIB = new AssemblyName(Path.GetFileNameWithoutExtension(sFIC));
            // AssemblyBuilderAccess.Save allows the assembly to be written to disk, into the
            // folder of sFIC.
            AssemblyBuilder abLIB = AppDomain.CurrentDomain.DefineDynamicAssembly(anLIB, AssemblyBuilderAccess.Save, Path.GetDirectoryName(sFIC));
            // The file version attribute supplies the value the version resource will hold, which
            // FileVersionInfo reads back.
            abLIB.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { sVER }));
            // Naming the module file after sFIC makes Save write a single file at that path.
            abLIB.DefineDynamicModule(anLIB.Name, Path.GetFileName(sFIC));
            // Without this resource the file would carry no file version for FileVersionInfo to
            // read.
            abLIB.DefineVersionInfoResource();
            abLIB.Save(Path.GetFileName(sFIC));
        }

        [Fact]
        public void ActualizarArrancaElActualizadorQueInstalaActAlSalir()
        {
            FMain frm = Entorno.Arrancar(17511);
            Global csGLO = Entorno.Glo(frm);
            // The program's folder moves to a copy, so that the updater does not replace the
            // PDAServer.exe under test.
            csGLO.sPath = csGLO.sPathTMP + "app" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(csGLO.sPath + "act");
            File.Copy(Entorno.sPath + "Actualizar.exe", csGLO.sPath + "Actualizar.exe");
            File.WriteAllText(csGLO.sPath + "PDAServer.exe", "viejo");
            File.WriteAllText(csGLO.sPath + "act/PDAServer.exe", "nuevo");
            Entorno.Campo<ToolStripButton>(frm, "toolStripButtonAPP").PerformClick();
            // The window ends the program with Application.Exit: the quit message it leaves for this
            // thread would end the next test's message loop.
            Application.DoEvents();
            // Waits up to 400 × 100 ms, about 40 seconds, for the updater to put the act copy in
            // place.
            for (int i = 0; i < 400 && File.ReadAllText(csGLO.sPath + "PDAServer.exe") != "nuevo"; i++) Thread.Sleep(100);
            Assert.Equal("nuevo", File.ReadAllText(csGLO.sPath + "PDAServer.exe"));
            Entorno.Cerrar(frm);
        }

        [Fact]
        public void ControlRemotoArrancaTvnserverDeLaCarpetaDelPrograma()
        {
            FMain frm = Entorno.Arrancar(17512);
            Entorno.Campo<ToolStripButton>(frm, "toolStripButtonVIE").PerformClick();
            Process prVNC = null;
            // Polls for up to 100 × 100 ms, about 10 seconds, for a process whose command line
            // names tvnserver.exe in the program folder.
            for (int i = 0; i < 100 && prVNC == null; i++)
            {
                Thread.Sleep(100);
                prVNC = Process.GetProcesses().FirstOrDefault(p => Linea(p).Contains(Entorno.sPath + "tvnserver.exe"));
            }
            Assert.NotNull(prVNC);
            // The server is killed so it does not outlive the test.
            prVNC.Kill();
            Entorno.Cerrar(frm);
        }

        /// <summary>
        /// Reads a process's command line from Linux's /proc, where arguments are separated by NUL
        /// characters. Any failure to read it, such as a process that has already ended, gives an
        /// empty string so the search moves on.
        /// </summary>
        private static string Linea(Process prPRO)
        {
            try
            {
                return File.ReadAllText("/proc/" + prPRO.Id + "/cmdline");
            }
            catch
            {
                return "";
            }
        }
    }
}
