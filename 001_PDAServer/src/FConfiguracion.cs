/*
 * Edits the TIPO, CODIGO and VALOR records of the CFGVER table under sPathCFG. The list view shows
 * every record, and picking one copies it into the three boxes. Save and Delete then act on the
 * record whose TIPO and CODIGO match the boxes, found by BuscarCFG. Each handler opens its own
 * Tabla and closes it on both the normal and the error path. After Save or Delete the list is
 * loaded again so it matches the file.
 */
using System;
using System.Windows.Forms;
using EltaRia.Datos;

namespace PDAServer
{
    public partial class FConfiguracion : Form
    {
        private Global csGLO = null;

        public FConfiguracion(Global csGLO)
        {
            this.csGLO = csGLO;
            InitializeComponent();
            ListadoCFG();
        }

        private void ListadoCFG()
        {
            Tabla csTAB = null;
            try
            {
                csTAB = new Tabla();
                if (csTAB.Open(csGLO.sPathCFG + Global.CFGVER))
                {
                    // Cleared only once Open succeeds, so if the table cannot be opened the old
                    // rows stay on screen.
                    listViewCFG.Items.Clear();
                    Register rgCFG = null;
                    while ((rgCFG = csTAB.Read()) != null)
                    {
                        ListViewItem item = new ListViewItem(rgCFG.GetDato("TIPO").Texto);
                        item.SubItems.Add(rgCFG.GetDato("CODIGO").Texto);
                        item.SubItems.Add(rgCFG.GetDato("VALOR").Texto);
                        listViewCFG.Items.Add(item);
                    }
                }
                csTAB.Close();
            }
            catch (Exception exc)
            {
                if (csTAB != null) csTAB.Close();
                toolStripStatusLabelINF.Text = exc.Message;
            }
        }

        /// <summary>
        /// TIPO and CODIGO together name a record: gives its index, or Count when there is none.
        /// </summary>
        private Int32 BuscarCFG(Tabla csTAB)
        {
            // iIDX counts the records read before the match. With records A/1 and B/2 and boxes
            // B/2, reading A/1 raises it to 1 and B/2 stops the loop, giving 1. With boxes C/3
            // both records are read and 2 is returned. Reading continues from the current
            // position, which is why both callers call this right after Open.
            Int32 iIDX = 0;
            Register rgCFG = null;
            while ((rgCFG = csTAB.Read()) != null)
            {
                if (rgCFG.GetDato("TIPO").Texto == textBoxTIPO.Text && rgCFG.GetDato("CODIGO").Texto == textBoxCODIGO.Text) break;
                iIDX++;
            }
            return iIDX;
        }

        private void toolStripButtonGUA_Click(object sender, EventArgs e)
        {
            toolStripStatusLabelINF.Text = "";
            // Both key fields must be filled; otherwise nothing is written and the list is not
            // reloaded. VALOR may be empty.
            if (textBoxTIPO.Text != "" && textBoxCODIGO.Text != "")
            {
                Tabla csTAB = null;
                try
                {
                    csTAB = new Tabla();
                    if (csTAB.Open(csGLO.sPathCFG + Global.CFGVER))
                    {
                        Register rgCFG = new Register();
                        rgCFG.SetDato(new Dato("TIPO", textBoxTIPO.Text));
                        rgCFG.SetDato(new Dato("CODIGO", textBoxCODIGO.Text));
                        rgCFG.SetDato(new Dato("VALOR", textBoxVALOR.Text));
                        // Replaces the record found, or adds it at the end.
                        csTAB.Write(rgCFG, BuscarCFG(csTAB));
                        toolStripStatusLabelINF.Text = "Registro Guardado";
                    }
                    csTAB.Close();
                }
                catch (Exception exc)
                {
                    if (csTAB != null) csTAB.Close();
                    toolStripStatusLabelINF.Text = exc.Message;
                }
                // Reloaded even after an error, so the list shows what the file holds.
                ListadoCFG();
            }
        }

        private void toolStripButtonDEL_Click(object sender, EventArgs e)
        {
            toolStripStatusLabelINF.Text = "";
            if (textBoxTIPO.Text != "" && textBoxCODIGO.Text != "")
            {
                // Button2 makes Cancel the default, so pressing Enter does not delete.
                if (MessageBox.Show("Desea BORRAR el Registro", "ALERTA",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    Tabla csTAB = null;
                    try
                    {
                        csTAB = new Tabla();
                        if (csTAB.Open(csGLO.sPathCFG + Global.CFGVER))
                        {
                            Int32 iIDX = BuscarCFG(csTAB);
                            // BuscarCFG returns Count when no record matches, so only a found
                            // record is touched.
                            if (iIDX < csTAB.Count)
                            {
                                // The record is blanked and the blank one removed: Save never
                                // writes a record with an empty TIPO.
                                csTAB.Write(new Register(), iIDX);
                                // BuscarCFG has moved the read position away from the start, so it
                                // is reset before Delete runs over the table.
                                csTAB.SetFirst();
                                csTAB.Delete("TIPO", "");
                                toolStripStatusLabelINF.Text = "Registro Eliminado";
                            }
                        }
                        csTAB.Close();
                    }
                    catch (Exception exc)
                    {
                        if (csTAB != null) csTAB.Close();
                        toolStripStatusLabelINF.Text = exc.Message;
                    }
                    ListadoCFG();
                }
            }
        }

        private void listViewCFG_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Runs for deselection as well as selection, without checking IsSelected, so the boxes
            // take the values of whichever item changed.
            textBoxTIPO.Text = e.Item.Text;
            textBoxCODIGO.Text = e.Item.SubItems[1].Text;
            textBoxVALOR.Text = e.Item.SubItems[2].Text;
        }

        private void toolStripButtonNEW_Click(object sender, EventArgs e)
        {
            // With TIPO and CODIGO cleared, Save does nothing until both are typed again.
            textBoxTIPO.Focus();
            textBoxTIPO.Text = "";
            textBoxCODIGO.Text = "";
            textBoxVALOR.Text = "";
        }
    }
}
