/*
 * Holds the server's shared paths, connection strings and update list, and moves files between the
 * local rec and env folders and each company's UNIDIR folder. The constructor derives every path
 * and connection string from the program folder, creates the working folders, prunes seg and
 * empties tmp; every other method reads what it sets. TraspasoREC pushes local rec files out to
 * UNIDIR\rec\, while TraspasoENV pulls UNIDIR\env\ files in, turning .MSJ files into MSG rows
 * through CargarMSJ and handing .IN loads to SqliteIN. Each Traspaso method ends by rebuilding its
 * list view through CargarREC or CargarENV. EnviarMSJ later delivers the pending MSG rows to
 * connected clients or by mail.
 */
namespace PDAServer {
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Net.Mail;
    using System.Text;
    using System.Windows.Forms;
    using PDAServer.Acceso;
    using PDAServer.Socker;
    using EltaRia.Componentes;
    using EltaRia.Conexion;

    public class Global {

        public const string APPNOM = "PDAServer";
        public const string APPVER = "660";
        public const string APPFEC = "2024/09/02";
        public const string APPREG = "PSV";
        public const string CFGVER = "CFG_V4.RXT";
        public const string SERENV = "srvenv.tb";
        public const string PDASER = "pdaserver.tb";
        public const string VERUNX = "2012/12/12 00:00";

        public const string UNX_NO = "UNX_NO";//Directorio de Envio para UNIX es erroneo
        public const string UNX_SI = "UNX_SI";//Directorio de envio para UNIX es OK

        /// <summary>
        /// Level codes 0 to 9, passed first to GzINF.Add; in this file LogOKI goes with black
        /// success lines, LogINF with blue notices and LogKAO with red failures.
        /// </summary>
        public const int LogOKI = 0;
        public const int LogKAO = 1;
        public const int LogNUL = 2;
        public const int LogINF = 3;
        public const int LogALE = 4;
        public const int LogDEB = 5;
        public const int LogUSU = 6;
        public const int LogMAI = 7;
        public const int LogPRN = 8;
        public const int LogDOC = 9;

        public FMain frmMAIN;
        public UCAnt csANT;
        public UCWeb csWEB;
        public SerSocket sckSER;
        /// <summary>
        /// The orders table name carries the year taken at construction, so a server left
        /// running past New Year keeps the old year's name.
        /// </summary>
        public string SERPED = "srvped." + DateTime.Now.ToString("yyyy") + ".tb";

        public int LicenciasTotales = 0;//Nº de Licencias Totales
        public int LicenciasActivas = 0;//Nº de Licencias Activas
        public string ClaveTotales = "";//Clave del Nº de Licencias
        public string ClaveActivas = "";//Clave del Nº de Activos
        public string FechaUltima = "";//Fecha de la ultima conexion

        public int iNumPDA = 0;//Numero de PDAs
        public int iPort = 6600;//Puerto
        public string sPdaADM = "Z6600Z";//PDA para convertirse en Administrador
        public string sPath = "";//Directorio Actual
        public string sPathACT = "";//Directorio de Actualizaciones
        public string sPathCFG = "";//Directorio de Configuraciones
        public string sPathENV = "";//Directorio de Datos de Envio
        public string sPathLIQ = "";//Directorio de Liquidaciones
        public string sPathLOG = "";//Directorio de Ficheros de Log
        public string sPathREC = "";//Directorio de Datos de Recepcion
        public string sPathPRO = "";//Directorio de Procesos
        public string sPathFIC = "";//Directorio de Ficheros
        public string sPathSEG = "";//Directorio de Seguimientos
        public string sPathPLT = "";//Directorio de Plantillas
        public string sPathTMP = "";//Directorio de Temporales

        public List<Version> hActVER = new List<Version>();//Actualizaciones

        public string sAccCFG = "";//Cadena de Conexion
        public string sPthCFGJournal = "";//Ruta del Fichero de Journal
        public string sAccDAT = "";//Cadena de Conexion de Datos

