/*
 * Runs the timer's transfer steps for company E1, whose share folder is a freshly made "unix"
 * directory with env and rec subfolders. The constructor adds six users with different USUDAT
 * values and one PDA, then logs V001 in. Tests can therefore check both what reaches that terminal
 * through hREC and what lands in folders, lists, the MSG table and the day's log. The two mail
 * tests run a local SMTP server on port 25 and stop it in finally. The transfer test calls the
 * private TraspasoGeneral by reflection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EltaRia.Conexion;
using EltaRia.Tests;
using Xunit;

namespace PDAServer.Tests
{
    /// <summary>
    /// What the timer does (FMain.TraspasoGeneral: EnviarMSJ, TraspasoREC, TraspasoENV) for company
    /// E1, whose UNIDIR is the folder "unix" of the test output standing for the Unix share; user
    /// V001 is logged in from an EltaRia Cliente.
    /// </summary>
    public class TraspasosTests : IDisposable
    {
        private readonly FMain frm;
        private readonly Global glo;
        private readonly int iPort;
        private readonly Cliente csTER = new Cliente();
        private readonly BlockingCollection<Mensaje> hREC = new BlockingCollection<Mensaje>();
        /// <summary>
        /// Ends with the separator so subfolder paths are built by concatenation. UNIDIR stores it
        /// trimmed.
        /// </summary>
        private readonly string sUNI = Entorno.sPath + "unix" + Path.DirectorySeparatorChar;
        /// <summary>
        /// Port base for this class; the first instance listens on 17601.
        /// </summary>
        private static int iSIG = 17600;

        public TraspasosTests()
        {
            iPort = ++iSIG;
            frm = Entorno.Arrancar(iPort);
            glo = Entorno.Glo(frm);
            // Recreated for each test so files left by an earlier one cannot reach the share's env
            // or rec.
            if (Directory.Exists(sUNI)) Directory.Delete(sUNI, true);
            Directory.CreateDirectory(sUNI + "env");
            Directory.CreateDirectory(sUNI + "rec");
            Entorno.Sql(glo, "INSERT INTO EMP (EMPCOD, EMPMAI, EMPSMTP, EMPUSU, EMPPSW, UNIDIR) VALUES ('E1', 'e1@x.es', '127.0.0.1', 'u1', 'p1', '" + sUNI.TrimEnd(Path.DirectorySeparatorChar) + "')");
            // V001 and V002 carry mail addresses. The other four differ only in USUDAT, which
            // decides how TraspasoGeneral treats each user's .IN file.
            Entorno.Sql(glo, "INSERT INTO USU (USUCOD, EMPCOD, USUMAI, USUDAT) VALUES ('V001', 'E1', 'v001@x.es', ''), ('V002', 'E1', 'v002@x.es', ''), " +
                             "('D001', 'E1', '', 'DROIPLUS#1'), ('A001', 'E1', '', 'AUTOGES'), ('N001', 'E1', '', 'VENTANET'), ('P001', 'E1', '', 'PDAGES')");
            Entorno.Sql(glo, "INSERT INTO PDA (PDACOD, EMPCOD) VALUES ('P1', 'E1')");
            csTER.OnCliMensaje += (c, m) => hREC.Add(m);
            Entorno.Entrar(csTER, iPort, "V001", hREC);
        }

        public void Dispose()
        {
            csTER.Desconectar(true);
            Entorno.Cerrar(frm);
        }

        /// <summary>
        /// Returns the first value as a string; a missing row comes back as "" since
        /// Convert.ToString of null is empty.
        /// </summary>
        private string Dat(string sSQL)
        {
            return Convert.ToString(Entorno.Sql(glo, sSQL, true));
        }

        /// <summary>EMAIL goes to the SMTP server on this machine (port 25, SmtpClient's default).</summary>
        [Fact]
        public void EnviarMSJLlevaLosMensajesAlTerminalYLosCorreosAlSmtp()
        {
            // Binds the fixed port 25, so the run needs that port free on this machine.
            SmtpLocal csSMTP = new SmtpLocal(25);
            csSMTP.Start();
            try
            {
                Entorno.Sql(glo, "INSERT INTO MSG (EMPCOD, MSGTIP, MSGDES, MSGTXT, USUENV, USUREC, FECENV) VALUES " +
                                 "('E1', 'MSJ', 'Asunto', 'Texto', 'SERV', 'V001', '2024/01/02 10:00'), ('E1', 'EMAIL', 'Correo', 'Cuerpo', 'SERV', 'V002', '2024/01/02 10:00')", true);
                glo.EnviarMSJ();
                Assert.Equal("@LIS>©MSG÷1#SERV#2024/01/02 10:00#Asunto#Texto", Entorno.Recibir(hREC, "@LIS>").Texto);
                // Only V002's EMAIL row goes out by mail, to V002's USUMAI. The MSJ row goes to
                // the logged-in terminal instead.
                Assert.Equal(new[] { "v002@x.es" }, csSMTP.Destinos);
                Assert.Contains("From: e1@x.es", csSMTP.Mensajes[0]);
                Assert.Contains("Cuerpo", csSMTP.Mensajes[0]);
                // A mailed message counts as received once sent.
                Assert.Equal("SI", Dat("SELECT MSGREC FROM MSG WHERE MSGNUM=2"));
                // A terminal message stays pending until the terminal confirms it (@OKM).
                Assert.Equal("NO", Dat("SELECT MSGREC FROM MSG WHERE MSGNUM=1"));
            }
            finally
            {
                csSMTP.Stop();
            }
        }

        /// <summary>The SMTP account is logged in with the company's user (EMPUSU), not its password.</summary>
        [Fact]
        public void EnviarMSJEntraEnElSmtpConElUsuarioDeLaEmpresa()
        {
            SmtpLocal csSMTP = new SmtpLocal(25);
            csSMTP.Start();
            try
            {
                // Only the columns the mail path needs; the sender and dates are left empty.
                Entorno.Sql(glo, "INSERT INTO MSG (EMPCOD, MSGTIP, MSGTXT, USUREC) VALUES ('E1', 'EMAIL', 'Cuerpo', 'V002')", true);
                glo.EnviarMSJ();
                // Usuarios holds the login names the server received, so "u1" shows EMPUSU was
                // used.
                Assert.Equal(new[] { "u1" }, csSMTP.Usuarios);
            }
            finally
            {
                csSMTP.Stop();
            }
        }

        [Fact]
        public void TraspasoGeneralRecogeEnvDelUnixYLlevaRecAlUnix()
        {
            // A valid NDP line borrowed from the loader tests, so the .IN files of V001, D001 and
            // A001 can be loaded.
            string sNDP = SqliteINTests.Linea(SqliteINTests.vREG[13], new Dictionary<string, string>());
            File.WriteAllText(sUNI + "env/V001.MSJ", "Hola");
            // The VENTANET and PDAGES users get plain text instead of a loadable export.
            foreach (string sUSU in new[] { "V001", "D001", "A001" }) File.WriteAllText(sUNI + "env/" + sUSU + ".IN", sNDP);
            File.WriteAllText(sUNI + "env/N001.IN", "VENTANET");
            File.WriteAllText(sUNI + "env/P001.IN", "PDAGES");
            File.WriteAllText(sUNI + "env/V001.TXT", "OTRO");
            // Two files in the local rec folder: one of the logged-in user and one of D001.
            File.WriteAllText(glo.sPathREC + "V001.REC", "CONECTADO");
            File.WriteAllText(glo.sPathREC + "D001.REC", "SUELTO");

            // Private method, called by reflection and run on the test thread like one timer pass.
            typeof(FMain).GetMethod("TraspasoGeneral", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, null);

            // The .MSJ file becomes a pending MSJ row sent by UNIX to V001.
            Assert.Equal("Hola", Dat("SELECT MSGTXT FROM MSG WHERE EMPCOD='E1' AND MSGTIP='MSJ' AND MSGREC='NO' AND USUENV='UNIX' AND USUREC='V001'"));
            Assert.StartsWith("@LIS>©DAT÷V001", Entorno.Recibir(hREC, "@LIS>©DAT÷").Texto);
            // Every file on the share's env is taken, whatever its type.
            Assert.Empty(Directory.GetFiles(sUNI + "env"));
            // N001's .IN is copied as it is, not loaded.
            Assert.Equal("VENTANET", File.ReadAllText(glo.sPathENV + "N001.IN"));
            // Only D001.REC is moved to the share. V001.REC, whose user is logged in, stays listed
            // as Rec.
            Assert.Equal("D001.REC", Path.GetFileName(Directory.GetFiles(sUNI + "rec").Single()));
            // Loadable .IN files appear as .db and N001.IN and V001.TXT keep their names. P001 is
            // missing from the list. Ordinal sorting makes the check independent of the list's
            // order.
            Assert.Equal(new[] { "A001.db;Env", "D001.db;Env", "N001.IN;Env", "V001.TXT;Env", "V001.db;Env" }, Entorno.Filas(frm.listViewENV).OrderBy(s => s, StringComparer.Ordinal));
            Assert.Equal(new[] { "D001.REC;Unix", "V001.REC;Rec" }, Entorno.Filas(frm.listViewREC).OrderBy(s => s, StringComparer.Ordinal));
            // P001's file is logged under code .IN001.
            Assert.Contains(".IN001 P001.IN", File.ReadAllText(glo.sPathLOG + DateTime.Now.ToString("yyyyMMdd") + ".log"));
        }

        /// <summary>
        /// A timer pass whose CargarREC fails with its reader open (no rec folder on the Unix
        /// share) leaves no lock on the configuration database: the save that follows each pass
        /// goes through at once. Three passes, since the garbage collector may free a forgotten
        /// reader in time now and then.
        /// </summary>
        [Fact]
        public void UnPasoFallidoNoDejaBloqueadaLaConfiguracion()
        {
            // Without the share's rec folder, CargarREC fails partway.
            Directory.Delete(sUNI + "rec");
            // The user form saves through the configuration database, so a lock left by CargarREC
            // would make its save fail.
            FUsuarios frmUSU = new FUsuarios(glo);
            frmUSU.Show();
            Entorno.Poner(frmUSU, "comboBoxEMPCOD", "E1");
            for (int i = 1; i <= 3; i++)
            {
                glo.CargarREC();
                // A new code on each pass (V101, V102, V103), so each save inserts a row.
                Entorno.Poner(frmUSU, "textBoxUSUCOD", "V10" + i);
                Entorno.Pulsar(frmUSU, "toolStripButtonGUA");
                Assert.Equal("Registro Guardado", Entorno.Estado(frmUSU));
            }
            frmUSU.Dispose();
            // GLO007 in the day's log shows the failed passes were logged.
            Assert.Contains("GLO007", File.ReadAllText(glo.sPathLOG + DateTime.Now.ToString("yyyyMMdd") + ".log"));
        }

        [Fact]
        public void EliminarBorraElFicheroDeEnvSeleccionado()
        {
            // Empty files are enough; CargarENV lists what is in the env folder.
            File.WriteAllText(glo.sPathENV + "V001.db", "");
            File.WriteAllText(glo.sPathENV + "V002.db", "");
            glo.CargarENV();
            // As the operator: the Envio tab of the shown window (the list gets its handle there).
            frm.Show();
            // Index 1 is the Envio tab, which gives listViewENV its handle.
            Entorno.Campo<System.Windows.Forms.TabControl>(frm, "tabControlUSU").SelectedIndex = 1;
            frm.listViewENV.Items.Cast<System.Windows.Forms.ListViewItem>().Single(i => i.Text == "V002.db").Selected = true;
            Entorno.Pulsar(frm, "toolStripButtonDEL");
            // Only the selected V002.db is deleted, from the folder and from the list.
            Assert.Equal(new[] { "V001.db" }, Directory.GetFiles(glo.sPathENV).Select(Path.GetFileName));
            Assert.Equal(new[] { "V001.db;Env" }, Entorno.Filas(frm.listViewENV));
        }
    }
}
