/*
 * Runs the main window of a PDA server. At startup it loads the license keys and the PDA count,
 * then either starts the socket server or opens the activation window. It also hosts the update
 * and web user controls, empties the sPathPRO folder, syncs program files from the update folder
 * and prunes old logs. A one-minute timer restarts the server when it is absent, periodically
 * drops idle clients, and runs message and file transfers on a background thread that the bTIM
 * flag limits to one at a time. Every entry added to GzINF is also pushed to each connected
 * client, and every child window receives the shared Global instance csGLO.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Diagnostics;

using EltaRia;
using EltaRia.Datos;
using EltaRia.Comun;
using EltaRia.Conexion;
using EltaRia.Componentes;
using EltaRia.Gestion;

namespace PDAServer
{
    /// <summary>
    /// Signature for showing a message window from a source, a destination and a text; VerMensaje
    /// is bound to Ver_Mensaje in the constructor.
    /// </summary>
    public delegate void DelegateMensaje(String sINF, String sDES, String sMSG);

	public partial class FMain : Form
    {
#region Constantes

    /// <summary>
    /// Tab indices of tabControlGEN, which match the order the pages are added in the designer:
    /// WEB, INF, MSG, then ANT.
    /// </summary>
    public const Int32 TabWEB = 0;
    public const Int32 TabINF = 1;
    public const Int32 TabMSG = 2;
    public const Int32 TabACT = 3;

#endregion

#region Variables

        private Global          csGLO    = null;
        private Thread          thTRA    = null;
        /// <summary>
        /// True when no transfer thread is running; TraspasoGeneral sets it back in its finally
        /// block.
        /// </summary>
        private Boolean         bTIM     = true;
        /// <summary>
        /// Counts timer ticks since the last idle-client sweep.
        /// </summary>
        private Int32           iTIM     = 0;
        public  DelegateMensaje VerMensaje;

        /// <summary>
        /// Each field holds only the most recently opened window of its kind, because every button
        /// click creates a new instance.
        /// </summary>
        private FEmpresas       frmEMP   = null;
        private FUsuarios       frmUSU   = null;
        private FPdas           frmPDA   = null;
        private FActivacion     frmACT   = null;
        private FMensajes       frmMSG   = null;
        private FConfiguracion  frmCFG   = null;
        private FLog            frmLOG   = null;
        private FPedidos        frmPED   = null;
        private FLiquidacion    frmLIQ   = null;

        public  Informacion     GzINF    = null;

#endregion

#region Inicio

        public FMain()
        {
            InitializeComponent();

            CheckForIllegalCrossThreadCalls = false;

            VerMensaje = new DelegateMensaje(Ver_Mensaje);
            csGLO      = new Global(this);

            // GzINF must exist before the connect click below, because that handler's error paths
            // write to it.
            GzINF            = new Informacion(csGLO.sPathLOG,listViewINF);
            GzINF.OnInfoLog += new InfoLog(GzINF_OnInfoLog);

            // Runs toolStripButtonCON_Click synchronously, so the license counts are already set
            // when the version string below reads them.
            toolStripButtonCON.PerformClick();

            csGLO.csANT = new UCAnt(csGLO.sPath,csGLO.sPathCFG,csGLO.sPathACT,"",csGLO.sPathENV);
            // Reports the app name and version, the volume serial of drive C, the machine name and
            // both license counts as marker-tagged fields.
            csGLO.csANT.Version.Add("©VER÷#NOM:" + Global.APPNOM + "#VER:" + Global.APPVER + "#MOD:" + "0" + "#ORD:" + Ordenador.GetVolumeSerial("C") + 
                                                                                                 "#MAQ:" + Environment.MachineName + 
                                                                                                 "#LIC:" + csGLO.LicenciasTotales.ToString() + 
                                                                                                 "#LAC:" + csGLO.LicenciasActivas.ToString());
            csGLO.csANT.OnAplicacion += new UCMainAplicacion(UCMain_OnAplicacion);
            csGLO.csANT.Dock         = DockStyle.Fill;

            tabPageANT.Controls.Add(csGLO.csANT);

            csGLO.csWEB             = new UCWeb();
            csGLO.csWEB.OnAplicacion += new UCMainAplicacion(UCMain_OnAplicacion);
            csGLO.csWEB.Dock         = DockStyle.Fill;
                          
            tabPageWEB.Controls.Add(csGLO.csWEB);
        
            // Empties the sPathPRO folder on every start; a file that cannot be deleted is skipped
            // silently.
            DirectoryInfo diPRO = new DirectoryInfo(csGLO.sPathPRO);
            FileInfo[]    afc   = diPRO.GetFiles();
            foreach(FileInfo fc in afc)
            {
                try
                {
                    fc.Delete();
                }
                catch
                {}
            }

            // Files are synced before csANT connects, so the version list it sends already
            // reflects any copies made here.
            LeerVersion();
            BorrarLog();

            csGLO.csANT.Conectar();
        }

    /// <summary>
    /// Only the "Informacion" mode is handled, and oDAT must then be a string because of the cast.
    /// The text goes into the status label in red, and "Actualizar" also restores a window that may
    /// be hidden in the tray.
    /// </summary>
    protected void UCMain_OnAplicacion(Object zOBJ, String sMOD, Object oDAT)
    {
        switch(sMOD)
        {
            case "Informacion":
               toolStripStatusLabelINF.Text      = (String)oDAT;
               toolStripStatusLabelINF.ForeColor = System.Drawing.Color.Red;

               switch(oDAT.ToString())
               {
                   case "Actualizar":
                       Visible      = true;
                       WindowState  = FormWindowState.Normal;
                       GzINF.Add(Global.LogALE,"SERVER","Actualizaciones Existentes",System.Drawing.Color.Black);
                       break;
               }
               break;
        }
    }

    private void GzINF_OnInfoLog(Int32 iIdx,String sMsg,Color eClr)
    {
        foreach(Cliente client in csGLO.sckSER.hLisCLI)
        {
            if (client != null && client.Conectado)
            {
                client.Enviar("@LOG>"+"©IDX÷"+ iIdx.ToString() + "©TXT÷" + sMsg + "©COL÷" + eClr.Name);
            }
        }
    }

    private void Ver_Mensaje(String sINF,String sDES,String sMSG)
    {
        // Opens a new modeless window on every call, so several messages can be shown at once.
        FMensaje frmMEN = new FMensaje(csGLO);
        frmMEN.Visualizar(sINF,sDES,sMSG);
        frmMEN.Show();
    }

    private void LeerVersion()
    {
        FileInfo cFIL = null;

        String   sVER = "";
        String   sFEC = "";
        FileInfo aFIL = null;

        String   sFAC = "";
        String   sFAP = "";
        System.Version vFAC = null;
        System.Version vVER = null;
        
        // For each tracked file, compares the copy in sPath with the one in sPathACT, copies the
        // update over when it is newer, and records the resulting version and date on the entry.
        foreach (Version v in csGLO.hActVER)
        {
            cFIL = new FileInfo(csGLO.sPath + v.sNOM);
            if (cFIL.Exists)
            {
                sVER = FileVersionInfo.GetVersionInfo(cFIL.FullName).FileVersion; 
                sFEC = cFIL.LastWriteTime.ToString("yyyy/MM/dd HH:mm");

                aFIL = new FileInfo(csGLO.sPathACT + cFIL.Name);
                if (aFIL.Exists)
                {
                    sFAC = FileVersionInfo.GetVersionInfo(csGLO.sPathACT + cFIL.Name).FileVersion;
                    sFAP = aFIL.LastWriteTime.ToString("yyyy/MM/dd HH:mm");
                    
                    if (sFAC == null || sFAC == "")
                    {
                        sVER = "0.0.0.0";
                        if (String.Compare(sFAP,sFEC) > 0)
                        {
                            try
                            {
                                // A failed copy is ignored, and the entry then keeps the local
                                // file's date.
                                aFIL.CopyTo(cFIL.FullName,true);
                                sFEC = sFAP;
                            }
                            catch
                            {}
                        }
                    }
                    // Versions are compared part by part as numbers (10.0 is newer than 9.0); a
                    // version that does not parse is compared as text.
                    else if (System.Version.TryParse(sFAC, out vFAC) && System.Version.TryParse(sVER, out vVER) ? vFAC > vVER : String.Compare(sFAC, sVER) > 0)
                    {
                        try
                        {
                            aFIL.CopyTo(cFIL.FullName, true);
                            sVER = sFAC;
                            sFEC = sFAP;
                        }
                        catch
                        { }
                    }
                }

                v.sVER = sVER;
                v.sFEC = sFEC;
            }
            else
            {
                // If the file is missing locally, the update copy's version and date are recorded
                // and it is copied in. With no copy on either side, the entry keeps the values it
                // already had.
                aFIL = new FileInfo(csGLO.sPathACT + cFIL.Name);
                if (aFIL.Exists)
                {
                    sFAC = FileVersionInfo.GetVersionInfo(aFIL.FullName).FileVersion;
                    sFAP = aFIL.LastWriteTime.ToString("yyyy/MM/dd HH:mm");
                    // Only a null version is replaced here; an empty string is stored as it is.
                    if (sFAC == null) sFAC = "0.0.0.0";
                    v.sVER = sFAC;
                    v.sFEC = sFAP;
                    try{aFIL.CopyTo(cFIL.FullName,true);}catch{}
                }
            }
            // Every entry is reported to csANT, whether or not either file exists.
            csGLO.csANT.Actualizacion.Add(v.ToString());
        }
    }

    private void BorrarLog()
    {
        try
        {
            // Cutoff is one year before now. A log last written 400 days ago is deleted, while one
            // written 300 days ago is kept.
            DateTime    dFEC = DateTime.Now.AddDays(-365);
            FileInfo[]  afc  = null;
            DirectoryInfo diLOG = new DirectoryInfo(csGLO.sPathLOG);
            afc                 = diLOG.GetFiles();
            foreach (FileInfo fc in afc)
            {
                if (fc.LastWriteTime.Ticks < dFEC.Ticks)
                {
                    fc.Delete();                
                }
            }
        }
        catch(Exception e)
        {
            GzINF.Add(Global.LogKAO,"DEL001",e.Message,System.Drawing.Color.Black);
        }
    }

#endregion

#region Botones

    /// <summary>
    /// Loads the license keys and port from the first record of pdaserver.tb, counts the rows in
    /// the PDA table, and validates the keys against drive C. It then either connects the server or
    /// opens activation.
    /// </summary>
    private void toolStripButtonCON_Click(object sender, EventArgs e)
    {
    SQLiteConnection cCON  = null;
    SQLiteDataReader dr    = null;
    Tabla            csTAB = null;
    Register         rgTAB = null;

        try
        {
            csTAB = new Tabla();
            if (csTAB.Open(csGLO.sPathCFG + "pdaserver.tb"))
            {
                rgTAB = csTAB.Read();
                if (rgTAB != null)
                {
                    csGLO.ClaveTotales  = rgTAB.GetDato("REGLIC").Texto;
                    csGLO.ClaveActivas  = rgTAB.GetDato("REGACT").Texto;
                    csGLO.FechaUltima   = rgTAB.GetDato("LICFEC").Texto;

                    csGLO.iPort = rgTAB.GetDato("SERPOR").Entero;

                    // With no separate active-license key, the active count is derived from the
                    // total key.
                    if (csGLO.ClaveActivas == "")
                    {
                        csGLO.ClaveActivas = csGLO.ClaveTotales;
                    }
                }
            }
            csTAB.Close();
        }
        catch(Exception ex)
        {
            if (csTAB != null) csTAB.Close();
            GzINF.Add(1,"TBL001",ex.Message,System.Drawing.Color.Red);
        }

        try
        {
            csGLO.iNumPDA  = 0;
            cCON           = new SQLiteConnection(csGLO.sAccCFG);
            SQLiteCommand cmSQL = cCON.CreateCommand();

            cCON.Open();
            // The PDA count comes from stepping through every row of the reader.
            cmSQL.CommandText = "SELECT * FROM PDA";
            dr                = cmSQL.ExecuteReader(); 
            while(dr.Read())
            {
                csGLO.iNumPDA++;
            }            
            dr.Close();
            cCON.Close();
        }
        catch(Exception ex)
        {
            if (cCON != null) cCON.Close();
            csGLO.frmMAIN.GzINF.Add(1,"CNX020",ex.Message,System.Drawing.Color.Red);
        }        

        // A count is set only when its key is non-empty, valid, and matches this machine;
        // otherwise the previous value stays.
        if (csGLO.ClaveTotales != "" && Licencia.Validar(csGLO.ClaveTotales) && Licencia.Comprobar("PSV0" + Ordenador.GetVolumeSerial("C"),csGLO.ClaveTotales))
        {
            csGLO.LicenciasTotales = Licencia.Licencias(csGLO.ClaveTotales);
        }

        if (csGLO.ClaveActivas != "" && Licencia.Validar(csGLO.ClaveActivas) && Licencia.Comprobar("PSV0" + Ordenador.GetVolumeSerial("C"),csGLO.ClaveActivas))
        {
            csGLO.LicenciasActivas = Licencia.Licencias(csGLO.ClaveActivas);
        }            

        this.Text  = "PDAServer " + "660" + " - " + "Licencias: " + csGLO.LicenciasTotales.ToString() + " / " + csGLO.LicenciasActivas.ToString();

        // Fewer active licenses than PDAs blocks the connection. For example, 5 licenses for 7
        // PDAs opens activation, while 7 for 7 connects.
        if (csGLO.LicenciasActivas < csGLO.iNumPDA)
        {
            if (csGLO.LicenciasActivas > csGLO.iNumPDA) MessageBox.Show("Superadas las Licencias Activas\r\nVerifique el Numero de PDA'S\r\no Amplie las Licencias");
            toolStripButtonCON.Enabled = true;
            toolStripButtonACT.PerformClick();
        }
        else
        {
            csGLO.sckSER.Conectar();
        }        
    }

    private void toolStripButtonDES_Click(object sender, EventArgs e)
    {
        try
        {
            // The client is identified by the user text in column 0 and the PDA in column 1 of the
            // selected row.
            if (listViewUSU.SelectedItems.Count > 0 && csGLO.sckSER.csSER != null)
            {
                csGLO.sckSER.csSER.RemoveClient(listViewUSU.SelectedItems[0].Text,listViewUSU.SelectedItems[0].SubItems[1].Text);
                toolStripButtonDES.Enabled = false;
            }
        }
        catch
        {}
    }

    private void toolStripButtonDEL_Click(object sender, EventArgs e)
    {
        try
        {
            if (listViewENV.SelectedItems.Count > 0)
            {
                // Deletes the selected pending file from sPathENV and reloads the list. The button
                // is disabled afterwards even if the file was already gone.
                FileInfo fc = new FileInfo(csGLO.sPathENV + listViewENV.SelectedItems[0].Text);
                if(fc.Exists)
                {
                    fc.Delete();
                    csGLO.CargarENV();
                }                
                toolStripButtonDEL.Enabled = false;
            }
        }
        catch
        {}
    }

    private void FMain_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Stops the socket server before the window closes.
        csGLO.sckSER.Desconectar();
    }

    private void toolStripButtonEMP_Click(object sender, EventArgs e)
    {
        frmEMP = new FEmpresas(csGLO);
        frmEMP.Show();
    }

    private void toolStripButtonUSU_Click(object sender, EventArgs e)
    {
        frmUSU = new FUsuarios(csGLO);
        frmUSU.Show();
    }

    private void toolStripButtonPDA_Click(object sender, EventArgs e)
    {
        frmPDA = new FPdas(csGLO);
        frmPDA.Show();
    }

    private void FMain_SizeChanged(object sender, EventArgs e)
    {
        // Minimizing hides the form, leaving only the tray icon; a double-click on that icon shows
        // it again.
        if (WindowState == FormWindowState.Minimized)
        {
            this.Hide();
        }
    }

    private void notifyIconSER_DoubleClick(object sender, EventArgs e)
    {
        this.Show();
        WindowState = FormWindowState.Normal;
    }

    private void toolStripButtonACT_Click(object sender, EventArgs e)
    {
        frmACT = new FActivacion(csGLO);
        frmACT.Show();        
    }

    private void toolStripButtonMSG_Click(object sender, EventArgs e)
    {
        frmMSG = new FMensajes(csGLO);
        frmMSG.Show();        
    }

    private void toolStripButtonCFG_Click(object sender, EventArgs e)
    {
        frmCFG = new FConfiguracion(csGLO);
        frmCFG.Show();        
    }

    private void toolStripButtonLOG_Click(object sender, EventArgs e)
    {
        frmLOG = new FLog(csGLO);
        frmLOG.Show();        
    }

    private void toolStripButtonPED_Click(object sender, EventArgs e)
    {
        frmPED = new FPedidos(csGLO);
        frmPED.Show();        
    }

    /// <summary>
    /// Runs every 60 seconds according to the designer interval. It reconnects whenever csSER is
    /// null.
    /// </summary>
    private void timerSER_Tick(object sender, EventArgs e)
    {
        iTIM++;

        if (csGLO.sckSER.csSER == null)
        {
            csGLO.sckSER.Conectar();        
        }

        // The sweep runs only once csSER exists and iTIM exceeds 30, which is about every 31
        // minutes; while the server is absent the count keeps rising, so the first tick after it
        // returns triggers a sweep.
        if (iTIM > 30 && csGLO.sckSER.csSER != null)
        {
            iTIM = 0;
            csGLO.sckSER.csSER.RemoveLongTime(30);
        }

        // A new transfer thread starts only after the previous one has finished, so a slow
        // transfer skips ticks instead of piling up threads.
        if (bTIM == true)
        {
            bTIM = false;
            thTRA          = new Thread(TraspasoGeneral);
            thTRA.Priority = ThreadPriority.Lowest;
            thTRA.IsBackground = true;
            thTRA.Start();
        }
    }

    private void TraspasoGeneral()
    {
        try
        {
            // Runs messages, then receptions, then sends. An exception stops the rest of that
            // round and is swallowed, and the next tick retries.
            csGLO.EnviarMSJ();
            csGLO.TraspasoREC();
            csGLO.TraspasoENV();
        }
        catch
        {}
        finally
        {
            bTIM = true;
        }
    }

    /// <summary>
    /// Keeps the disconnect button enabled only while a user row is selected.
    /// </summary>
    private void listViewUSU_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (listViewUSU.SelectedItems.Count > 0)
        {
            toolStripButtonDES.Enabled = true;
        }
        else
        {
            toolStripButtonDES.Enabled = false;
        }
    }

    /// <summary>
    /// Keeps the delete button enabled only while a pending file is selected.
    /// </summary>
    private void listViewENV_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (listViewENV.SelectedItems.Count > 0)
        {
            toolStripButtonDEL.Enabled = true;
        }
        else
        {
            toolStripButtonDEL.Enabled = false;
        }
    }

    private void toolStripButtonVIE_Click(object sender, EventArgs e)
    {
    Process     cPRO = null;
    // Starts tvnserver.exe from the application folder only when it exists. Close releases the
    // Process handle without stopping the started program.
    FileInfo    aFIL = new FileInfo(csGLO.sPath + "tvnserver.exe");

        if (aFIL.Exists)
        {
            try
            {
                cPRO                  = new Process();
                cPRO.StartInfo.FileName = aFIL.FullName;
                cPRO.Start();                
                cPRO.Close();
            }
           catch(Exception ex)
           {
                if(cPRO != null) cPRO.Close();
                csGLO.frmMAIN.GzINF.Add(Global.LogKAO,"Aplicacion","VNC: " + ex.Message,Color.Red);
           }
        }
    }

    private void toolStripButtonAPP_Click(object sender, EventArgs e)
    {
    Process cPRO  = null;

        try
        {
            // Starts Actualizar.exe with "act" and this app's executable name, sleeps one second
            // on the UI thread, then exits. If the start throws, the app stays open and logs the
            // error.
            cPRO                       = new Process();
            cPRO.StartInfo.FileName    = csGLO.sPath + "Actualizar.exe";
            cPRO.StartInfo.Arguments   = "act " + Global.APPNOM + ".exe";
            cPRO.Start();

            Thread.Sleep(1000);
            Application.Exit();
        }
        catch(Exception ex)
        {
            if(cPRO != null) cPRO.Close();
            csGLO.frmMAIN.GzINF.Add(Global.LogKAO,"Actualizar",ex.Message,Color.Red);
        }
    }

    private void toolStripButtonLIQ_Click(object sender, EventArgs e)
    {
        // Opens a new liquidation window on every click, like the other window buttons.
        frmLIQ = new FLiquidacion(csGLO);
        frmLIQ.Show();        
    }

#endregion              
}
}
