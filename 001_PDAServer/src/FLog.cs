/*
 * Manages log files in csGLO.sPathLOG. They are listed newest first, and selecting a name shows
 * that file's lines in the left list box. Checkboxes mark files for deletion. The delete button is
 * enabled only while at least one item is checked, and after a delete the list is rebuilt from
 * disk. File paths are built by joining sPathLOG and the file name directly, so sPathLOG must end
 * with a directory separator.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace PDAServer
{
    public partial class FLog : Form
    {
        private Global csGLO = null;

        //
        // O.K. O.K. Visto bueno
        //
        public FLog(Global csGLO)
        {
            this.csGLO = csGLO;

            InitializeComponent();

            // Starts disabled because no item is checked yet; listViewLOG_ItemCheck keeps it in
            // step from then on.
            toolStripButtonDEL.Enabled = false;

            LeerFicheros();
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void LeerFicheros()
        {
            try
            {
                listViewLOG.Items.Clear();

                DirectoryInfo diLOG = new DirectoryInfo(csGLO.sPathLOG);
                FileInfo[] fisdir = diLOG.GetFiles();
                // Sorts ascending by last write time; the reverse that follows puts the most
                // recently written file at the top.
                Array.Sort(fisdir, delegate(FileInfo f1, FileInfo f2)
                                   {
                                       return f1.LastWriteTime.CompareTo(f2.LastWriteTime);
                                   });
                Array.Reverse(fisdir);

                foreach (FileInfo ficheros in fisdir)
                {
                    ListViewItem LSIT = new ListViewItem(ficheros.Name);

                    listViewLOG.Items.Add(LSIT);
                } // foreach
            }
            catch { } // catch
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void listViewLOG_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so Checked still holds the old value and
            // its negation is the state being applied.
            bool bActivar = !listViewLOG.Items[e.Index].Checked;

            if (!bActivar)
            {
                //---
                // Ver si alguno esta chequeado
                //---
                foreach (ListViewItem LSIT in listViewLOG.Items)
                {
                    // When the item is being unchecked, the button stays enabled only if another
                    // item is still checked. For example, with two items checked and one
                    // unchecked, the other keeps it enabled.
                    if (LSIT.Index != e.Index)
                    {
                        if (LSIT.Checked)
                        {
                            bActivar = true;
                            break;
                        } // if
                    } // if
                } // foreach
            } // if

            if (bActivar)
                toolStripButtonDEL.Enabled = true;
            else
                toolStripButtonDEL.Enabled = false;
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void listViewLOG_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            FileStream fstrLOG = null;
            StreamReader fileStmLOG = null;

            try
            {
                // Runs on deselection as well as selection. Moving from one item to another
                // therefore reads the old item's file and then the new one, and the last read is
                // what remains shown.
                fstrLOG = new FileStream(csGLO.sPathLOG + e.Item.Text, FileMode.Open, FileAccess.Read);
                fileStmLOG = new StreamReader(fstrLOG);

                string sLinea = "";
                // The viewer is cleared only after the file opened; a failed open clears it in the
                // catch and shows the error.
                listBoxLOG.Items.Clear();
                toolStripStatusLabelINF.Text = "";
                while ((sLinea = fileStmLOG.ReadLine()) != null)
                {
                    listBoxLOG.Items.Add(sLinea);
                } // while

                fileStmLOG.Close();
                fstrLOG.Close();
            }
            catch (Exception ex)
            {
                if (fileStmLOG != null) fileStmLOG.Close();
                if (fstrLOG != null) fstrLOG.Close();
                listBoxLOG.Items.Clear();
                toolStripStatusLabelINF.Text = ex.Message;
            } // catch
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void toolStripButtonTOD_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem LSIT in listViewLOG.Items)
            {
                // Each assignment raises ItemCheck, which enables the delete button when the list
                // is not empty.
                LSIT.Checked = true;
            } // foreach
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void toolStripButtonDEL_Click(object sender, EventArgs e)
        {
            FileInfo fichero = null;

            foreach (ListViewItem LSIT in listViewLOG.Items)
            {
                if (LSIT.Checked)
                {
                    //---
                    // Eliminar archivo
                    //---
                    try
                    {
                        // A file that cannot be deleted is skipped silently and the rest are still
                        // tried. It reappears, unchecked, after the reload.
                        fichero = new FileInfo(csGLO.sPathLOG + LSIT.Text);
                        fichero.Delete();
                    }
                    catch { } // catch
                }
            } // foreach

            LeerFicheros();
        }
    }
}
