/*
 * Edits company records in the EMP table of the SQLite database whose connection string is
 * csGLO.sAccCFG. The constructor builds the controls and fills the list with each company's code
 * and name. Selecting a list item copies its code into the code box and reloads every field from
 * that row. Saving tries an UPDATE keyed on the code and falls back to an INSERT when no row
 * changed. Deleting removes the code's PDA and USU rows before the EMP row, and both actions then
 * rebuild the list. Each database action opens and closes its own connection and reports errors as
 * text in the status bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;

using EltaRia;

namespace PDAServer
    {
    /// <summary>
    /// The form keeps no record object of its own: the text boxes hold the current record, and
    /// textBoxEMPCOD is the key every read, save and delete uses.
    /// </summary>
    public class FEmpresas : System.Windows.Forms.Form
        {
        private System.Windows.Forms.ToolStrip toolStripMNU;
        private System.Windows.Forms.ToolStripButton toolStripButtonGUA;
        private System.Windows.Forms.ToolStripButton toolStripButtonDEL;
        private System.Windows.Forms.StatusStrip statusStripINF;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelINF;
        private System.Windows.Forms.GroupBox groupBoxEMP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxEMPNOM;
        private System.Windows.Forms.TextBox textBoxEMPCOD;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonNEW;
        private System.Windows.Forms.GroupBox groupBoxMAI;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxEMPUSU;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxEMPSMTP;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxEMPPSW;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxEMPPOP3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxEMPMAI;
        private System.Windows.Forms.GroupBox groupBoxUNI;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxUNIUSU;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxUNIPSW;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxUNIIPE;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxUNIDIR;
        private System.Windows.Forms.GroupBox groupBoxBZN;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxBZNUSU;
        private System.Windows.Forms.ListView listViewEMP;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// Supplies the connection string sAccCFG for every query here; it is set in the
        /// constructor and must be non-null before the list is loaded.
        /// </summary>
        private Global csGLO = null;
        
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before ListadoEMP, because the listing writes to
        /// listViewEMP and the status label, which are null until the controls are created.
        /// </summary>
        public FEmpresas(Global csGLO)
            {
            this.csGLO = csGLO;
            this.InitializeComponent();
            ListadoEMP();
            }
            private System.Windows.Forms.Label label13;
            /// <summary>
            /// Holds the part of EMPDAT after the first '#', while textBoxBZNUSU holds the part
            /// before it.
            /// </summary>
            private System.Windows.Forms.TextBox textBoxPTHDOC;

        /// <summary>
        /// Fills every text box from the EMP row whose EMPCOD equals the code box text; any
        /// exception while reading, such as a missing column, is caught and its message shown in
        /// the status bar.
        /// </summary>
        private void LeerEMP()
            {
            // An empty code skips the query entirely and leaves the fields as they are.
            if (textBoxEMPCOD.Text != "")
                {
                SQLiteConnection dbCxn = null;
                SQLiteCommand dbCmd = null;
                SQLiteDataReader dbRdr = null;
                try
                    {
                    dbCxn = new SQLiteConnection(csGLO.sAccCFG);    
                    dbCxn.Open();
                    dbCmd = dbCxn.CreateCommand();

                    dbCmd.CommandText = "SELECT * FROM EMP WHERE EMPCOD=@EMPCOD";
                    dbCmd.Parameters.AddWithValue("@EMPCOD", textBoxEMPCOD.Text);
                    dbRdr = dbCmd.ExecuteReader();
                    // When no row matches, nothing is assigned, so the boxes keep whatever values
                    // they already held.
                    if (dbRdr.Read())
                        {
                        textBoxEMPCOD.Text = dbRdr.GetString(dbRdr.GetOrdinal("EMPCOD"));
                        textBoxEMPNOM.Text = dbRdr.GetString(dbRdr.GetOrdinal("EMPNOM"));
                        textBoxEMPUSU.Text = dbRdr.GetString(dbRdr.GetOrdinal("EMPUSU"));
                        textBoxEMPPSW.Text = dbRdr.GetString(dbRdr.GetOrdinal("EMPPSW"));
                        textBoxEMPMAI.Text = dbRdr.GetString(dbRdr.GetOrdinal("EMPMAI"));
                        textBoxEMPPOP3.Text = dbRdr.GetString(dbRdr.GetOrdinal("EMPPOP3"));
                        textBoxEMPSMTP.Text = dbRdr.GetString(dbRdr.GetOrdinal("EMPSMTP"));

                        textBoxUNIUSU.Text = dbRdr.GetString(dbRdr.GetOrdinal("UNIUSU"));
                        textBoxUNIPSW.Text = dbRdr.GetString(dbRdr.GetOrdinal("UNIPSW"));
                        textBoxUNIIPE.Text = dbRdr.GetString(dbRdr.GetOrdinal("UNIIPE"));
                        textBoxUNIDIR.Text = dbRdr.GetString(dbRdr.GetOrdinal("UNIDIR"));
                        // EMPDAT packs two fields with '#': "buzon#/home/docs" gives "buzon" and
                        // "/home/docs". Text without '#' yields one element, so the path box is
                        // cleared. In "a#b#c" only "a" and "b" are used.
                        string [] bZN = dbRdr.GetString(dbRdr.GetOrdinal("EMPDAT")).Split('#');
                        textBoxBZNUSU.Text = bZN[0];
                        if (bZN.Length >= 2)
                          textBoxPTHDOC.Text = bZN[1];
                        else
                          textBoxPTHDOC.Text = "";
                        }
                    dbRdr.Close();
                    dbCxn.Close();                  
                    }
                catch(Exception exc)
                    {
                    // The reader is closed before the connection, so its statement and the file
                    // are released.
                    if (dbRdr != null)
                        dbRdr.Close();
                    if (dbCxn != null)
                        dbCxn.Close();
                    this.toolStripStatusLabelINF.Text = exc.Message; 
                    }
                }   
            }
        /// <summary>
        /// Rebuilds the list from all EMP rows ordered by EMPCOD, one item per row with the code as
        /// text and the name as a subitem.
        /// </summary>
        private void ListadoEMP()
            {
            SQLiteConnection dbCxn = null;
            SQLiteCommand dbCmd = null;
            try
                {
                dbCxn = new SQLiteConnection(csGLO.sAccCFG);    
                dbCxn.Open();
                dbCmd = dbCxn.CreateCommand();

                dbCmd.CommandText = "SELECT * FROM EMP ORDER BY EMPCOD";
                SQLiteDataReader dbRdr = dbCmd.ExecuteReader();
                // Clearing happens only after the reader has opened, so a failing query leaves the
                // previous entries on screen; a failure partway through the rows leaves a partial
                // list.
                this.listViewEMP.Items.Clear();
                while (dbRdr.Read())
                    {
                    ListViewItem item = new ListViewItem (dbRdr.GetString(dbRdr.GetOrdinal("EMPCOD")));
                    item.SubItems.Add(dbRdr.GetString(dbRdr.GetOrdinal("EMPNOM")));
                    this.listViewEMP.Items.Add(item);
                    }
                dbRdr.Close();
                dbCxn.Close();                  
                }
            catch(Exception exc)
                {
                if (dbCxn != null)
                    dbCxn.Close();
                this.toolStripStatusLabelINF.Text = exc.Message; 
                }
            }
        /// <summary>
        /// Saves the boxes as one EMP row keyed by the code, updating it if it exists and inserting
        /// it otherwise; nothing happens when the code box is empty.
        /// </summary>
        private void toolStripButtonGUA_Click(object sender, System.EventArgs e)
            {
            // The status is cleared first, so a save whose INSERT affects no rows ends with a
            // blank label rather than a stale message.
            this.toolStripStatusLabelINF.Text = "";
            if (textBoxEMPCOD.Text != "")
                {
                SQLiteConnection dbCxn = null;
                SQLiteCommand dbCmd = null;
                try
                    {
                    dbCxn = new SQLiteConnection(csGLO.sAccCFG);    
                    dbCxn.Open();
                    dbCmd = dbCxn.CreateCommand();

                    // The parameters are added once and shared by both statements below; only
                    // CommandText changes between the UPDATE and the INSERT, so both must keep
                    // using these exact names.
                    dbCmd.Parameters.AddWithValue("@EMPCOD", textBoxEMPCOD.Text);
                    dbCmd.Parameters.AddWithValue("@EMPNOM", textBoxEMPNOM.Text);
                    dbCmd.Parameters.AddWithValue("@EMPUSU", textBoxEMPUSU.Text);
                    dbCmd.Parameters.AddWithValue("@EMPPSW", textBoxEMPPSW.Text);
                    dbCmd.Parameters.AddWithValue("@EMPMAI", textBoxEMPMAI.Text);
                    dbCmd.Parameters.AddWithValue("@EMPPOP3", textBoxEMPPOP3.Text);
                    dbCmd.Parameters.AddWithValue("@EMPSMTP", textBoxEMPSMTP.Text);
                    dbCmd.Parameters.AddWithValue("@UNIUSU", textBoxUNIUSU.Text);
                    dbCmd.Parameters.AddWithValue("@UNIPSW", textBoxUNIPSW.Text);
                    dbCmd.Parameters.AddWithValue("@UNIIPE", textBoxUNIIPE.Text);
                    dbCmd.Parameters.AddWithValue("@UNIDIR", textBoxUNIDIR.Text);
                    // The two mailbox fields are joined for LeerEMP to split again: "buzon" and
                    // "/home/docs" become "buzon#/home/docs", and two empty boxes become "#". The
                    // round trip holds only while the user text contains no '#'.
                    dbCmd.Parameters.AddWithValue("@EMPDAT", textBoxBZNUSU.Text + "#" + textBoxPTHDOC.Text);

                    dbCmd.CommandText = "UPDATE EMP SET " + 
                                        "EMPNOM = @EMPNOM" +
                                        ", EMPUSU = @EMPUSU" +
                                        ", EMPPSW = @EMPPSW" +
                                        ", EMPMAI = @EMPMAI" +
                                        ", EMPPOP3 = @EMPPOP3" +
                                        ", EMPSMTP = @EMPSMTP" +
                                        ", UNIUSU = @UNIUSU" +
                                        ", UNIPSW = @UNIPSW" +
                                        ", UNIIPE = @UNIIPE" +
                                        ", UNIDIR = @UNIDIR" +
                                        ", EMPDAT = @EMPDAT" +
                                        " WHERE EMPCOD = @EMPCOD";
                    // ExecuteNonQuery returns the number of rows changed, so zero means no row has
                    // this code. For example, a new code "E01" updates nothing and falls through
                    // to the INSERT.
                    if (dbCmd.ExecuteNonQuery() <= 0)
                        {
                        dbCmd.CommandText = "INSERT INTO EMP (EMPCOD, EMPNOM, EMPUSU, EMPPSW, EMPMAI, EMPPOP3, EMPSMTP, UNIUSU, UNIPSW, UNIIPE, UNIDIR, EMPDAT) VALUES (" +
                                            "@EMPCOD, " +
                                            "@EMPNOM, " +
                                            "@EMPUSU, " +
                                            "@EMPPSW, " +
                                            "@EMPMAI, " +
                                            "@EMPPOP3, " +
                                            "@EMPSMTP, " +
                                            "@UNIUSU, " +
                                            "@UNIPSW, " +
                                            "@UNIIPE, " +
                                            "@UNIDIR, " +
                                            "@EMPDAT)";
                        if (dbCmd.ExecuteNonQuery() > 0)
                            {
                            this.toolStripStatusLabelINF.Text = "Registro Guardado";  
                            }
                        }
                    else
                        {
                        this.toolStripStatusLabelINF.Text = "Registro Guardado";  
                        }
                    dbCxn.Close();                  
                    }
                catch(Exception exc)
                    {
                    if (dbCxn != null)
                        dbCxn.Close();
                    this.toolStripStatusLabelINF.Text = exc.Message; 
                    }
                // The list is rebuilt whether or not the save succeeded, and an error while
                // listing replaces the status text set above.
                ListadoEMP();
                }
            }

        /// <summary>
        /// Asks for confirmation with Cancel as the default button, then deletes by code from PDA,
        /// USU and EMP in that order. Each statement commits on its own, so a failure after the
        /// first leaves the earlier deletions in place.
        /// </summary>
        private void toolStripButtonDEL_Click(object sender, System.EventArgs e)
            {
            this.toolStripStatusLabelINF.Text = "";
            if (textBoxEMPCOD.Text != "")
                {
                if( MessageBox.Show( "Desea BORRAR el Registro", "ALERTA", 
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, 
                    MessageBoxDefaultButton.Button2 ) == DialogResult.OK )
                    {
                    SQLiteConnection dbCxn = null;
                    SQLiteCommand dbCmd = null;
                    try
                        {
                        dbCxn = new SQLiteConnection(csGLO.sAccCFG);    
                        dbCxn.Open();
                        dbCmd = dbCxn.CreateCommand();
                        dbCmd.Parameters.AddWithValue("@EMPCOD", textBoxEMPCOD.Text);

                        dbCmd.CommandText = "DELETE FROM PDA WHERE EMPCOD=@EMPCOD";
                        dbCmd.ExecuteNonQuery();

                        dbCmd.CommandText = "DELETE FROM USU WHERE EMPCOD=@EMPCOD";
                        dbCmd.ExecuteNonQuery();

                        dbCmd.CommandText = "DELETE FROM EMP WHERE EMPCOD=@EMPCOD";
                        // Only the EMP statement's count decides the message. The text boxes still
                        // show the deleted values, so pressing save afterwards would insert the
                        // row again.
                        if( dbCmd.ExecuteNonQuery() > 0)
                            {
                            this.toolStripStatusLabelINF.Text = "Registro Eliminado";  
                            }
                        dbCxn.Close();                  
                        }
                    catch(Exception exc)
                        {
                        if (dbCxn != null)
                            dbCxn.Close();
                        this.toolStripStatusLabelINF.Text = exc.Message; 
                        }
                    ListadoEMP();
                    }
                }
            }

        /// <summary>
        /// This event also fires for items losing selection, so LeerEMP may run once for the item
        /// being left and once for the one being chosen. The last call decides what the fields
        /// show.
        /// </summary>
        private void listViewEMP_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
            {
            textBoxEMPCOD.Text = e.Item.Text;
            LeerEMP();
            }

        /// <summary>
        /// Clears every box, including both halves of EMPDAT, without touching the database. A
        /// later save with a code not yet in the table goes through the INSERT path.
        /// </summary>
        private void toolStripButtonNEW_Click(object sender, System.EventArgs e)
            {
            textBoxEMPCOD.Focus();

            textBoxEMPCOD.Text = "";
            textBoxEMPNOM.Text = "";
            textBoxEMPUSU.Text = "";
            textBoxEMPPSW.Text = "";
            textBoxEMPMAI.Text = "";
            textBoxEMPPOP3.Text = "";
            textBoxEMPSMTP.Text = "";

            textBoxUNIUSU.Text = "";
            textBoxUNIPSW.Text = "";
            textBoxUNIIPE.Text = "";
            textBoxUNIDIR.Text = "";

            textBoxBZNUSU.Text = "";
            textBoxPTHDOC.Text = "";
            }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, not during
        /// finalization; the base class then releases the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are docked starting from the last one added. toolStripMNU takes the top edge
        /// and statusStripINF the bottom, groupBoxEMP, MAI, UNI and BZN stack beneath the toolbar,
        /// and listViewEMP, added first, fills the remaining space. This method also attaches the
        /// three button click handlers and the list's selection handler.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEmpresas));
            this.toolStripMNU = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonDEL = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNEW = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGUA = new System.Windows.Forms.ToolStripButton();
            this.statusStripINF = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelINF = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBoxEMP = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxEMPNOM = new System.Windows.Forms.TextBox();
            this.textBoxEMPCOD = new System.Windows.Forms.TextBox();
            this.groupBoxMAI = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxEMPUSU = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxEMPSMTP = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxEMPPSW = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxEMPPOP3 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxEMPMAI = new System.Windows.Forms.TextBox();
            this.groupBoxUNI = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxUNIUSU = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxUNIPSW = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxUNIIPE = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxUNIDIR = new System.Windows.Forms.TextBox();
            this.groupBoxBZN = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxPTHDOC = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxBZNUSU = new System.Windows.Forms.TextBox();
            this.listViewEMP = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.toolStripMNU.SuspendLayout();
            this.statusStripINF.SuspendLayout();
            this.groupBoxEMP.SuspendLayout();
            this.groupBoxMAI.SuspendLayout();
            this.groupBoxUNI.SuspendLayout();
            this.groupBoxBZN.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMNU
            // 
            this.toolStripMNU.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDEL,
            this.toolStripSeparator1,
            this.toolStripButtonNEW,
            this.toolStripButtonGUA});
            this.toolStripMNU.Location = new System.Drawing.Point(0, 0);
            this.toolStripMNU.Name = "toolStripMNU";
            this.toolStripMNU.Size = new System.Drawing.Size(434, 25);
            this.toolStripMNU.TabIndex = 6;
            this.toolStripMNU.Text = "toolStrip1";
            // 
            // toolStripButtonDEL
            // 
            this.toolStripButtonDEL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDEL.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDEL.Image")));
            this.toolStripButtonDEL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDEL.Name = "toolStripButtonDEL";
            this.toolStripButtonDEL.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDEL.Text = "Eliminar";
            this.toolStripButtonDEL.Click += new System.EventHandler(this.toolStripButtonDEL_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonNEW
            // 
            this.toolStripButtonNEW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNEW.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNEW.Image")));
            this.toolStripButtonNEW.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNEW.Name = "toolStripButtonNEW";
            this.toolStripButtonNEW.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNEW.Text = "Nueva Empresa";
            this.toolStripButtonNEW.Click += new System.EventHandler(this.toolStripButtonNEW_Click);
            // 
            // toolStripButtonGUA
            // 
            this.toolStripButtonGUA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGUA.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGUA.Image")));
            this.toolStripButtonGUA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGUA.Name = "toolStripButtonGUA";
            this.toolStripButtonGUA.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGUA.Text = "Guardar";
            this.toolStripButtonGUA.Click += new System.EventHandler(this.toolStripButtonGUA_Click);
            // 
            // statusStripINF
            // 
            this.statusStripINF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelINF});
            this.statusStripINF.Location = new System.Drawing.Point(0, 542);
            this.statusStripINF.Name = "statusStripINF";
            this.statusStripINF.Size = new System.Drawing.Size(434, 22);
            this.statusStripINF.TabIndex = 14;
            // 
            // toolStripStatusLabelINF
            // 
            this.toolStripStatusLabelINF.Name = "toolStripStatusLabelINF";
            this.toolStripStatusLabelINF.Size = new System.Drawing.Size(72, 17);
            this.toolStripStatusLabelINF.Text = "Informacion";
            // 
            // groupBoxEMP
            // 
            this.groupBoxEMP.Controls.Add(this.label2);
            this.groupBoxEMP.Controls.Add(this.label1);
            this.groupBoxEMP.Controls.Add(this.textBoxEMPNOM);
            this.groupBoxEMP.Controls.Add(this.textBoxEMPCOD);
            this.groupBoxEMP.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEMP.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBoxEMP.Location = new System.Drawing.Point(0, 25);
            this.groupBoxEMP.Name = "groupBoxEMP";
            this.groupBoxEMP.Size = new System.Drawing.Size(434, 75);
            this.groupBoxEMP.TabIndex = 15;
            this.groupBoxEMP.TabStop = false;
            this.groupBoxEMP.Text = "Empresa";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(7, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "Nombre";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(7, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Código";
            // 
            // textBoxEMPNOM
            // 
            this.textBoxEMPNOM.Location = new System.Drawing.Point(69, 45);
            this.textBoxEMPNOM.Name = "textBoxEMPNOM";
            this.textBoxEMPNOM.Size = new System.Drawing.Size(353, 20);
            this.textBoxEMPNOM.TabIndex = 20;
            // 
            // textBoxEMPCOD
            // 
            this.textBoxEMPCOD.Location = new System.Drawing.Point(69, 19);
            this.textBoxEMPCOD.Name = "textBoxEMPCOD";
            this.textBoxEMPCOD.Size = new System.Drawing.Size(164, 20);
            this.textBoxEMPCOD.TabIndex = 19;
            // 
            // groupBoxMAI
            // 
            this.groupBoxMAI.Controls.Add(this.label8);
            this.groupBoxMAI.Controls.Add(this.textBoxEMPUSU);
            this.groupBoxMAI.Controls.Add(this.label6);
            this.groupBoxMAI.Controls.Add(this.textBoxEMPSMTP);
            this.groupBoxMAI.Controls.Add(this.label5);
            this.groupBoxMAI.Controls.Add(this.textBoxEMPPSW);
            this.groupBoxMAI.Controls.Add(this.label4);
            this.groupBoxMAI.Controls.Add(this.textBoxEMPPOP3);
            this.groupBoxMAI.Controls.Add(this.label3);
            this.groupBoxMAI.Controls.Add(this.textBoxEMPMAI);
            this.groupBoxMAI.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxMAI.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBoxMAI.Location = new System.Drawing.Point(0, 100);
            this.groupBoxMAI.Name = "groupBoxMAI";
            this.groupBoxMAI.Size = new System.Drawing.Size(434, 130);
            this.groupBoxMAI.TabIndex = 17;
            this.groupBoxMAI.TabStop = false;
            this.groupBoxMAI.Text = "Correo Electronico";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(7, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 44;
            this.label8.Text = "Usuario";
            // 
            // textBoxEMPUSU
            // 
            this.textBoxEMPUSU.Location = new System.Drawing.Point(69, 22);
            this.textBoxEMPUSU.Name = "textBoxEMPUSU";
            this.textBoxEMPUSU.Size = new System.Drawing.Size(185, 20);
            this.textBoxEMPUSU.TabIndex = 35;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(7, 103);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 43;
            this.label6.Text = "SMTP";
            // 
            // textBoxEMPSMTP
            // 
            this.textBoxEMPSMTP.Location = new System.Drawing.Point(69, 100);
            this.textBoxEMPSMTP.Name = "textBoxEMPSMTP";
            this.textBoxEMPSMTP.Size = new System.Drawing.Size(353, 20);
            this.textBoxEMPSMTP.TabIndex = 39;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(260, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 42;
            this.label5.Text = "Pasword";
            // 
            // textBoxEMPPSW
            // 
            this.textBoxEMPPSW.Location = new System.Drawing.Point(314, 22);
            this.textBoxEMPPSW.Name = "textBoxEMPPSW";
            this.textBoxEMPPSW.PasswordChar = '*';
            this.textBoxEMPPSW.Size = new System.Drawing.Size(108, 20);
            this.textBoxEMPPSW.TabIndex = 36;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(7, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 41;
            this.label4.Text = "POP3";
            // 
            // textBoxEMPPOP3
            // 
            this.textBoxEMPPOP3.Location = new System.Drawing.Point(69, 74);
            this.textBoxEMPPOP3.Name = "textBoxEMPPOP3";
            this.textBoxEMPPOP3.Size = new System.Drawing.Size(353, 20);
            this.textBoxEMPPOP3.TabIndex = 38;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(7, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 40;
            this.label3.Text = "Correo";
            // 
            // textBoxEMPMAI
            // 
            this.textBoxEMPMAI.Location = new System.Drawing.Point(69, 48);
            this.textBoxEMPMAI.Name = "textBoxEMPMAI";
            this.textBoxEMPMAI.Size = new System.Drawing.Size(353, 20);
            this.textBoxEMPMAI.TabIndex = 37;
            // 
            // groupBoxUNI
            // 
            this.groupBoxUNI.Controls.Add(this.label9);
            this.groupBoxUNI.Controls.Add(this.textBoxUNIUSU);
            this.groupBoxUNI.Controls.Add(this.label10);
            this.groupBoxUNI.Controls.Add(this.textBoxUNIPSW);
            this.groupBoxUNI.Controls.Add(this.label11);
            this.groupBoxUNI.Controls.Add(this.textBoxUNIIPE);
            this.groupBoxUNI.Controls.Add(this.label7);
            this.groupBoxUNI.Controls.Add(this.textBoxUNIDIR);
            this.groupBoxUNI.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxUNI.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBoxUNI.Location = new System.Drawing.Point(0, 230);
            this.groupBoxUNI.Name = "groupBoxUNI";
            this.groupBoxUNI.Size = new System.Drawing.Size(434, 100);
            this.groupBoxUNI.TabIndex = 18;
            this.groupBoxUNI.TabStop = false;
            this.groupBoxUNI.Text = "Servidor UNIX";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(7, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 13);
            this.label9.TabIndex = 50;
            this.label9.Text = "Usuario";
            // 
            // textBoxUNIUSU
            // 
            this.textBoxUNIUSU.Location = new System.Drawing.Point(69, 19);
            this.textBoxUNIUSU.Name = "textBoxUNIUSU";
            this.textBoxUNIUSU.Size = new System.Drawing.Size(185, 20);
            this.textBoxUNIUSU.TabIndex = 45;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(260, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 49;
            this.label10.Text = "Pasword";
            // 
            // textBoxUNIPSW
            // 
            this.textBoxUNIPSW.Location = new System.Drawing.Point(314, 19);
            this.textBoxUNIPSW.Name = "textBoxUNIPSW";
            this.textBoxUNIPSW.PasswordChar = '*';
            this.textBoxUNIPSW.Size = new System.Drawing.Size(108, 20);
            this.textBoxUNIPSW.TabIndex = 46;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(7, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 13);
            this.label11.TabIndex = 48;
            this.label11.Text = "IP";
            // 
            // textBoxUNIIPE
            // 
            this.textBoxUNIIPE.Location = new System.Drawing.Point(69, 45);
            this.textBoxUNIIPE.Name = "textBoxUNIIPE";
            this.textBoxUNIIPE.Size = new System.Drawing.Size(353, 20);
            this.textBoxUNIIPE.TabIndex = 47;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(7, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Path Unix";
            // 
            // textBoxUNIDIR
            // 
            this.textBoxUNIDIR.Location = new System.Drawing.Point(69, 71);
            this.textBoxUNIDIR.Name = "textBoxUNIDIR";
            this.textBoxUNIDIR.Size = new System.Drawing.Size(353, 20);
            this.textBoxUNIDIR.TabIndex = 34;
            // 
            // groupBoxBZN
            // 
            this.groupBoxBZN.Controls.Add(this.label13);
            this.groupBoxBZN.Controls.Add(this.textBoxPTHDOC);
            this.groupBoxBZN.Controls.Add(this.label12);
            this.groupBoxBZN.Controls.Add(this.textBoxBZNUSU);
            this.groupBoxBZN.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxBZN.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBoxBZN.Location = new System.Drawing.Point(0, 330);
            this.groupBoxBZN.Name = "groupBoxBZN";
            this.groupBoxBZN.Size = new System.Drawing.Size(434, 74);
            this.groupBoxBZN.TabIndex = 20;
            this.groupBoxBZN.TabStop = false;
            this.groupBoxBZN.Text = "Buzon de Mensajes";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(7, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 52;
            this.label13.Text = "Path Unix";
            // 
            // textBoxPTHDOC
            // 
            this.textBoxPTHDOC.Location = new System.Drawing.Point(69, 45);
            this.textBoxPTHDOC.Name = "textBoxPTHDOC";
            this.textBoxPTHDOC.Size = new System.Drawing.Size(353, 20);
            this.textBoxPTHDOC.TabIndex = 51;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(7, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(43, 13);
            this.label12.TabIndex = 50;
            this.label12.Text = "Usuario";
            // 
            // textBoxBZNUSU
            // 
            this.textBoxBZNUSU.Location = new System.Drawing.Point(69, 19);
            this.textBoxBZNUSU.Name = "textBoxBZNUSU";
            this.textBoxBZNUSU.Size = new System.Drawing.Size(185, 20);
            this.textBoxBZNUSU.TabIndex = 45;
            // 
            // listViewEMP
            // 
            this.listViewEMP.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewEMP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewEMP.Location = new System.Drawing.Point(0, 404);
            this.listViewEMP.Name = "listViewEMP";
            this.listViewEMP.Size = new System.Drawing.Size(434, 138);
            this.listViewEMP.TabIndex = 21;
            this.listViewEMP.UseCompatibleStateImageBehavior = false;
            this.listViewEMP.View = System.Windows.Forms.View.Details;
            this.listViewEMP.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewEMP_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Código";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nombre";
            this.columnHeader2.Width = 310;
            // 
            // FEmpresas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 564);
            this.Controls.Add(this.listViewEMP);
            this.Controls.Add(this.groupBoxBZN);
            this.Controls.Add(this.groupBoxUNI);
            this.Controls.Add(this.groupBoxMAI);
            this.Controls.Add(this.groupBoxEMP);
            this.Controls.Add(this.statusStripINF);
            this.Controls.Add(this.toolStripMNU);
            this.Name = "FEmpresas";
            this.Text = "Empresas";
            this.toolStripMNU.ResumeLayout(false);
            this.toolStripMNU.PerformLayout();
            this.statusStripINF.ResumeLayout(false);
            this.statusStripINF.PerformLayout();
            this.groupBoxEMP.ResumeLayout(false);
            this.groupBoxEMP.PerformLayout();
            this.groupBoxMAI.ResumeLayout(false);
            this.groupBoxMAI.PerformLayout();
            this.groupBoxUNI.ResumeLayout(false);
            this.groupBoxUNI.PerformLayout();
            this.groupBoxBZN.ResumeLayout(false);
            this.groupBoxBZN.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            }

        }
    }