        /// <summary>
        /// Runs in a fixed order: sckSER first, then the paths, connection strings, update list,
        /// folders and cleanup. Every step after the paths depends on sPath, and each folder step
        /// swallows its own errors, so disk problems there do not stop construction.
        /// </summary>
        public Global(FMain frmMAIN) {
            this.frmMAIN = frmMAIN;
            this.sckSER = new SerSocket(this);
            //Crear los Directorios
            // CodeBase is a file URI; its LocalPath is the program's folder on Windows and on Linux.
            // Every sPath* folder below ends in the system's separator, so file names are appended
            // directly.
            this.sPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            this.sPath = sPath + Path.DirectorySeparatorChar;
            // Only act and bd get paths without being created below; the other nine folders are
            // created if absent.
            this.sPathACT = this.sPath + "act" + Path.DirectorySeparatorChar;
            this.sPathCFG = this.sPath + "bd" + Path.DirectorySeparatorChar;
            this.sPathENV = this.sPath + "env" + Path.DirectorySeparatorChar;
            this.sPathLIQ = this.sPath + "liq" + Path.DirectorySeparatorChar;
            this.sPathLOG = this.sPath + "log" + Path.DirectorySeparatorChar;
            this.sPathREC = this.sPath + "rec" + Path.DirectorySeparatorChar;
            this.sPathPRO = this.sPath + "pro" + Path.DirectorySeparatorChar;
            this.sPathFIC = this.sPath + "fic" + Path.DirectorySeparatorChar;
            this.sPathSEG = this.sPath + "seg" + Path.DirectorySeparatorChar;
            this.sPathPLT = this.sPath + "plt" + Path.DirectorySeparatorChar;
            this.sPathTMP = this.sPath + "tmp" + Path.DirectorySeparatorChar;
            
            // Both databases live in the bd folder; the journal path is the name SQLite gives the
            // rollback journal of pdasercfg.db3.
            this.sAccCFG = "Data Source=" + this.sPathCFG + "pdasercfg.db3;Version=3";
            this.sAccDAT = "Data Source=" + this.sPathCFG + "pdaserdat.db3;Version=3";
            this.sPthCFGJournal = this.sPathCFG + "pdasercfg.db3-journal";

            this.hActVER.Add(new Version("PDAServer.exe"));
            this.hActVER.Add(new Version("EltaRia.dll"));
            this.hActVER.Add(new Version("ICSharpCode.SharpZipLib.dll"));
            this.hActVER.Add(new Version("sqlceme30.dll"));
            this.hActVER.Add(new Version("sqlceqp30.dll"));
            this.hActVER.Add(new Version("sqlcese30.dll"));
            this.hActVER.Add(new Version("System.Data.SQLite.dll"));
            this.hActVER.Add(new Version("System.Data.SqlServerCe.dll"));
            this.hActVER.Add(new Version("tvnserver.exe"));
            this.hActVER.Add(new Version("Actualizar.exe"));

            // One try covers all nine folders, so if one Create throws, the folders after it in
            // this list are skipped and the error is dropped.
            try {
                DirectoryInfo csENV = new DirectoryInfo(this.sPathENV);
                if (!csENV.Exists) csENV.Create();
                DirectoryInfo csLIQ = new DirectoryInfo(this.sPathLIQ);
                if (!csLIQ.Exists) csLIQ.Create();
                DirectoryInfo csLOG = new DirectoryInfo(this.sPathLOG);
                if (!csLOG.Exists) csLOG.Create();
                DirectoryInfo csREC = new DirectoryInfo(this.sPathREC);
                if (!csREC.Exists) csREC.Create();
                DirectoryInfo csPRO = new DirectoryInfo(this.sPathPRO);
                if (!csPRO.Exists) csPRO.Create();
                DirectoryInfo csFIC = new DirectoryInfo(this.sPathFIC);
                if (!csFIC.Exists) csFIC.Create();
                DirectoryInfo csSEG = new DirectoryInfo(this.sPathSEG);
                if (!csSEG.Exists) csSEG.Create();
                DirectoryInfo csPLT = new DirectoryInfo(this.sPathPLT);
                if (!csPLT.Exists) csPLT.Create();
                DirectoryInfo csTMP = new DirectoryInfo(this.sPathTMP);
                if (!csTMP.Exists) csTMP.Create();
            }catch { }

            //Eliminar Ficheros de Seguimiento de mas de 15 dias
            try {
                // The cutoff is fifteen days before now, and a seg file last accessed before it is
                // deleted: a file last read 16 days ago goes, one read 14 days ago stays. Only
                // files directly in seg are checked.
                DateTime FecSEG = DateTime.Now.AddDays(-15);
                FileInfo[] hFILES = new DirectoryInfo(this.sPathSEG).GetFiles();
                foreach (FileInfo fiSEG in hFILES) {
                    if (fiSEG.LastAccessTime.Ticks < FecSEG.Ticks) {
                        fiSEG.Delete();
                    }
                }
            } catch { }

            //Limpiar los Ficheros Temporales
            try {
                // Every start empties the top level of tmp; subfolders are left alone, and a file
                // that cannot be deleted ends the loop with the error dropped.
                FileInfo[] hFILES = new DirectoryInfo(this.sPathTMP).GetFiles();
                foreach (FileInfo fiTMP in hFILES) {
                    fiTMP.Delete();
                }
            } catch { }
        }

