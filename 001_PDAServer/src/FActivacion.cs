/*
 * Shows and saves the activation keys and the server port. The constructor fills the boxes and
 * labels from the shared Global object. Save writes the boxes into the PDASER table under
 * sPathCFG. It then presses the main window's CON button and reads the counts again, so the labels
 * show what that check left in Global.
 */
using System;
using System.Windows.Forms;
using EltaRia.Datos;
using EltaRia.Comun;

namespace PDAServer
{
    public partial class FActivacion : Form
    {
        /// <summary>
        /// Shared program state: the keys, port, license counts, config path and main window all
        /// come from here.
        /// </summary>
        private Global csGLO = null;

        public FActivacion(Global csGLO)
        {
            this.csGLO = csGLO;
            InitializeComponent();
            textBoxREGLIC.Text = csGLO.ClaveTotales;
            textBoxREGACT.Text = csGLO.ClaveActivas;
            textBoxSERPOR.Text = csGLO.iPort.ToString();
            VerLicencias();
        }

        private void VerLicencias()
        {
            labelORD.Text = "PSV0" + Ordenador.GetVolumeSerial("C");
            labelLIC.Text = csGLO.LicenciasTotales.ToString();
            labelLAC.Text = csGLO.LicenciasActivas.ToString();
        }

        /// <summary>
        /// Saves the keys and the port in the record that toolStripButtonCON_Click reads, then has
        /// the main window check them again.
        /// </summary>
        private void toolStripButtonGUA_Click(object sender, EventArgs e)
        {
            // Cleared first so that a message from an earlier save does not stay when Open returns
            // false.
            toolStripStatusLabelINF.Text = "";
            Tabla csTAB = null;
            try
            {
                csTAB = new Tabla();
                if (csTAB.Open(csGLO.sPathCFG + Global.PDASER))
                {
                    Register rgTAB = new Register();
                    rgTAB.SetDato(new Dato("REGLIC", textBoxREGLIC.Text));
                    rgTAB.SetDato(new Dato("REGACT", textBoxREGACT.Text));
                    rgTAB.SetDato(new Dato("LICFEC", DateTime.Now.ToString("yyyy/MM/dd HH:mm")));
                    rgTAB.SetDato(new Dato("SERPOR", textBoxSERPOR.Text));
                    // Only the first record is read: it is replaced, or written when there is none.
                    csTAB.Write(rgTAB, 0);
                    toolStripStatusLabelINF.Text = "Registro Guardado";
                }
                csTAB.Close();
            }
            catch (Exception exc)
            {
                if (csTAB != null) csTAB.Close();
                toolStripStatusLabelINF.Text = exc.Message;
            }
            // Runs whether or not the write worked, so the keys are checked again even after an
            // error. VerLicencias must come after it to show the new counts.
            csGLO.frmMAIN.toolStripButtonCON.PerformClick();
            VerLicencias();
        }
    }
}
