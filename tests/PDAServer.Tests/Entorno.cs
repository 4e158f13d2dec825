using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EltaRia.Conexion;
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

        /// <summary>A private control (or field) of a window.</summary>
        public static T Campo<T>(object oFRM, string sNOM)
        {
            return (T)oFRM.GetType().GetField(sNOM, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(oFRM);
        }

        public static void Poner(Form frmVEN, string sNOM, string sTXT)
        {
            Campo<Control>(frmVEN, sNOM).Text = sTXT;
        }

        public static void Pulsar(Form frmVEN, string sNOM)
        {
            Campo<ToolStripButton>(frmVEN, sNOM).PerformClick();
        }

        public static string Estado(Form frmVEN)
        {
            return Campo<ToolStripStatusLabel>(frmVEN, "toolStripStatusLabelINF").Text;
        }

        /// <summary>Answers OK to the next question box of this thread (the box runs its own loop).</summary>
        public static void Aceptar()
        {
            Timer tmrMSG = new Timer() { Interval = 100 };
            tmrMSG.Tick += delegate
            {
                Form frmMSG = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (frmMSG != null)
                {
                    tmrMSG.Dispose();
                    frmMSG.DialogResult = DialogResult.OK;
                }
            };
            tmrMSG.Start();
        }

        /// <summary>Clicks Eliminar and answers OK to "Desea BORRAR el Registro".</summary>
        public static void Borrar(Form frmVEN)
        {
            Aceptar();
            Pulsar(frmVEN, "toolStripButtonDEL");
        }

        public static object Sql(Global csGLO, string sSQL, bool bDAT = false)
        {
            using (SQLiteConnection csCON = new SQLiteConnection(bDAT ? csGLO.sAccDAT : csGLO.sAccCFG))
            {
                csCON.Open();
                SQLiteCommand csCMD = csCON.CreateCommand();
                csCMD.CommandText = sSQL;
                return csCMD.ExecuteScalar();
            }
        }

        public static string Texto(Global csGLO, string sSQL)
        {
            return Convert.ToString(Sql(csGLO, sSQL));
        }

        /// <summary>Polls fOK for at most five seconds.</summary>
        public static bool Esperar(Func<bool> fOK)
        {
            for (int i = 0; i < 50 && !fOK(); i++) System.Threading.Thread.Sleep(100);
            return fOK();
        }

        /// <summary>The next message from the server whose text starts with sCMD (others skipped).</summary>
        public static Mensaje Recibir(BlockingCollection<Mensaje> hREC, string sCMD)
        {
            Mensaje zMSG;
            while (hREC.TryTake(out zMSG, 5000))
            {
                if (zMSG.Texto.StartsWith(sCMD)) return zMSG;
            }
            throw new Exception("No llega " + sCMD);
        }

        public static void Conectar(Cliente csTER, int iPort)
        {
            csTER.Conectar("127.0.0.1", iPort);
            Assert.True(Esperar(() => csTER.Conectado));
        }

        /// <summary>The terminal csTER (its messages going to hREC) logs in as sUSU on the PDA P1.</summary>
        public static void Entrar(Cliente csTER, int iPort, string sUSU, BlockingCollection<Mensaje> hREC)
        {
            Conectar(csTER, iPort);
            csTER.Enviar("@USU>©USU÷" + sUSU + "©PDA÷P1©TIP÷DROIGES©VER÷12");
            Assert.StartsWith("@USU>©SES÷@", Recibir(hREC, "@USU>").Texto);
        }

        /// <summary>Each row of a list as its cells joined by ';'.</summary>
        public static string[] Filas(ListView listView)
        {
            return listView.Items.Cast<ListViewItem>()
                           .Select(i => string.Join(";", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }
    }
}
