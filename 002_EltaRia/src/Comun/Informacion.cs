/*
 * Each line given to Add goes three ways: to the screen list, where it is stamped with the time,
 * to a log file for that day with the full date and time, and to OnInfoLog subscribers without any
 * time. The list is only touched on its own thread. Failures to show or to write are swallowed, so
 * Add does not throw from either step.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EltaRia.Comun
{
    /// <summary>
    /// Signature of OnInfoLog: the image index and colour passed to Add, and the code and text
    /// joined by a space.
    /// </summary>
    public delegate void InfoLog(Int32 iIdx, String sMsg, Color eClr);

    //-----------------------------------------------------------
    //--LINEAS DE INFORMACION: LA LISTA DE LA PANTALLA Y UN FICHERO DE LOG POR DIA.
    public class Informacion
    {
        public event InfoLog OnInfoLog;

        /// <summary>
        /// This prefix is placed directly in front of the day's file name, so it must end with a
        /// folder separator.
        /// </summary>
        private String sPathLOG = "";
        private ListView listViewINF = null;
        /// <summary>
        /// Keeps appends from several threads calling Add from colliding on the same day's file.
        /// </summary>
        private Object oBloqueo = new Object();

        //-------------------------------------------------------
        public Informacion(String sPathLOG, ListView listViewINF)
        {
            this.sPathLOG = sPathLOG;
            this.listViewINF = listViewINF;
            // The list's handle is made here, on the UI thread, so that Add from other threads is
            // marshalled to it even while the list has never been shown.
            IntPtr hLIS = listViewINF.Handle;
        }

        //-------------------------------------------------------
        public void Add(Int32 iIdx, String sCOD, String sTXT, Color eClr)
        {
            // One timestamp serves the screen line, the file name and the file line, so all three
            // agree even across midnight.
            DateTime dFEC = DateTime.Now;
            String sMSG = dFEC.ToString("HH:mm:ss") + " " + sCOD + " " + sTXT;

            // A failure to show the line is swallowed, so the file and the event still get it.
            try
            {
                // Off the UI thread, BeginInvoke queues AddLista without waiting, so Add can
                // return before the row appears.
                if (listViewINF.InvokeRequired)
                {
                    listViewINF.BeginInvoke(new Action<Int32, String, Color>(this.AddLista), iIdx, sMSG, eClr);
                }
                else
                {
                    this.AddLista(iIdx, sMSG, eClr);
                }
            }
            catch
            {
            }

            lock (oBloqueo)
            {
                try
                {
                    // File.AppendAllText creates the day's file on its first line. Each later call
                    // adds one line, for example "<date> 14:05:09 CL07 text".
                    File.AppendAllText(sPathLOG + dFEC.ToString("yyyyMMdd") + ".log",
                        dFEC.ToString("yyyy/MM/dd HH:mm:ss") + " " + sCOD + " " + sTXT + Environment.NewLine);
                }
                catch
                {
                }
            }

            // The event runs on the thread that called Add, not on the UI thread.
            if (OnInfoLog != null)
            {
                OnInfoLog(iIdx, sCOD + " " + sTXT, eClr);
            }
        }

        //-------------------------------------------------------
        private void AddLista(Int32 iIdx, String sMSG, Color eClr)
        {
            // iIdx picks the row's image from the list's image list. EnsureVisible then scrolls
            // down to the new last row.
            ListViewItem xItem = new ListViewItem(sMSG, iIdx);
            xItem.ForeColor = eClr;
            listViewINF.Items.Add(xItem);
            xItem.EnsureVisible();
        }
    }
}
