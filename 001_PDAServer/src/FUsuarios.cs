/*
 * Maintains the USU table of the SQLite database reached through the shared Global object's
 * connection string. A list view shows code, company and name for every user, a combo box offers
 * the EMP codes, and the edit fields hold one user. Selecting a list item copies its code into the
 * code box and reloads the full row. The USUDAT column packs the type combo and the data box into
 * one string joined by '#', which LeerUSU splits and the save handler rebuilds. Save and delete
 * act on the code box, then rebuild the list, reporting results or exception messages in the
 * status label.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;

namespace PDAServer
{
    public partial class FUsuarios : Form
    {
        /// <summary>
        /// Global instance handed in by the caller; its sAccCFG is the connection string for every
        /// query here.
        /// </summary>
        private Global csGLO = null;

        public FUsuarios(Global csGLO)
        {
            this.csGLO = csGLO;
            InitializeComponent();
            // Both loads fill controls created by InitializeComponent, so they must run after it.
            ListadoEMP();
            ListadoUSU();
        }

        /// <summary>
        /// Refills the company combo with EMPCOD values in ascending order; clearing first keeps
        /// repeated calls from duplicating entries.
        /// </summary>
        private void ListadoEMP()
        {
            SQLiteConnection dbCxn = null;
            try
            {
                dbCxn = new SQLiteConnection(csGLO.sAccCFG);
                dbCxn.Open();
                SQLiteCommand dbCmd = dbCxn.CreateCommand();
                dbCmd.CommandText = "SELECT EMPCOD FROM EMP ORDER BY EMPCOD";
                SQLiteDataReader dbRdr = dbCmd.ExecuteReader();
                comboBoxEMPCOD.Items.Clear();
                while (dbRdr.Read())
                {
                    comboBoxEMPCOD.Items.Add(dbRdr.GetString(0));
                }
                dbRdr.Close();
                dbCxn.Close();
            }
            catch (Exception exc)
            {
                if (dbCxn != null) dbCxn.Close();
                toolStripStatusLabelINF.Text = exc.Message;
            }
        }

        /// <summary>
        /// Rebuilds the list from every USU row ordered by code: USUCOD as item text, then EMPCOD
        /// and USUNOM, matching the three column headers. Mail and USUDAT are not shown in the list
        /// and come only from LeerUSU.
        /// </summary>
        private void ListadoUSU()
        {
            SQLiteConnection dbCxn = null;
            try
            {
                dbCxn = new SQLiteConnection(csGLO.sAccCFG);
                dbCxn.Open();
                SQLiteCommand dbCmd = dbCxn.CreateCommand();
                dbCmd.CommandText = "SELECT * FROM USU ORDER BY USUCOD";
                SQLiteDataReader dbRdr = dbCmd.ExecuteReader();
                listViewUSU.Items.Clear();
                while (dbRdr.Read())
                {
                    ListViewItem item = new ListViewItem(dbRdr.GetString(dbRdr.GetOrdinal("USUCOD")));
                    item.SubItems.Add(dbRdr.GetString(dbRdr.GetOrdinal("EMPCOD")));
                    item.SubItems.Add(dbRdr.GetString(dbRdr.GetOrdinal("USUNOM")));
                    listViewUSU.Items.Add(item);
                }
                dbRdr.Close();
                dbCxn.Close();
            }
            catch (Exception exc)
            {
                if (dbCxn != null) dbCxn.Close();
                toolStripStatusLabelINF.Text = exc.Message;
            }
        }

        /// <summary>
        /// Loads every field of the row whose USUCOD equals the code box. When no row matches, the
        /// fields keep their previous contents.
        /// </summary>
        private void LeerUSU()
        {
            SQLiteConnection dbCxn = null;
            try
            {
                dbCxn = new SQLiteConnection(csGLO.sAccCFG);
                dbCxn.Open();
                SQLiteCommand dbCmd = dbCxn.CreateCommand();
                dbCmd.CommandText = "SELECT * FROM USU WHERE USUCOD=@USUCOD";
                dbCmd.Parameters.AddWithValue("@USUCOD", textBoxUSUCOD.Text);
                SQLiteDataReader dbRdr = dbCmd.ExecuteReader();
                if (dbRdr.Read())
                {
                    // A NULL in any of these four columns makes GetString throw, and the message
                    // goes to the status label.
                    comboBoxEMPCOD.Text = dbRdr.GetString(dbRdr.GetOrdinal("EMPCOD"));
                    textBoxUSUNOM.Text = dbRdr.GetString(dbRdr.GetOrdinal("USUNOM"));
                    textBoxUSUMAI.Text = dbRdr.GetString(dbRdr.GetOrdinal("USUMAI"));
                    // USUDAT is "type#data": the type, which TraspasoENV reads, comes first.
                    string[] sDAT = dbRdr.GetString(dbRdr.GetOrdinal("USUDAT")).Split(new char[] { '#' }, 2);
                    // Splitting with a limit of two keeps any later '#' inside the data:
                    // "PDAGES#a#b" gives type "PDAGES" and data "a#b". A value with no '#' yields
                    // a one-element array, so the data box is cleared.
                    comboBoxUSUTIP.Text = sDAT[0];
                    textBoxUSUDAT.Text = (sDAT.Length >= 2) ? sDAT[1] : "";
                }
                dbRdr.Close();
                dbCxn.Close();
            }
            catch (Exception exc)
            {
                if (dbCxn != null) dbCxn.Close();
                toolStripStatusLabelINF.Text = exc.Message;
            }
        }

        /// <summary>
        /// Saves the edit fields as an upsert: an UPDATE by code runs first, and when it changes no
        /// row an INSERT with the same parameters follows. An empty code box makes the click do
        /// nothing.
        /// </summary>
        private void toolStripButtonGUA_Click(object sender, EventArgs e)
        {
            toolStripStatusLabelINF.Text = "";
            if (textBoxUSUCOD.Text != "")
            {
                SQLiteConnection dbCxn = null;
                try
                {
                    dbCxn = new SQLiteConnection(csGLO.sAccCFG);
                    dbCxn.Open();
                    SQLiteCommand dbCmd = dbCxn.CreateCommand();
                    // All five parameters are bound once and reused by both statements; only
                    // CommandText changes between them.
                    dbCmd.Parameters.AddWithValue("@USUCOD", textBoxUSUCOD.Text);
                    dbCmd.Parameters.AddWithValue("@EMPCOD", comboBoxEMPCOD.Text);
                    dbCmd.Parameters.AddWithValue("@USUNOM", textBoxUSUNOM.Text);
                    dbCmd.Parameters.AddWithValue("@USUMAI", textBoxUSUMAI.Text);
                    // Inverse of the split in LeerUSU: type "VENTANET" with data "x#y" is stored
                    // as "VENTANET#x#y" and reads back as the same two parts. With both fields
                    // empty the stored value is "#".
                    dbCmd.Parameters.AddWithValue("@USUDAT", comboBoxUSUTIP.Text + "#" + textBoxUSUDAT.Text);
                    dbCmd.CommandText = "UPDATE USU SET EMPCOD = @EMPCOD, USUNOM = @USUNOM, USUMAI = @USUMAI, USUDAT = @USUDAT WHERE USUCOD = @USUCOD";
                    if (dbCmd.ExecuteNonQuery() <= 0)
                    {
                        dbCmd.CommandText = "INSERT INTO USU (USUCOD, EMPCOD, USUNOM, USUMAI, USUDAT) VALUES (@USUCOD, @EMPCOD, @USUNOM, @USUMAI, @USUDAT)";
                        dbCmd.ExecuteNonQuery();
                    }
                    toolStripStatusLabelINF.Text = "Registro Guardado";
                    dbCxn.Close();
                }
                catch (Exception exc)
                {
                    if (dbCxn != null) dbCxn.Close();
                    toolStripStatusLabelINF.Text = exc.Message;
                }
                // The list is rebuilt whether the save succeeded or threw.
                ListadoUSU();
            }
        }

        /// <summary>
        /// Deletes the current code's row after an OK/Cancel prompt that defaults to Cancel.
        /// </summary>
        private void toolStripButtonDEL_Click(object sender, EventArgs e)
        {
            toolStripStatusLabelINF.Text = "";
            if (textBoxUSUCOD.Text != "")
            {
                if (MessageBox.Show("Desea BORRAR el Registro", "ALERTA",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    SQLiteConnection dbCxn = null;
                    try
                    {
                        dbCxn = new SQLiteConnection(csGLO.sAccCFG);
                        dbCxn.Open();
                        SQLiteCommand dbCmd = dbCxn.CreateCommand();
                        dbCmd.Parameters.AddWithValue("@USUCOD", textBoxUSUCOD.Text);
                        dbCmd.CommandText = "DELETE FROM USU WHERE USUCOD=@USUCOD";
                        // "Registro Eliminado" shows only when a row was removed; an unknown code
                        // leaves the label blank.
                        if (dbCmd.ExecuteNonQuery() > 0)
                        {
                            toolStripStatusLabelINF.Text = "Registro Eliminado";
                        }
                        dbCxn.Close();
                    }
                    catch (Exception exc)
                    {
                        if (dbCxn != null) dbCxn.Close();
                        toolStripStatusLabelINF.Text = exc.Message;
                    }
                    ListadoUSU();
                }
            }
        }

        /// <summary>
        /// Without an e.IsSelected check, this also fires when an item is deselected and reloads
        /// that item's row.
        /// </summary>
        private void listViewUSU_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            textBoxUSUCOD.Text = e.Item.Text;
            LeerUSU();
        }

        /// <summary>
        /// Blanks all six edit fields for a new user while the list selection and combo items stay.
        /// The next save inserts only if the typed code is not already in the table.
        /// </summary>
        private void toolStripButtonNEW_Click(object sender, EventArgs e)
        {
            textBoxUSUCOD.Focus();
            textBoxUSUCOD.Text = "";
            comboBoxEMPCOD.Text = "";
            textBoxUSUNOM.Text = "";
            textBoxUSUMAI.Text = "";
            comboBoxUSUTIP.Text = "";
            textBoxUSUDAT.Text = "";
        }
    }
}
