/*
 * Runs the server the PDA terminals connect to, and turns each command they send into database
 * rows, stored files, replies or notices on the main form. Conectar builds a Servidor, hooks its
 * events to the handlers here and keeps it only once it reports itself connected; Desconectar
 * stops it and forgets every session. Each message reaches csSER_OnCliMensaje, which takes the
 * command head and dispatches on it. Validar checks a login against the configuration database and
 * then registers the client in hLisCLI and in csUSU, and sends it its session, the version file
 * and its pending messages. hLisCLI is rebuilt as a copy under oBloqueo whenever a client logs in
 * or leaves.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Threading;
using EltaRia.Conexion;
using EltaRia.Datos;
using EltaRia.Gestion;

namespace PDAServer.Socker {
    /// <summary>
    /// The server the PDA terminals talk to. A message's text is a command "@XXX>" followed by
    /// fields "©KEY÷value"; a file travels as the message's bytes. Every command but the login
    /// needs a validated session; a command that fails is answered "@ERR>©TXT÷reason", and a client
    /// that is not validated is then dropped.
    /// </summary>
    public class SerSocket {

        /// <summary>
        /// The running server, or null when there is none; only Conectar, Desconectar and
        /// csSER_OnSerConectado set it.
        /// </summary>
        public Servidor csSER = null;
        // The validated sessions. Replaced by a new list on every change, never changed in place, so
        // FMain can enumerate it from any thread while clients come and go.
        public List<Cliente> hLisCLI = new List<Cliente>();
        /// <summary>
        /// Shared settings, paths, licence counts and the main form that every handler logs to.
        /// </summary>
        private Global csGLO = null;
        /// <summary>
        /// Mirrors the sessions in the form's user list: Set on login, Del on disconnect, Clear
        /// when the server stops.
        /// </summary>
        private User csUSU = null;
        /// <summary>
        /// Serialises the copy-and-replace of hLisCLI, so that a login and a disconnect at the same
        /// moment do not each drop the other's change.
        /// </summary>
        private Object oBloqueo = new Object();

        public SerSocket(Global csGLO) {
            this.csGLO = csGLO;
            // Binds to frmMAIN.listViewUSU, so the main form must already exist when this is
            // built.
            this.csUSU = new User(csGLO.frmMAIN.listViewUSU);
        }

        public void Conectar() {
            try {
                // Same check as toolStripButtonCON_Click, so the timer's restart cannot pass the
                // licence check.
                if (csGLO.LicenciasActivas < csGLO.iNumPDA) {
                    csGLO.frmMAIN.GzINF.Add(Global.LogKAO, "SCK001", "Licencias Activas Insuficientes: " + csGLO.LicenciasActivas + " / " + csGLO.iNumPDA + " PDAs", Color.Red);
                    return;
                }
                // Stopping first means a restart never leaves two servers listening, and it also
                // clears the old sessions.
                this.Desconectar();
                Servidor csNUE = new Servidor();
                // The handlers are attached before Conectar, so an event raised while the server
                // starts still reaches them.
                csNUE.OnSerConectado += new ServidorConectado(this.csSER_OnSerConectado);
                csNUE.OnSerError += new ServidorError(this.csSER_OnSerError);
                csNUE.OnCliConectado += new ClienteConectado(this.csSER_OnCliConectado);
                csNUE.OnCliMensaje += new ClienteMensaje(this.csSER_OnCliMensaje);
                csNUE.OnCliError += new ClienteError(this.csSER_OnCliError);
                csNUE.Conectar(csGLO.iPort);
                // A server that did not start stays null, so the timer tries again.
                if (csNUE.Conectado) this.csSER = csNUE;
            } catch (Exception ex) {
                csGLO.frmMAIN.GzINF.Add(Global.LogKAO, "SCK002", ex.Message, Color.Red);
            }
        }

        public void Desconectar() {
            try {
                // The field is taken and nulled before the server is stopped. If stopping raises
                // OnSerConectado(false), zSER then no longer equals csSER and the handler leaves
                // the field alone.
                Servidor csOLD = this.csSER;
                this.csSER = null;
                if (csOLD != null) csOLD.Desconectar();
                // A new list rather than Clear, so code still enumerating the old one is not
                // disturbed.
                this.hLisCLI = new List<Cliente>();
                this.csUSU.Clear();
            } catch (Exception ex) {
                csGLO.frmMAIN.GzINF.Add(Global.LogKAO, "SCK003", ex.Message, Color.Red);
            }
        }

        /// <summary>One "@LIS>" with a "©MSG÷" field per pending MSJ message of the client's user.</summary>
        public void EnviarLISMSG(Cliente csCLI) {
            // Declared outside the try so that the catch can close whatever was opened.
            SQLiteConnection csCON = null;
            SQLiteDataReader csMSG = null;
            try {
                string sLIS = "";
                csCON = new SQLiteConnection(csGLO.sAccDAT);
                SQLiteCommand csCMD = csCON.CreateCommand();
                csCON.Open();
                // Reads every unread MSJ message for all users; the loop keeps only those
                // addressed to this client's user.
                csCMD.CommandText = "SELECT * FROM MSG WHERE MSGTIP='MSJ' AND MSGREC='NO' ORDER BY MSGNUM";
                csMSG = csCMD.ExecuteReader();
                while (csMSG.Read()) {
                    string sENVIA = csCLI.User.sUSU;
                    string sRECIBE = csMSG["USUREC"].ToString();
                    //Utilizar solo los Tres Primeros Caracteres
                    if (sENVIA[3] == 'X') {
                        // For example, user "ABCX2" has 'X' at index 3, so both codes are cut to
                        // three characters and a message for "ABC01" also matches. Such a
                        // recipient code must be at least three characters long.
                        sENVIA = sENVIA.Substring(0, 3);
                        sRECIBE = sRECIBE.Substring(0, 3);
                    }
                    if (sRECIBE == sENVIA) {
                        // Each match adds "©MSG÷number#sender#sent#subject#text". The values are
                        // joined raw, so a '#' inside the text merges with the separators.
                        sLIS += "©MSG÷" + csMSG["MSGNUM"] + "#" + csMSG["USUENV"] + "#" + csMSG["FECENV"] + "#" + csMSG["MSGDES"] + "#" + csMSG["MSGTXT"];
                    }
                }
                // The reader and connection are closed before anything is sent. The catch below
                // repeats this because there is no finally.
                csMSG.Close();
                csCON.Close();
                if (sLIS != "") csCLI.Enviar("@LIS>" + sLIS);
            } catch (Exception ex) {
                if (csMSG != null) csMSG.Close();
                if (csCON != null) csCON.Close();
                csGLO.frmMAIN.GzINF.Add(Global.LogKAO, "SCK004", ex.Message, Color.Red);
            }
        }

        private void csSER_OnSerConectado(Servidor zSER, bool bOK) {
            try {
                // A listener that dies by itself leaves csSER null, so the timer restarts it.
                if (!bOK && zSER == this.csSER) this.csSER = null;
                csGLO.frmMAIN.pictureBoxCON.Enabled = bOK;
                csGLO.frmMAIN.toolStripStatusLabelINF.Text = bOK ? "Conectado: Puerto " + csGLO.iPort : "Desconectado";
                csGLO.frmMAIN.toolStripStatusLabelINF.ForeColor = bOK ? Color.Black : Color.Red;
                csGLO.frmMAIN.GzINF.Add(bOK ? Global.LogOKI : Global.LogKAO, "SERVER", csGLO.frmMAIN.toolStripStatusLabelINF.Text, bOK ? Color.Black : Color.Red);
            } catch { }
        }

        private void csSER_OnSerError(Servidor zSER, string sCOD, string sTXT) {
            csGLO.frmMAIN.GzINF.Add(Global.LogKAO, sCOD, sTXT, Color.Red);
        }

        private void csSER_OnCliError(Cliente zCLI, string sCOD, string sTXT) {
            csGLO.frmMAIN.GzINF.Add(Global.LogKAO, sCOD, zCLI.User.sUSU + " " + sTXT, Color.Red);
        }

        private void csSER_OnCliConectado(Cliente zCLI, bool bOK) {
            try {
                if (bOK) {
                    // A new connection is only logged; the client is not in hLisCLI until Validar
                    // accepts it.
                    csGLO.frmMAIN.GzINF.Add(Global.LogINF, "SERVER", "Conexion de " + zCLI.IPPublica, Color.Blue);
                } else {
                    lock (oBloqueo) {
                        // Copy, remove and swap, so readers of the old list never see it change.
                        // Removing a client that never validated does nothing.
                        List<Cliente> hNUE = new List<Cliente>(this.hLisCLI);
                        hNUE.Remove(zCLI);
                        this.hLisCLI = hNUE;
                    }
                    // Removes the user-list row by session id, whether or not the client
                    // validated.
                    this.csUSU.Del(zCLI.User.sSES);
                    csGLO.frmMAIN.GzINF.Add(Global.LogUSU, zCLI.User.sUSU, "Desconectado " + zCLI.User.sORD, Color.Blue);
                }
            } catch (Exception ex) {
                csGLO.frmMAIN.GzINF.Add(Global.LogKAO, "SCK005", ex.Message, Color.Red);
            }
        }

        private void csSER_OnCliMensaje(Cliente zCLI, Mensaje zMSG) {
            string sCMD = "";
            // "@$" (the other end leaves) arrives after the client was disconnected.
            if (!zCLI.Conectado) return;
            try {
                string sTXT = zMSG.Texto;
                // GetFileName keeps only the last path part of "NOM", so a name like "..\X\A.REC"
                // is written or read as "A.REC" inside the target folder.
                string sNOM = Path.GetFileName(this.Campo(sTXT, "NOM"));
                // Minute-precision stamp, year first, used for the MSG rows and the order
                // register.
                string sFEC = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
                // The head is the text before the first '©'; "@GET>©NOM÷A.TXT" gives "@GET>".
                sCMD = sTXT.Split('©')[0];
                // Any other command before login throws here, so the catch answers @ERR and drops
                // the client.
                if (sCMD != "@USU>" && !zCLI.User.bVAL) throw new Exception("Usuario no Validado");
                switch (sCMD) {
                    case "@USU>":
                        this.Validar(zCLI, sTXT);
                        break;
                    case "@OKM>":
                        // Marks message NUM as received. If no row changes, the number was unknown
                        // and the client gets an error.
                        SQLiteCommand csOKM = new SQLiteCommand("UPDATE MSG SET MSGREC='SI', FECREC=@FECREC WHERE MSGNUM=@MSGNUM");
                        csOKM.Parameters.AddWithValue("@FECREC", sFEC);
                        csOKM.Parameters.AddWithValue("@MSGNUM", this.Campo(sTXT, "NUM"));
                        if (this.Grabar(csOKM) == 0) throw new Exception("Mensaje no Existe");
                        break;
                    case "@MSG>":
                        string sDES = this.Campo(sTXT, "DES");
                        string sMSG = this.Campo(sTXT, "TXT");
                        // A message from the PDA is stored as already received and addressed to
                        // "SERV".
                        SQLiteCommand csMSG = new SQLiteCommand("INSERT INTO MSG (EMPCOD, MSGTIP, MSGDES, MSGTXT, MSGREC, USUENV, USUREC, FECENV, FECREC, MSGDAT) VALUES (@EMPCOD, 'MSJ', @MSGDES, @MSGTXT, 'SI', @USUENV, 'SERV', @FECENV, @FECREC, '')");
                        // Objeto holds the TObjeto that Validar sets before bVAL becomes true, so
                        // the cast holds once the check above has passed.
                        csMSG.Parameters.AddWithValue("@EMPCOD", ((TObjeto)zCLI.Objeto).sEMPCOD);
                        csMSG.Parameters.AddWithValue("@MSGDES", sDES);
                        csMSG.Parameters.AddWithValue("@MSGTXT", sMSG);
                        csMSG.Parameters.AddWithValue("@USUENV", zCLI.User.sUSU);
                        csMSG.Parameters.AddWithValue("@FECENV", sFEC);
                        csMSG.Parameters.AddWithValue("@FECREC", sFEC);
                        this.Grabar(csMSG);
                        csGLO.frmMAIN.listBoxMSG.Items.Add(sFEC + " " + zCLI.User.sUSU + ": " + sDES);
                        string sINF = "Mensaje de " + zCLI.User.sUSU + " (" + sFEC + ")";
                        // VerMensaje is marshalled to the form's thread when the message arrives
                        // on another one.
                        if (csGLO.frmMAIN.InvokeRequired) {
                            csGLO.frmMAIN.BeginInvoke(csGLO.frmMAIN.VerMensaje, sINF, sDES, sMSG);
                        } else {
                            csGLO.frmMAIN.VerMensaje(sINF, sDES, sMSG);
                        }
                        break;
                    case "@FIC>":
                        if (sNOM == "" || zMSG.Fichero == null) throw new Exception("Fichero Vacio");
                        // Files ending in .LIQ go to sPathLIQ. Any other file goes to sPathREC,
                        // and CargarREC then reloads what was received.
                        if (sNOM.ToUpper().EndsWith(".LIQ")) {
                            File.WriteAllBytes(csGLO.sPathLIQ + sNOM, zMSG.Fichero);
                        } else {
                            File.WriteAllBytes(csGLO.sPathREC + sNOM, zMSG.Fichero);
                            csGLO.CargarREC();
                        }
                        csGLO.frmMAIN.GzINF.Add(Global.LogINF, zCLI.User.sUSU, "Fichero Recibido " + sNOM, Color.Blue);
                        break;
                    case "@GET>":
                        // "@GET>" only serves files from sPathENV, and a missing NOM or file
                        // becomes an error reply.
                        if (sNOM == "" || !File.Exists(csGLO.sPathENV + sNOM)) throw new Exception("Fichero no Existe " + sNOM);
                        // The file returns as an "@FIC>" message, the same form a PDA uses to
                        // upload.
                        zCLI.Enviar("@FIC>©NOM÷" + sNOM, File.ReadAllBytes(csGLO.sPathENV + sNOM));
                        break;
                    case "@LIS>":
                        // Lists the sPathENV files whose names begin with the user code (its first
                        // three characters for an 'X' user), one "©DAT÷name" each; "@LIS>" alone
                        // when none match.
                        string sCOD = zCLI.User.sUSU;
                        //Utilizar solo los Tres Primeros Caracteres
                        if (sCOD[3] == 'X') sCOD = sCOD.Substring(0, 3);
                        string sLIS = "@LIS>";
                        foreach (FileInfo fiENV in new DirectoryInfo(csGLO.sPathENV).GetFiles()) {
                            if (fiENV.Name.StartsWith(sCOD)) sLIS += "©DAT÷" + fiENV.Name;
                        }
                        zCLI.Enviar(sLIS);
                        break;
                    case "@PED>":
                        // Each "@PED>" appends one register to the orders table in sPathCFG,
                        // filled from the message fields plus the user and the time.
                        Tabla csTAB = new Tabla();
                        if (!csTAB.Open(csGLO.sPathCFG + csGLO.SERPED)) throw new Exception("Tabla de Pedidos no Disponible");
                        Register csREG = new Register();
                        csREG.SetDato(new Dato("PEDUSU", zCLI.User.sUSU));
                        csREG.SetDato(new Dato("PEDNUM", this.Campo(sTXT, "NUM")));
                        csREG.SetDato(new Dato("PEDFEC", sFEC));
                        csREG.SetDato(new Dato("PEDFAC", this.Campo(sTXT, "FAC")));
                        csREG.SetDato(new Dato("PEDPED", this.Campo(sTXT, "PED")));
                        csREG.SetDato(new Dato("PEDCOB", this.Campo(sTXT, "COB")));
                        csREG.SetDato(new Dato("PEDINC", this.Campo(sTXT, "INC")));
                        csREG.SetDato(new Dato("PEDKEY", this.Campo(sTXT, "KEY")));
                        csTAB.Write(csREG);
                        csTAB.Close();
                        csGLO.frmMAIN.GzINF.Add(Global.LogINF, zCLI.User.sUSU, "Pedidos Recibidos " + this.Campo(sTXT, "NUM"), Color.Blue);
                        break;
                    default:
                        throw new Exception("Comando Desconocido");
                }
            } catch (Exception ex) {
                // The exception text is the reason sent back, so each throw above names what the
                // PDA sees.
                zCLI.Enviar("@ERR>©TXT÷" + ex.Message);
                csGLO.frmMAIN.GzINF.Add(Global.LogKAO, "SCK006", zCLI.User.sUSU + " " + sCMD + " " + ex.Message, Color.Red);
                // Enviar only queues the answer, and under Mono a socket closed at once can lose
                // it, so the drop waits a moment.
                if (!zCLI.User.bVAL) ThreadPool.QueueUserWorkItem(delegate { Thread.Sleep(500); zCLI.Desconectar(); });
            }
        }

        /// <summary>
        /// Login: the user and the PDA must be registered for the same company; throws the reason
        /// otherwise.
        /// </summary>
        private void Validar(Cliente zCLI, string sTXT) {
            TObjeto csOBJ = null;
            // Cleared first, so a repeated login that fails leaves the client unvalidated and the
            // catch then drops it.
            zCLI.User.bVAL = false;
            zCLI.User.sUSU = this.Campo(sTXT, "USU");
            zCLI.User.sORD = this.Campo(sTXT, "PDA");
            zCLI.User.sTIP = this.Campo(sTXT, "TIP");
            zCLI.User.sVER = this.Campo(sTXT, "VER");
            zCLI.User.sHOR = DateTime.Now.ToString("HH:mm");

            SQLiteConnection csCON = new SQLiteConnection(csGLO.sAccCFG);
            try {
                SQLiteCommand csCMD = csCON.CreateCommand();
                csCON.Open();
                // The inner join needs the user and the PDA to share EMPCOD. The left join keeps
                // the row when the company has no EMP entry; its columns are then DBNull and read
                // as "".
                csCMD.CommandText = "SELECT USU.EMPCOD AS USUEMP, EMP.* FROM USU INNER JOIN PDA ON PDA.EMPCOD = USU.EMPCOD LEFT JOIN EMP ON EMP.EMPCOD = USU.EMPCOD WHERE USU.USUCOD=@USUCOD AND PDA.PDACOD=@PDACOD";
                csCMD.Parameters.AddWithValue("@USUCOD", zCLI.User.sUSU);
                csCMD.Parameters.AddWithValue("@PDACOD", zCLI.User.sORD);
                SQLiteDataReader csDAT = csCMD.ExecuteReader();
                // Only the first matching row is used.
                if (csDAT.Read()) {
                    csOBJ = new TObjeto();
                    csOBJ.sEMPCOD = csDAT["USUEMP"].ToString();
                    csOBJ.sEMPPSW = csDAT["EMPPSW"].ToString();
                    csOBJ.sEMPMAI = csDAT["EMPMAI"].ToString();
                    csOBJ.sEMPPOP = csDAT["EMPPOP3"].ToString();
                    csOBJ.sEMPSMT = csDAT["EMPSMTP"].ToString();
                    csOBJ.sBZNUSU = csDAT["EMPUSU"].ToString();
                    csOBJ.sUNIUSU = csDAT["UNIUSU"].ToString();
                    csOBJ.sUNIPSW = csDAT["UNIPSW"].ToString();
                    csOBJ.sUNIIPE = csDAT["UNIIPE"].ToString();
                    csOBJ.sUNIDIR = csDAT["UNIDIR"].ToString();
                }
                csDAT.Close();
            } finally {
                csCON.Close();
            }
            if (csOBJ == null) throw new Exception("Usuario o PDA no Registrados en la misma Empresa");

            // Objeto is set before bVAL, so no validated client is seen without its company data.
            zCLI.Objeto = csOBJ;
            zCLI.User.bVAL = true;
            this.csUSU.Set(zCLI.User.sUSU, zCLI.User.sORD, zCLI.User.sTIP, zCLI.User.sVER, zCLI.User.sSES, zCLI.User.sHOR);
            lock (oBloqueo) {
                List<Cliente> hNUE = new List<Cliente>(this.hLisCLI);
                // A repeated login by the same client is not added twice.
                if (!hNUE.Contains(zCLI)) hNUE.Add(zCLI);
                this.hLisCLI = hNUE;
            }
            // The first reply after a login carries the session id; the version file and the
            // pending messages follow it.
            zCLI.Enviar("@USU>©SES÷" + zCLI.User.sSES);
            if (File.Exists(csGLO.sPathCFG + Global.CFGVER)) {
                zCLI.Enviar("@FIC>©NOM÷" + Global.CFGVER, File.ReadAllBytes(csGLO.sPathCFG + Global.CFGVER));
            }
            this.EnviarLISMSG(zCLI);
            csGLO.frmMAIN.GzINF.Add(Global.LogUSU, zCLI.User.sUSU, "Conectado " + zCLI.User.sORD + " " + zCLI.User.sTIP + " " + zCLI.User.sVER, Color.Blue);
        }

        /// <summary>Runs an INSERT/UPDATE on the data database; returns the rows touched.</summary>
        private int Grabar(SQLiteCommand csCMD) {
            // Each write opens its own connection on the data database and closes it whatever
            // happens. The caller's command only receives that connection.
            SQLiteConnection csCON = new SQLiteConnection(csGLO.sAccDAT);
            try {
                csCMD.Connection = csCON;
                csCON.Open();
                return csCMD.ExecuteNonQuery();
            } finally {
                csCON.Close();
            }
        }

        /// <summary>The value of the field "©KEY÷value" in a command's text, "" when absent.</summary>
        private string Campo(string sTXT, string sKEY) {
            // The first matching field wins. For "@USU>©USU÷ABC©PDA÷07", key "PDA" gives "07". The
            // head never matches because it does not start with "KEY÷", and a value cannot contain
            // '©'.
            foreach (string sCAM in sTXT.Split('©')) {
                if (sCAM.StartsWith(sKEY + "÷")) return sCAM.Substring(sKEY.Length + 1);
            }
            return "";
        }
    }
}
