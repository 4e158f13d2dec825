/*
 * Drives the server socket end to end. Each test starts the main form on its own port and writes
 * companies E1 and E2, users and PDAs straight into the configuration database. It then speaks the
 * terminal protocol through a client whose incoming messages are queued in hREC. Results are read
 * back from three places: that queue through Recibir, the form's lists, and the SQLite databases
 * and folders the server writes to. The constructor's rows must exist before Entrar logs in, and
 * Dispose disconnects the client before closing the form.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Threading;
using EltaRia.Conexion;
using EltaRia.Datos;
using Xunit;

namespace PDAServer.Tests
{
    /// <summary>
    /// The server as FMain starts it (no PDA registered, so the licence check lets it start); the
    /// company, users and PDAs are registered afterwards, and an EltaRia Cliente plays the terminal.
    /// </summary>
    public class SerSocketTests : IDisposable
    {
        private readonly FMain frm;
        private readonly Global glo;
        private readonly int iPort;
        private readonly Cliente csTER = new Cliente();
        private readonly BlockingCollection<Mensaje> hREC = new BlockingCollection<Mensaje>();
        /// <summary>
        /// Shared by every instance, so each test gets the next port. The first one constructed
        /// listens on 17301, the second on 17302. Interlocked.Increment keeps two instances built
        /// at once from taking the same port.
        /// </summary>
        private static int iSIG = 17300;

        public SerSocketTests()
        {
            iPort = Interlocked.Increment(ref iSIG);
            frm = Entorno.Arrancar(iPort);
            glo = Entorno.Glo(frm);
            // E1 gets a mail address and an empty UNIDIR. E2 only gets a code, so PDA P2 below
            // belongs to a company that no user of E1 shares.
            Sql(glo.sAccCFG, "INSERT INTO EMP (EMPCOD, EMPMAI, UNIDIR) VALUES ('E1', 'e1@x.es', '')");
            Sql(glo.sAccCFG, "INSERT INTO EMP (EMPCOD) VALUES ('E2')");
            // Both users belong to E1. R01X exists for the pending-message test, where its first
            // three characters decide which messages it receives.
            Sql(glo.sAccCFG, "INSERT INTO USU (USUCOD, EMPCOD) VALUES ('V001', 'E1'), ('R01X', 'E1')");
            Sql(glo.sAccCFG, "INSERT INTO PDA (PDACOD, EMPCOD) VALUES ('P1', 'E1'), ('P2', 'E2')");
            // Subscribed before any connection, so every message the server sends lands in hREC
            // and Recibir can wait for the one it names.
            csTER.OnCliMensaje += (c, m) => hREC.Add(m);
        }

        public void Dispose()
        {
            csTER.Desconectar(true);
            Entorno.Cerrar(frm);
        }

        /// <summary>
        /// Opens a new connection for each statement and disposes it, so no connection of the test
        /// stays open on the database while the server uses it.
        /// </summary>
        private static void Sql(string sACC, string sSQL)
        {
            using (SQLiteConnection csCON = new SQLiteConnection(sACC))
            {
                csCON.Open();
                new SQLiteCommand(sSQL, csCON).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row. With no matching row ExecuteScalar gives
        /// null, so the string comparisons in Esperar below stay false and keep polling.
        /// </summary>
        private static object Valor(string sACC, string sSQL)
        {
            using (SQLiteConnection csCON = new SQLiteConnection(sACC))
            {
                csCON.Open();
                return new SQLiteCommand(sSQL, csCON).ExecuteScalar();
            }
        }

        /// <summary>
        /// Lets tests name only the command they wait for; the queue is always this instance's
        /// hREC.
        /// </summary>
        private Mensaje Recibir(string sCMD)
        {
            return Entorno.Recibir(hREC, sCMD);
        }

        /// <summary>
        /// Logs the shared terminal client in as sUSU on this instance's port.
        /// </summary>
        private void Entrar(string sUSU)
        {
            Entorno.Entrar(csTER, iPort, sUSU, hREC);
        }

        [Fact]
        public void LoginAceptadoMuestraSesionYEnviaConfiguracion()
        {
            // Written before the login, so the server has a configuration file to send right after
            // accepting the user. The reply must carry its name in the text and "CFG" as the file
            // bytes.
            File.WriteAllText(glo.sPathCFG + Global.CFGVER, "CFG");
            Entrar("V001");
            Mensaje zCFG = Recibir("@FIC>");
            Assert.Equal("@FIC>©NOM÷" + Global.CFGVER, zCFG.Texto);
            Assert.Equal("CFG", Encoding.ASCII.GetString(zCFG.Fichero));
            Assert.Equal("V001", frm.listViewUSU.Items[0].Text);
            Assert.Equal("P1", frm.listViewUSU.Items[0].SubItems[1].Text);
            Assert.Single(glo.sckSER.hLisCLI);
            // The session's Objeto holds the company of the logged-in user, here E1 from the USU
            // row.
            Assert.Equal("E1", ((PDAServer.Socker.TObjeto)glo.sckSER.hLisCLI[0].Objeto).sEMPCOD);

            // The terminal leaves ("@$"; Cliente.Desconectar(true) sends it too, but may close first).
            csTER.Enviar("@$");
            // Polled because the server removes the session on its own thread. Both the list row
            // and the hLisCLI entry must go.
            Assert.True(Entorno.Esperar(() => frm.listViewUSU.Items.Count == 0 && glo.sckSER.hLisCLI.Count == 0));
        }

        [Fact]
        public void LoginRechazadoYOrdenesSinSesionCortanLaConexion()
        {
            // P2 belongs to another company than V001.
            Entorno.Conectar(csTER, iPort);
            // V001 is in E1 but P2 is in E2. The server answers with an error text and drops the
            // socket, so its client count falls to zero and no session row appears.
            csTER.Enviar("@USU>©USU÷V001©PDA÷P2©TIP÷DROIGES©VER÷12");
            Assert.StartsWith("@ERR>©TXT÷", Recibir("@ERR>").Texto);
            Assert.True(Entorno.Esperar(() => glo.sckSER.csSER.Clientes.Count == 0));
            Assert.Empty(frm.listViewUSU.Items);

            // A second client on the same queue sends a command without logging in. The server
            // replies "Usuario no Validado" and closes that connection too.
            Cliente csOTR = new Cliente();
            csOTR.OnCliMensaje += (c, m) => hREC.Add(m);
            Entorno.Conectar(csOTR, iPort);
            csOTR.Enviar("@LIS>");
            Assert.Equal("@ERR>©TXT÷Usuario no Validado", Recibir("@ERR>").Texto);
            Assert.True(Entorno.Esperar(() => glo.sckSER.csSER.Clientes.Count == 0));
            // Dispose only disconnects csTER, so this extra client is closed here.
            csOTR.Desconectar(true);
        }

        [Fact]
        public void MensajesPendientesSeEntreganYSeConfirman()
        {
            // R01X takes the messages of every R01? user (three-character rule), not those of V001.
            Sql(glo.sAccDAT, "INSERT INTO MSG (EMPCOD, MSGTIP, MSGDES, MSGTXT, MSGREC, USUENV, USUREC, FECENV) VALUES " +
                "('E1', 'MSJ', 'Asunto', 'Texto', 'NO', 'SERV', 'R011', '2024/01/02 10:00'), ('E1', 'MSJ', 'Otro', 'Nada', 'NO', 'SERV', 'V001', '2024/01/02 10:00')");
            // Only the R011 row (MSGNUM 1) is listed, its fields joined by '#'. The V001 row is
            // not listed.
            Entrar("R01X");
            Assert.Equal("@LIS>©MSG÷1#SERV#2024/01/02 10:00#Asunto#Texto", Recibir("@LIS>").Texto);

            // Confirming number 1 sets MSGREC to SI and stamps FECREC with today. Row 2 keeps NO.
            csTER.Enviar("@OKM>©NUM÷1");
            Assert.True(Entorno.Esperar(() => (string)Valor(glo.sAccDAT, "SELECT MSGREC FROM MSG WHERE MSGNUM=1") == "SI"));
            Assert.StartsWith(DateTime.Now.ToString("yyyy/MM/dd"), (string)Valor(glo.sAccDAT, "SELECT FECREC FROM MSG WHERE MSGNUM=1"));
            Assert.Equal("NO", Valor(glo.sAccDAT, "SELECT MSGREC FROM MSG WHERE MSGNUM=2"));

            // A number with no MSG row gets the "Mensaje no Existe" error instead of a silent
            // ignore.
            csTER.Enviar("@OKM>©NUM÷99");
            Assert.Equal("@ERR>©TXT÷Mensaje no Existe", Recibir("@ERR>").Texto);
        }

        [Fact]
        public void MensajeDelTerminalSeGuarda()
        {
            Entrar("V001");
            // Stored as a MSJ sent by V001 to SERV and already marked received (MSGREC SI). It
            // also appears in listBoxMSG as text ending "V001: Averia".
            csTER.Enviar("@MSG>©DES÷Averia©TXT÷Sin papel");
            Assert.True(Entorno.Esperar(() => Valor(glo.sAccDAT, "SELECT COUNT(*) FROM MSG WHERE EMPCOD='E1' AND MSGTIP='MSJ' AND USUENV='V001' AND USUREC='SERV' AND MSGREC='SI' AND MSGDES='Averia' AND MSGTXT='Sin papel'").ToString() == "1"));
            Assert.True(Entorno.Esperar(() => frm.listBoxMSG.Items.Count == 1));
            Assert.EndsWith("V001: Averia", frm.listBoxMSG.Items[0].ToString());
        }

        [Fact]
        public void FicherosSubidosVanARecOALiq()
        {
            Entrar("V001");
            // The .DAT upload must land in the rec folder and the .LIQ one in the liq folder only.
            // The rec list ends with exactly one row.
            csTER.Enviar("@FIC>©NOM÷V001.DAT", Encoding.ASCII.GetBytes("DATOS"));
            csTER.Enviar("@FIC>©NOM÷V001.LIQ", Encoding.ASCII.GetBytes("LIQUI"));
            Assert.True(Entorno.Esperar(() => File.Exists(glo.sPathREC + "V001.DAT") && File.Exists(glo.sPathLIQ + "V001.LIQ")));
            Assert.Equal("LIQUI", File.ReadAllText(glo.sPathLIQ + "V001.LIQ"));
            Assert.False(File.Exists(glo.sPathREC + "V001.LIQ"));
            Assert.True(Entorno.Esperar(() => frm.listViewREC.Items.Count == 1));
        }

        [Fact]
        public void ListadoYDescargaDeEnv()
        {
            // Only files whose names start with the logged-in user's code are listed, so V002A.DB
            // is left out of the reply.
            File.WriteAllText(glo.sPathENV + "V001A.DB", "ENV");
            File.WriteAllText(glo.sPathENV + "V002A.DB", "OTRO");
            Entrar("V001");
            csTER.Enviar("@LIS>");
            Assert.Equal("@LIS>©DAT÷V001A.DB", Recibir("@LIS>").Texto);

            csTER.Enviar("@GET>©NOM÷V001A.DB");
            Mensaje zFIC = Recibir("@FIC>");
            Assert.Equal("@FIC>©NOM÷V001A.DB", zFIC.Texto);
            Assert.Equal("ENV", Encoding.ASCII.GetString(zFIC.Fichero));

            // Asking for a file that is not in env brings back an error message, not an empty
            // file.
            csTER.Enviar("@GET>©NOM÷V001B.DB");
            Assert.StartsWith("@ERR>", Recibir("@ERR>").Texto);
        }

        [Fact]
        public void PedidosSeLeenComoFPedidos()
        {
            Entrar("V001");
            // The order fields end up as one record in the SERPED table under the configuration
            // path. The loop polls until Read finds a record, since the server writes it
            // asynchronously.
            csTER.Enviar("@PED>©NUM÷3©FAC÷4©PED÷5©COB÷6©INC÷7©KEY÷K1");
            Register csREG = null;
            Assert.True(Entorno.Esperar(() =>
            {
                Tabla csTAB = new Tabla();
                csTAB.Open(glo.sPathCFG + glo.SERPED);
                csREG = csTAB.Read();
                csTAB.Close();
                return csREG != null;
            }));
            Assert.Equal("V001", csREG.GetDato("PEDUSU").Texto);
            Assert.Equal("3", csREG.GetDato("PEDNUM").Texto);
            Assert.StartsWith(DateTime.Now.ToString("yyyy/MM/dd"), csREG.GetDato("PEDFEC").Texto);
            // Concatenated in field order: "4" + "5" + "6" + "7" + "K1" = "4567K1".
            Assert.Equal("4567K1", csREG.GetDato("PEDFAC").Texto + csREG.GetDato("PEDPED").Texto + csREG.GetDato("PEDCOB").Texto + csREG.GetDato("PEDINC").Texto + csREG.GetDato("PEDKEY").Texto);
        }

        [Fact]
        public void ConectarMuestraElArranqueYNoArrancaSinLicencias()
        {
            // The constructor already started the server, so the socket exists and the first info
            // line names the port.
            Assert.NotNull(glo.sckSER.csSER);
            Assert.EndsWith("SERVER Conectado: Puerto " + iPort, frm.listViewINF.Items[0].Text);
            Assert.True(frm.pictureBoxCON.Enabled);

            // As the timer does after a stop, with one PDA more than the active licences.
            glo.sckSER.Desconectar();
            // With, for example, 3 active licences, iNumPDA becomes 4. Conectar then refuses to
            // start, csSER stays null and the status bar shows "Desconectado".
            glo.iNumPDA = glo.LicenciasActivas + 1;
            glo.sckSER.Conectar();
            Assert.Null(glo.sckSER.csSER);
            Assert.Equal("Desconectado", frm.toolStripStatusLabelINF.Text);
        }
    }
}
