/*
 * Runs the update tab: Conectar opens a client to the update server, and on connection it sends
 * every Version entry and then every Actualizacion entry. Each reply that carries a file is saved
 * under sPathACT and announced to the host through OnAplicacion. The button hands over to
 * Actualizar.exe and ends the application. Ver is the tab's log, and both Ver and Aplicacion move
 * socket-thread calls onto the control's thread.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EltaRia.Conexion;

namespace EltaRia.Componentes
{
    //-----------------------------------------------------------
    //--PESTAÑA DE ACTUALIZACION: ENVIA AL SERVIDOR DE ACTUALIZACIONES EL REGISTRO DE VERSION Y LOS "©APP÷NOMBRE#VERSION#FECHA";
    //--EL SERVIDOR DEVUELVE CADA FICHERO MAS NUEVO COMO "©APP÷NOMBRE#VERSION#FECHA" CON SUS BYTES, QUE SE GUARDA EN sPathACT.
    public partial class UCAnt : UserControl
    {
        /// <summary>
        /// Raised on the control's thread with mode "Informacion".
        /// </summary>
        public event UCMainAplicacion OnAplicacion;
        /// <summary>
        /// Registration lines the host fills before Conectar; they are sent in list order on each
        /// connection.
        /// </summary>
        public List<String> Version = new List<String>();
        /// <summary>
        /// Sent after Version, one line per installed application.
        /// </summary>
        public List<String> Actualizacion = new List<String>();

        /// <summary>
        /// Base folder for Actualizar.exe; it is joined by plain concatenation, so it needs its
        /// trailing separator, as does sPathACT.
        /// </summary>
        private String sPath = "";
        private String sPathACT = "";
        /// <summary>
        /// Replaced by a new client on each Conectar.
        /// </summary>
        private Cliente csCLI = null;

        //-------------------------------------------------------
        public UCAnt(String sPath, String sPathCFG, String sPathACT, String sPathX, String sPathENV)
        {
            InitializeComponent();

            this.sPath = sPath;
            this.sPathACT = sPathACT;
        }

        //-------------------------------------------------------
        //--SERVIDOR Y PUERTO EN appSettings: "ActualizacionServidor" Y "ActualizacionPuerto".
        public void Conectar()
        {
            try
            {
                csCLI = new Cliente();
                csCLI.OnCliConectado += new ClienteConectado(csCLI_OnCliConectado);
                csCLI.OnCliMensaje += new ClienteMensaje(csCLI_OnCliMensaje);
                csCLI.OnCliError += new ClienteError(csCLI_OnCliError);
                // A missing or non-numeric port makes Int32.Parse throw, and the error only
                // appears in the log.
                csCLI.Conectar(ConfigurationManager.AppSettings["ActualizacionServidor"],
                    Int32.Parse(ConfigurationManager.AppSettings["ActualizacionPuerto"]));
            }
            catch (Exception ex)
            {
                this.Ver("Conectar: " + ex.Message);
            }
        }

        //-------------------------------------------------------
        private void csCLI_OnCliConectado(Cliente zCLI, Boolean bOK)
        {
            if (bOK)
            {
                this.Ver("Conectado");
                foreach (String sREG in Version)
                {
                    zCLI.Enviar(sREG);
                    this.Ver("> " + sREG);
                }
                foreach (String sREG in Actualizacion)
                {
                    zCLI.Enviar(sREG);
                    this.Ver("> " + sREG);
                }
            }
            else
            {
                this.Ver("Desconectado");
            }
        }

        //-------------------------------------------------------
        private void csCLI_OnCliMensaje(Cliente zCLI, Mensaje zMSG)
        {
            String sTXT = zMSG.Texto;

            this.Ver("< " + sTXT);
            // Only messages that carry bytes and start with "©APP÷" are saved; the rest are just
            // logged.
            if (zMSG.Fichero != null && sTXT.StartsWith("©APP÷"))
            {
                // Substring(5) skips the five characters of "©APP÷". "©APP÷NAME.exe#V#F" gives
                // "NAME.exe", and GetFileName drops any folders.
                String sNOM = Path.GetFileName(sTXT.Substring(5).Split('#')[0]);
                // Does nothing when the folder already exists.
                Directory.CreateDirectory(sPathACT);
                File.WriteAllBytes(sPathACT + sNOM, zMSG.Fichero);
                this.Aplicacion("Actualizar");
            }
        }

        //-------------------------------------------------------
        private void csCLI_OnCliError(Cliente zCLI, String sCOD, String sTXT)
        {
            this.Ver(sCOD + " " + sTXT);
        }

        //-------------------------------------------------------
        //--LOS EVENTOS DEL SOCKET LLEGAN EN OTROS HILOS: LA PANTALLA SE TOCA EN EL SUYO.
        private void Ver(String sTXT)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke does not wait, so the socket thread is never blocked on the screen.
                this.BeginInvoke(new Action<String>(this.Ver), sTXT);
            }
            else
            {
                listBoxANT.Items.Add(DateTime.Now.ToString("HH:mm:ss") + " " + sTXT);
            }
        }

        //-------------------------------------------------------
        private void Aplicacion(String sDAT)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<String>(this.Aplicacion), sDAT);
            }
            else if (OnAplicacion != null)
            {
                OnAplicacion(this, "Informacion", sDAT);
            }
        }

        //-------------------------------------------------------
        //--ACTUALIZAR.EXE INSTALA LO RECIBIDO Y VUELVE A ARRANCAR LA APLICACION.
        private void buttonACT_Click(object sender, EventArgs e)
        {
            Process cPRO = null;

            try
            {
                cPRO = new Process();
                cPRO.StartInfo.FileName = sPath + "Actualizar.exe";
                // Tells the updater which program to restart after installing.
                cPRO.StartInfo.Arguments = "act PDAServer.exe";
                cPRO.Start();

                // Gives the updater a second's start before this application ends.
                Thread.Sleep(1000);
                Application.Exit();
            }
            catch (Exception ex)
            {
                if (cPRO != null) cPRO.Close();
                this.Ver("Actualizar: " + ex.Message);
            }
        }
    }
}