        /// <summary>Metodo para cargar los ficheros de REC</summary>
        public void CargarREC() {
            // The list is rebuilt from scratch: local rec files are tagged Rec, then files in the
            // first EMP row's UNIDIR\rec\ are tagged Unix. Errors in the local part are ignored;
            // any error in the remote part, a missing folder included, is reported as GLO007 and
            // leaves the local rows in place.
            try {
                this.frmMAIN.listViewREC.Items.Clear();
                DirectoryInfo csREC = new DirectoryInfo(this.sPathREC);
                FileInfo[] hFILES = csREC.GetFiles();
                foreach (FileInfo fiREC in hFILES) {
                    ListViewItem csITEM = new ListViewItem(fiREC.Name);
                    csITEM.SubItems.Add("Rec");
                    this.frmMAIN.listViewREC.Items.Add(csITEM);
                }
            } catch {

            }

            //Cargar los Datos del Local
            SQLiteConnection csCON = null;
            SQLiteCommand csCMD = null;
            SQLiteDataReader csDAT = null;
            try {
                csCON = new SQLiteConnection(this.sAccCFG);
                csCMD = csCON.CreateCommand();
                csCON.Open();
                csCMD.CommandText = "SELECT * FROM EMP";
                csDAT = csCMD.ExecuteReader();
                if (csDAT.Read()) {
                    if (csDAT.GetString(csDAT.GetOrdinal("UNIDIR")) != "") {
                        DirectoryInfo csUNIX = new DirectoryInfo(csDAT.GetString(csDAT.GetOrdinal("UNIDIR")) + @"\rec\");
                        FileInfo[] hFILES = csUNIX.GetFiles();
                        foreach (FileInfo fiREC in hFILES) {
                            ListViewItem csITEM = new ListViewItem(fiREC.Name);
                            csITEM.SubItems.Add("Unix");
                            this.frmMAIN.listViewREC.Items.Add(csITEM);
                        }
                    }
                }
                csDAT.Close();
                csCON.Close();
            }catch {
                // Closing both here means a failure does not leave the reader and connection open
                // until they are collected.
                if (csDAT != null) csDAT.Close();
                if (csCON != null) csCON.Close();
                this.frmMAIN.GzINF.Add(Global.LogKAO, "GLO007", "No hay Acceso a la Carpeta de Linux", Color.Red);
            }
        }

        /// <summary>Metodo para cargar los ficheros de ENV</summary>
        public void CargarENV() {
            // Rebuilds listViewENV from the local env folder, tagging each file Env, and checks
            // any file named version, in any letter case, against VERUNX. A failure while listing
            // is reported as GLO006; a failure reading the version file is dropped and the listing
            // goes on.
            try {
                this.frmMAIN.listViewENV.Items.Clear();
                DirectoryInfo csENV = new DirectoryInfo(this.sPathENV);
                FileInfo[] hFILES = csENV.GetFiles();
                foreach (FileInfo fiENV in hFILES) {
                    ListViewItem csITEM = new ListViewItem(fiENV.Name);
                    csITEM.SubItems.Add("Env");
                    this.frmMAIN.listViewENV.Items.Add(csITEM);

                    //Comprobar la version de Unix
                    if (fiENV.Name.ToLower() == "version") {
                        FileStream csFST = null;
                        StreamReader csSTR = null;
                        try {
                            csFST = new FileStream(fiENV.FullName, FileMode.Open, FileAccess.Read);
                            csSTR = new StreamReader(csFST);
                            string sVER = "";
                            // Only the first line counts, and an empty file skips the check.
                            if ((sVER = csSTR.ReadLine()) != null) {
                                //Fecha de la Versión
                                if (string.Compare(Global.VERUNX, sVER) > 0) {
                                    this.frmMAIN.GzINF.Add(Global.LogKAO, "SERVER", "Debe Actualizar el Unix/Linux", Color.Red);
                                }
                            }
                            csSTR.Close(); csFST.Close();
                        } catch {
                            if (csSTR != null) csSTR.Close(); if (csFST != null) csFST.Close();
                        }
                    }
                }
            }catch(Exception e){
                this.frmMAIN.GzINF.Add(Global.LogKAO, "GLO006", e.Message, Color.Red);
            }
        }

        /// <summary>
        /// Reads the whole text of sFIC and stores it as one pending MSJ row in the MSG table of
        /// the data database, with UNIX as sender, sUSU as receiver, MSGREC NO and FECREC
        /// Pendiente, which is what EnviarMSJ looks for. Returns true only when the insert reports
        /// at least one row; any failure returns false and reports GLO005, so TraspasoENV keeps the
        /// source file for another pass.
        /// </summary>
        public bool CargarMSJ(string sEMP, string sUSU, string sFIC) {
            bool bOK = false;

            SQLiteConnection csCONMSJ = null;
            SQLiteCommand csCMDMSJ = null;

            try {
                FileStream fsFILE = new FileStream(sFIC, FileMode.Open, FileAccess.Read);
                StreamReader srSTR = new StreamReader(fsFILE);
                string sMSG = srSTR.ReadToEnd();
                srSTR.Close();
                fsFILE.Close();

                csCONMSJ = new SQLiteConnection(this.sAccDAT);
                csCONMSJ.Open();
                csCMDMSJ = csCONMSJ.CreateCommand();

                // Values go in as parameters, so quotes or other text in the file body are stored
                // as they are.
                csCMDMSJ.Parameters.Add(new SQLiteParameter("@EMPCOD", sEMP));
                csCMDMSJ.Parameters.Add(new SQLiteParameter("@MSGTIP", "MSJ"));
                csCMDMSJ.Parameters.Add(new SQLiteParameter("@MSGDES", "Mensaje del UNIX"));
                csCMDMSJ.Parameters.Add(new SQLiteParameter("@MSGTXT", sMSG));
                csCMDMSJ.Parameters.Add(new SQLiteParameter("@MSGREC", "NO"));
                csCMDMSJ.Parameters.Add(new SQLiteParameter("@USUENV", "UNIX"));
                csCMDMSJ.Parameters.Add(new SQLiteParameter("@USUREC", sUSU));
                // The send time uses the same yyyy/MM/dd HH:mm text as the other timestamps in
                // this file.
                csCMDMSJ.Parameters.Add(new SQLiteParameter("@FECENV", DateTime.Now.ToString("yyyy/MM/dd HH:mm")));
                csCMDMSJ.Parameters.Add(new SQLiteParameter("@FECREC", "Pendiente"));
                csCMDMSJ.Parameters.Add(new SQLiteParameter("@MSGDAT", ""));

                csCMDMSJ.CommandText = "INSERT INTO MSG (EMPCOD, MSGTIP, MSGDES, MSGTXT, MSGREC, USUENV, USUREC, FECENV, FECREC, MSGDAT) VALUES (@EMPCOD, @MSGTIP, @MSGDES, @MSGTXT, @MSGREC, @USUENV, @USUREC, @FECENV, @FECREC, @MSGDAT)";
                if (csCMDMSJ.ExecuteNonQuery() > 0) {
                    bOK = true;
                }
                csCONMSJ.Close();
            } catch (Exception e) {
                bOK = false;
                if (csCONMSJ != null) csCONMSJ.Close();
                this.frmMAIN.GzINF.Add(Global.LogKAO, "GLO005", e.Message, Color.Red);
            }

            return bOK;
        }

        /// <summary>
        /// Walks every MSG row with MSGREC NO and delivers it by type, but only while sckSER.csSER
        /// exists and has at least one client; otherwise it returns without touching the databases.
        /// MSJ rows go to EnviarLISMSG for the first matching client, SMS rows are skipped, and
        /// EMAIL rows are mailed and marked SI. Rows this method does not mark stay pending and are
        /// read again on the next call.
        /// </summary>
        public void EnviarMSJ() {
            SQLiteConnection csCON = null;
            SQLiteCommand csCMDCFG = null;
            SQLiteCommand csCMDUSU = null;

            SQLiteConnection csCONDAT = null;
            SQLiteCommand csCMDDAT = null;
            SQLiteCommand csCMDESC = null;
            SQLiteDataReader csMSG = null;
            SQLiteDataReader csEMP = null;
            SQLiteDataReader csUSU = null;

            try {
                if (this.sckSER.csSER != null) {
                    if (this.sckSER.csSER.Clientes.Count > 0) {
                        // Two connections stay open for the whole pass: the config database for
                        // EMP and USU lookups and the data database for MSG reads and the SI
                        // update.
                        csCON = new SQLiteConnection(this.sAccCFG);
                        csCMDCFG = csCON.CreateCommand();
                        csCMDUSU = csCON.CreateCommand();
                        csCON.Open();

                        csCONDAT = new SQLiteConnection(this.sAccDAT);
                        csCMDDAT = csCONDAT.CreateCommand();
                        csCMDESC = csCONDAT.CreateCommand();
                        csCONDAT.Open();

                        csCMDDAT.CommandText = "SELECT * FROM MSG WHERE MSGREC='NO'";
                        csMSG = csCMDDAT.ExecuteReader();
                        while (csMSG.Read()) {
                            string sEMPCOD = csMSG.GetString(csMSG.GetOrdinal("EMPCOD"));
                            // MSGNUM is read as an integer and kept as text for the update below.
                            string sMSGNUM = csMSG.GetInt32(csMSG.GetOrdinal("MSGNUM")).ToString();
                            switch (csMSG.GetString(csMSG.GetOrdinal("MSGTIP"))) {
                                case "MSJ":
                                    //Enviar por la Conexion (Si el Destinatario Existe)
                                    foreach (Cliente csDST in this.sckSER.csSER.Clientes) {
                                        string sENVIA = csDST.User.sUSU;
                                        string sRECIBE = csMSG.GetString(csMSG.GetOrdinal("USUREC"));
                                        //Utilizar solo los Tres Primeros Caracteres
                                        if (sENVIA[3] == 'X') {
                                            sENVIA = sENVIA.Substring(0, 3);
                                            sRECIBE = sRECIBE.Substring(0, 3);
                                        }
                                        if (sRECIBE == sENVIA) {
                                            // Nothing here marks the row as received; in this
                                            // method only the EMAIL branch updates MSG.
                                            this.sckSER.EnviarLISMSG(csDST);
                                            break;
                                        }
                                    }
                                    break;
                                case "SMS":
                                    break;
                                case "EMAIL":
                                    //Obtener los Datos del Usuario de Envio
                                    string sSMTPUSU = "";
                                    string sSMTPPSW = "";
                                    string sFRADIR = "";
                                    string sPOP3DIR = "";
                                    string sSMTPDIR = "";

                                    // Mail settings come from the EMP row of the message's
                                    // company; if none is found the From address stays empty and
                                    // the message stays pending.
                                    csCMDCFG.CommandText = "SELECT * FROM EMP WHERE EMPCOD=@EMPCOD";
                                    csCMDCFG.Parameters.Clear();
                                    csCMDCFG.Parameters.AddWithValue("@EMPCOD", sEMPCOD);
                                    csEMP = csCMDCFG.ExecuteReader();
                                    if (csEMP.Read()) {
                                        sSMTPUSU = csEMP.GetString(csEMP.GetOrdinal("EMPUSU")); 
                                        sSMTPPSW = csEMP.GetString(csEMP.GetOrdinal("EMPPSW"));
                                        sFRADIR = csEMP.GetString(csEMP.GetOrdinal("EMPMAI"));
                                        sPOP3DIR = csEMP.GetString(csEMP.GetOrdinal("EMPPOP3"));
                                        sSMTPDIR = csEMP.GetString(csEMP.GetOrdinal("EMPSMTP"));
                                    }
                                    csEMP.Close();

                                    //Establecer la Direccion de Destino
                                    csCMDUSU.CommandText = "SELECT * FROM USU WHERE USUCOD=@USUCOD";
                                    csCMDUSU.Parameters.Clear();
                                    csCMDUSU.Parameters.AddWithValue("@USUCOD", csMSG.GetString(csMSG.GetOrdinal("USUREC")));
                                    csUSU = csCMDUSU.ExecuteReader();
                                    // Mail is sent only when the company has a From address and
                                    // the receiver exists in USU; that user's USUMAI becomes the
                                    // single To address.
                                    if (sFRADIR != "" && csUSU.Read()) {
                                        MailMessage csMAIL = new MailMessage();
                                        csMAIL.From = new MailAddress(sFRADIR);
                                        csMAIL.To.Add(csUSU.GetString(csUSU.GetOrdinal("USUMAI")));
                                        csMAIL.Subject = csMSG.GetString(csMSG.GetOrdinal("MSGDES"));
                                        csMAIL.Body = csMSG.GetString(csMSG.GetOrdinal("MSGTXT"));
                                        csMAIL.IsBodyHtml = false;
                                        csMAIL.Priority = MailPriority.Normal;
                                        // The host comes from EMPSMTP with the client's default
                                        // port, and the credentials from EMPUSU and EMPPSW. If
                                        // Send throws, the outer catch ends the whole pass, so
                                        // this row and the ones after it stay pending.
                                        SmtpClient csSMTP = new SmtpClient();
                                        csSMTP.Host = sSMTPDIR;
                                        csSMTP.Credentials = new NetworkCredential(sSMTPUSU, sSMTPPSW);
                                        csSMTP.Send(csMAIL);

                                        // The row is marked SI with the send time only after Send
                                        // returns, so an unsent message is picked up again on a
                                        // later call.
                                        csCMDESC.CommandText = "UPDATE MSG SET MSGREC = 'SI', FECREC = '" + DateTime.Now.ToString("yyyy/MM/dd HH:mm") + "' WHERE MSGNUM = " + sMSGNUM;
                                        csCMDESC.ExecuteNonQuery();
                                    }
                                    csUSU.Close(); 
                                    break;
                            }
                        }
                        csMSG.Close();
                        csCONDAT.Close();

                        csCON.Close();
                    }
                }
            } catch (Exception e) {
                // Any failure closes whatever readers and connections were opened and reports
                // GLO004; rows already handled in this pass keep their new state.
                if (csMSG != null) csMSG.Close();
                if (csEMP != null) csEMP.Close();
                if (csUSU != null) csUSU.Close();
                if (csCONDAT != null) csCONDAT.Close();
                if (csCON != null) csCON.Close();
                this.frmMAIN.GzINF.Add(Global.LogKAO, "GLO004", e.Message, Color.Red);
            }
        }

        /// <summary>Metodo para Traspasar los Prefijos para Utilizar UNIX</summary>
        public void TraspasoREC() {
            // Moves each local rec file to the rec subfolder of its user's company UNIDIR, except
            // files whose user is listed in listViewUSU, then refreshes the list through
            // CargarREC, even after an error.
            SQLiteConnection csCON = null;
            SQLiteCommand csCMDUSU = null;
            SQLiteCommand csCMDEMP = null;
            SQLiteDataReader csUSU = null;
            SQLiteDataReader csEMP = null;
            try {
                csCON = new SQLiteConnection(this.sAccCFG);
                csCMDUSU = csCON.CreateCommand();
                csCMDEMP = csCON.CreateCommand();
                csCON.Open();
                DirectoryInfo csREC = new DirectoryInfo(this.sPathREC);
                FileInfo[] hFILES = csREC.GetFiles();
                foreach (FileInfo fiREC in hFILES) {
                    // The first four characters of the file name are the user code: for
                    // ABC1xyz.txt the code is ABC1. A name shorter than four characters throws and
                    // ends the pass with GLO003.
                    string sUSUARIO = fiREC.Name.Substring(0, 4);

                    //Comprobar que el Usuario no esta conectado
                    bool bMOVER = true;
                    // A file for a user shown in listViewUSU stays in rec until a later call finds
                    // that user absent.
                    for (int i = 0; i < this.frmMAIN.listViewUSU.Items.Count; i++) {
                        if (this.frmMAIN.listViewUSU.Items[i].Text == sUSUARIO) {
                            bMOVER = false;
                            break;
                        }
                    }
                    //Envio
                    if (bMOVER) {
                        csCMDUSU.CommandText = "SELECT * FROM USU WHERE USUCOD=@USUCOD";
                        csCMDUSU.Parameters.Clear();
                        csCMDUSU.Parameters.AddWithValue("@USUCOD", sUSUARIO);
                        csUSU = csCMDUSU.ExecuteReader();
                        // A file whose user or company is not found, or whose company has no
                        // UNIDIR, stays in rec.
                        if (csUSU.Read()) {
                            csCMDEMP.CommandText = "SELECT * FROM EMP WHERE EMPCOD=@EMPCOD";
                            csCMDEMP.Parameters.Clear();
                            csCMDEMP.Parameters.AddWithValue("@EMPCOD", csUSU.GetString(csUSU.GetOrdinal("EMPCOD")));
                            csEMP = csCMDEMP.ExecuteReader();
                            if (csEMP.Read()) {
                                if (csEMP.GetString(csEMP.GetOrdinal("UNIDIR")) != "") {
                                    try {
                                        // Copy with overwrite followed by delete acts as a move;
                                        // if either step fails the error is dropped and the local
                                        // file stays.
                                        fiREC.CopyTo(csEMP.GetString(csEMP.GetOrdinal("UNIDIR")) + @"\rec\" + fiREC.Name, true);
                                        fiREC.Delete();
                                    } catch {

                                    }
                                }
                            }
                            csEMP.Close();
                        }
                        csUSU.Close();
                    }
                }
                csCON.Close();
            }catch(Exception e){
                if (csUSU != null) csUSU.Close();
                if (csEMP != null) csEMP.Close();
                if (csCON != null) csCON.Close();
                this.frmMAIN.GzINF.Add(Global.LogKAO, "GLO003", e.Message, Color.Red);
            }
            this.CargarREC();
        }

        /// <summary>Metodo para Traspasar los Prefijos para Utilizar UNIX</summary>
        public void TraspasoENV() {
            // Pulls files from the env subfolder of every EMP row with a UNIDIR: .MSJ files become
            // MSG rows, .IN files are moved to pro and loaded by type, and other files are moved
            // into the local env folder. An error on one file is reported as GLO002 and the next
            // file is tried; CargarENV runs at the end whether or not the pass failed.
            SQLiteConnection csCON = null;
            SQLiteCommand csCMDEMP = null;
            SQLiteCommand csCMDUSU = null;
            SQLiteDataReader csDAT = null;
            try {
                //Abrir la Conexion
                csCON = new SQLiteConnection(this.sAccCFG);
                csCMDEMP = csCON.CreateCommand();
                csCON.Open();
                csCMDEMP.CommandText = "SELECT * FROM EMP";
                csDAT = csCMDEMP.ExecuteReader();
                while (csDAT.Read()) {
                    // Rows with an empty UNIDIR, or whose env folder does not exist, are skipped
                    // without a message.
                    if (csDAT.GetString(csDAT.GetOrdinal("UNIDIR")) != "") {
                        DirectoryInfo csUNIX = new DirectoryInfo(csDAT.GetString(csDAT.GetOrdinal("UNIDIR")) + @"\env\");
                        if (csUNIX.Exists) {
                            FileInfo[] hFILES = csUNIX.GetFiles();
                            foreach (FileInfo fiENV in hFILES) {
                                try {
                                    // Extensions are compared in upper case, so .msj and .Msj take
                                    // this branch too.
                                    if (fiENV.Extension.ToUpper() == ".MSJ") {
                                        // The user code is the first four characters of the file
                                        // name; the file is deleted only when CargarMSJ returns
                                        // true, otherwise it is read again on the next call.
                                        if (this.CargarMSJ(csDAT.GetString(csDAT.GetOrdinal("EMPCOD")), fiENV.Name.Substring(0, 4), fiENV.FullName)) {
                                            fiENV.Delete();
                                        }
                                    } else if (fiENV.Extension.ToUpper() == ".IN") {
                                        // DROIGES is the type kept when the user has no USUDAT.
                                        string sTIPO = "DROIGES";
                                        // The file is moved into pro before its type is known;
                                        // this method never moves it back, so a failed load leaves
                                        // it in pro.
                                        fiENV.CopyTo(this.sPathPRO + fiENV.Name, true);
                                        fiENV.Delete();

                                        //Determinar el Tipo de Fichero de Entrada
                                        FileInfo csPRO = new FileInfo(this.sPathPRO + fiENV.Name);
                                        csCMDUSU = csCON.CreateCommand();
                                        csCMDUSU.CommandText = "SELECT * FROM USU WHERE USUCOD=@USUCOD";
                                        csCMDUSU.Parameters.AddWithValue("@USUCOD", csPRO.Name.Substring(0, 4));
                                        SQLiteDataReader csUSU = csCMDUSU.ExecuteReader();
                                        if (csUSU.Read()) {
                                            // The type is the text before the first '#' in USUDAT:
                                            // for VENTANET#abc it is VENTANET, and a USUDAT with
                                            // no '#' is used whole.
                                            if (csUSU["USUDAT"].ToString().Length > 0) sTIPO = csUSU["USUDAT"].ToString().Split('#')[0];
                                        }
                                        csUSU.Close();

                                        //Procesar el Fichero
                                        bool bProceso = false;
                                        // PDAGES loads are only reported; bProceso stays false, so
                                        // .IN004 is logged as well.
                                        if (sTIPO == "PDAGES") {
                                            this.frmMAIN.GzINF.Add(Global.LogKAO, ".IN001", fiENV.Name + " Carga para PDAGES Obsoleta", Color.Red);
                                        } else if (sTIPO == "DROIPLUS" || sTIPO == "DROIGES" || sTIPO == "AUTOGES") {
                                            // Procesar receives the file name without its folder,
                                            // together with the type chosen above.
                                            SqliteIN csIN = new SqliteIN(this, this.frmMAIN.toolStripProgressBarINF);
                                            bProceso = csIN.Procesar(csPRO.Name, sTIPO);
                                        } else if (sTIPO == "VENTANET") {
                                            // VENTANET files are not loaded; they go on to the
                                            // local env folder and count as processed.
                                            csPRO.CopyTo(this.sPathENV + fiENV.Name, true);
                                            csPRO.Delete();
                                            bProceso = true;
                                        } else {
                                            this.frmMAIN.GzINF.Add(Global.LogKAO, ".IN002", fiENV.Name + " Tipo de Carga Desconocida", Color.Red);
                                        }

                                        //Informar del Resultado
                                        if (bProceso) {
                                            this.frmMAIN.GzINF.Add(Global.LogOKI, ".IN003", fiENV.Name + " Carga Procesada Correctamente", Color.Black);
                                            // After a successful load, the first connected client
                                            // matching the file's user code, with the same
                                            // three-character rule for codes whose fourth
                                            // character is X, is sent a text command carrying the
                                            // file name.
                                            foreach (Cliente csDST in this.sckSER.csSER.Clientes) {
                                                if (csDST != null) {
                                                    string sENVIA = csDST.User.sUSU;
                                                    string sRECIBE = csPRO.Name.Substring(0, 4);
                                                    //Utilizar solo los Tres Primeros Caracteres
                                                    if (sENVIA[3] == 'X') {
                                                        sENVIA = sENVIA.Substring(0, 3);
                                                        sRECIBE = sRECIBE.Substring(0, 3);
                                                    }
                                                    if (sRECIBE == sENVIA) {
                                                        csDST.Enviar("@LIS>©DAT÷"+csPRO.Name);
                                                        this.frmMAIN.GzINF.Add(Global.LogINF, csDST.User.sUSU, "Listado de Carga Envidado", Color.Blue);
                                                        break;
                                                    }
                                                }
                                            }
                                        } else {
                                            this.frmMAIN.GzINF.Add(Global.LogKAO, ".IN004", fiENV.Name + " Error al Procesar la Carga", Color.Red);
                                        }

                                    } else {
                                        // Any other extension is moved unchanged into the local
                                        // env folder, replacing a file of the same name.
                                        fiENV.CopyTo(this.sPathENV + fiENV.Name, true);
                                        fiENV.Delete();
                                    }
                                } catch (Exception e) {
                                    this.frmMAIN.GzINF.Add(Global.LogKAO, "GLO002", e.Message, Color.Red);
                                }
                            }
                        }
                    }
                }
                csDAT.Close();
                csCON.Close();
            }catch(Exception e){
                if (csDAT != null) csDAT.Close();
                if (csCON != null) csCON.Close();
                this.frmMAIN.GzINF.Add(Global.LogKAO, "GLO001", e.Message, Color.Red);
            }

            // Runs whether or not the pass failed, so listViewENV is rebuilt either way.
            this.CargarENV();
        }
    }
}
