using System;
using System.IO;
using System.Reflection;
using EltaRia.Datos;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDAServer.Tests
{
    /// <summary>
    /// The program's folder is this test's output folder (Global takes it from the assembly): each
    /// test starts from the databases as they ship and from empty work folders.
    /// </summary>
    public static class Entorno
    {
        public static readonly string sPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        public static readonly string sPathBD = sPath + "bd" + Path.DirectorySeparatorChar;
        private static readonly string sPathORI = sPath + "bd.ori" + Path.DirectorySeparatorChar;

        /// <summary>Databases as they ship, work folders empty, no settings table.</summary>
        public static void Limpiar()
        {
            if (!Directory.Exists(sPathORI))
            {
                Directory.CreateDirectory(sPathORI);
                foreach (string sFIC in Directory.GetFiles(sPathBD, "*.db3"))
                {
                    File.Copy(sFIC, sPathORI + Path.GetFileName(sFIC));
                }
            }
            foreach (string sFIC in Directory.GetFiles(sPathBD))
            {
                File.Delete(sFIC);
            }
            foreach (string sFIC in Directory.GetFiles(sPathORI))
            {
                File.Copy(sFIC, sPathBD + Path.GetFileName(sFIC));
            }
            foreach (string sDIR in new[] { "act", "env", "liq", "log", "rec", "pro", "tmp" })
            {
                if (Directory.Exists(sPath + sDIR))
                {
                    Directory.Delete(sPath + sDIR, true);
                }
            }
        }

        /// <summary>
        /// Fresh folders and a settings table whose only record sets the server's port; acANT, if
        /// given, runs after the cleaning, before the window is built.
        /// </summary>
        public static FMain Arrancar(int iPort, Action acANT = null)
        {
            Limpiar();
            if (acANT != null) acANT();
            Tabla csTAB = new Tabla();
            csTAB.Open(sPathBD + Global.PDASER);
            Register rgTAB = new Register();
            rgTAB.SetDato(new Dato("SERPOR", iPort));
            csTAB.Write(rgTAB);
            csTAB.Close();
            return new FMain();
        }
    
        /// <summary>The Global that FMain built (a private field of the window).</summary>
        public static Global Glo(FMain frm)
        {
            return (Global)typeof(FMain).GetField("csGLO", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        /// <summary>Stops the server, as closing the window does, and frees the window.</summary>
        public static void Cerrar(FMain frm)
        {
            Glo(frm).sckSER.Desconectar();
            frm.Dispose();
        }
    }
}
