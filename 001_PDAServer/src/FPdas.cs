/*
 * Maintains the PDA table of the SQLite database reached through the shared Global object's
 * connection string. A list view shows every PDA row, a combo box offers the codes found in the
 * EMP table, and three edit fields hold one row. Picking a list item copies its code into the code
 * box and reloads that row from the database. Saving or deleting acts on whatever code the box
 * holds and then rebuilds the list. Each operation opens and closes its own connection and reports
 * success or the exception message in the status label.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;

namespace PDAServer
{
    public partial class FPdas : Form
    {
        /// <summary>
        /// Global instance handed in by the caller; its sAccCFG is the connection string used by
        /// every query in this form.
        /// </summary>
        private Global csGLO = null;

        public FPdas(Global csGLO)
        {
            this.csGLO = csGLO;
            // InitializeComponent must come first because the two loads below fill controls it
            // creates.
            InitializeComponent();
            ListadoEMP();
            ListadoPDA();
        }

        /// <summary>
        /// Refills the company combo with EMPCOD values in ascending order, clearing it first so
        /// repeated calls do not duplicate entries.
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
        /// Rebuilds the list from every PDA row ordered by code, with PDACOD as the item text and
        /// EMPCOD then PDANOM as sub-items. Columns are found by name through GetOrdinal, so SELECT
        /// * does not depend on the table's column order.
        /// </summary>
        private void ListadoPDA()
        {
            SQLiteConnection dbCxn = null;
            try
            {
                dbCxn = new SQLiteConnection(csGLO.sAccCFG);
                dbCxn.Open();
                SQLiteCommand dbCmd = dbCxn.CreateCommand();
                dbCmd.CommandText = "SELECT * FROM PDA ORDER BY PDACOD";
                SQLiteDataReader dbRdr = dbCmd.ExecuteReader();
                listViewPDA.Items.Clear();
                while (dbRdr.Read())
                {
                    ListViewItem item = new ListViewItem(dbRdr.GetString(dbRdr.GetOrdinal("PDACOD")));
                    item.SubItems.Add(dbRdr.GetString(dbRdr.GetOrdinal("EMPCOD")));
                    item.SubItems.Add(dbRdr.GetString(dbRdr.GetOrdinal("PDANOM")));
                    listViewPDA.Items.Add(item);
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
        /// Fills the company and name fields from the row whose PDACOD equals the code box. If no
        /// row matches, those fields keep whatever they showed before.
        /// </summary>
        private void LeerPDA()
        {
            SQLiteConnection dbCxn = null;
            try
            {
                dbCxn = new SQLiteConnection(csGLO.sAccCFG);
                dbCxn.Open();
                SQLiteCommand dbCmd = dbCxn.CreateCommand();
                dbCmd.CommandText = "SELECT * FROM PDA WHERE PDACOD=@PDACOD";
                dbCmd.Parameters.AddWithValue("@PDACOD", textBoxPDACOD.Text);
                SQLiteDataReader dbRdr = dbCmd.ExecuteReader();
                if (dbRdr.Read())
                {
                    // A NULL in EMPCOD or PDANOM makes GetString throw, and the message ends up in
                    // the status label.
                    comboBoxEMPCOD.Text = dbRdr.GetString(dbRdr.GetOrdinal("EMPCOD"));
                    textBoxPDANOM.Text = dbRdr.GetString(dbRdr.GetOrdinal("PDANOM"));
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
        /// Saves the edit fields as an upsert: an UPDATE by code runs first, and only when it
        /// changes no row does an INSERT with the same values follow. With an empty code box
        /// nothing happens.
        /// </summary>
        private void toolStripButtonGUA_Click(object sender, EventArgs e)
        {
            toolStripStatusLabelINF.Text = "";
            if (textBoxPDACOD.Text != "")
            {
                SQLiteConnection dbCxn = null;
                try
                {
                    dbCxn = new SQLiteConnection(csGLO.sAccCFG);
                    dbCxn.Open();
                    SQLiteCommand dbCmd = dbCxn.CreateCommand();
                    // Parameters are bound once and serve both statements, so only CommandText
                    // changes between the UPDATE and the INSERT.
                    dbCmd.Parameters.AddWithValue("@PDACOD", textBoxPDACOD.Text);
                    dbCmd.Parameters.AddWithValue("@EMPCOD", comboBoxEMPCOD.Text);
                    dbCmd.Parameters.AddWithValue("@PDANOM", textBoxPDANOM.Text);
                    dbCmd.CommandText = "UPDATE PDA SET EMPCOD = @EMPCOD, PDANOM = @PDANOM WHERE PDACOD = @PDACOD";
                    if (dbCmd.ExecuteNonQuery() <= 0)
                    {
                        dbCmd.CommandText = "INSERT INTO PDA (PDACOD, EMPCOD, PDANOM) VALUES (@PDACOD, @EMPCOD, @PDANOM)";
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
                // The list is rebuilt after a failed save as well as after a successful one.
                ListadoPDA();
            }
        }

        /// <summary>
        /// Deletes the row for the current code, but only after an OK/Cancel prompt whose default
        /// button is Cancel.
        /// </summary>
        private void toolStripButtonDEL_Click(object sender, EventArgs e)
        {
            toolStripStatusLabelINF.Text = "";
            if (textBoxPDACOD.Text != "")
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
                        dbCmd.Parameters.AddWithValue("@PDACOD", textBoxPDACOD.Text);
                        dbCmd.CommandText = "DELETE FROM PDA WHERE PDACOD=@PDACOD";
                        // The success text appears only when a row was removed; an unknown code
                        // leaves the label empty.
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
                    ListadoPDA();
                }
            }
        }

        /// <summary>
        /// e.IsSelected is not checked, so this also runs when an item loses selection and reloads
        /// that item's row.
        /// </summary>
        private void listViewPDA_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            textBoxPDACOD.Text = e.Item.Text;
            LeerPDA();
        }

        /// <summary>
        /// Blanks the edit fields for a new entry without touching the list selection or the
        /// combo's items. A later save inserts only if the typed code is not already in the table.
        /// </summary>
        private void toolStripButtonNEW_Click(object sender, EventArgs e)
        {
            textBoxPDACOD.Focus();
            textBoxPDACOD.Text = "";
            comboBoxEMPCOD.Text = "";
            textBoxPDANOM.Text = "";
        }
    }
}
