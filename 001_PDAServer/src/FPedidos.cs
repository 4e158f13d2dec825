/*
 * Fills a grid from the records of one table file, keeping rows whose PEDFEC text falls in the
 * chosen date range and whose PEDUSU matches the chosen user, then adds a row summing four numeric
 * fields. LeerUsuarios fills the user choices from the same file, and LeerPedidos rebuilds the
 * grid. The constructor runs both once, and any change to the user box or to either date picker
 * reruns LeerPedidos. Errors are shown as text in the status bar and are not thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using EltaRia.Datos;
using EltaRia.Conexion;

namespace PDAServer
{
    public class FPedidos : Form
    {
        private Global csGLO = null;

        private StatusStrip statusStripINF;
        private Panel panel1;
        private ToolStripStatusLabel toolStripStatusLabelINF;
        private System.ComponentModel.IContainer components = null;
        private ListView listViewPED;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private DateTimePicker dateTimePickerINI;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private Label label2;
        private ComboBox comboBoxUSU;
        private Label label1;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private Label label3;
        private DateTimePicker dateTimePickerFIN;

        public FPedidos(Global csGLO)
        {
            this.csGLO = csGLO;
            // This has to run before the two reads because both of them write into controls that
            // it creates.
            InitializeComponent();
            LeerUsuarios();
            LeerPedidos();
        }

        private void LeerUsuarios()
        {
            Tabla csTAB = null;
            try
            {
                csTAB = new Tabla();
                // If Open returns false, nothing is changed and no message is shown.
                if (csTAB.Open(csGLO.sPathCFG + csGLO.SERPED))
                {
                    comboBoxUSU.Items.Clear();
                    Register csREG = null;
                    while ((csREG = csTAB.Read()) != null)
                    {
                        if (comboBoxUSU.Items.IndexOf(csREG.GetDato("PEDUSU").Texto) < 0) comboBoxUSU.Items.Add(csREG.GetDato("PEDUSU").Texto);
                    }
                    comboBoxUSU.Items.Add("TODOS");
                    comboBoxUSU.Text = "TODOS";
                }
                csTAB.Close();
            }
            catch (Exception ex)
            {
                // A throw inside the try skips its Close, so the table is closed here as well.
                // Rows already added to the list stay there.
                if (csTAB != null) csTAB.Close();
                toolStripStatusLabelINF.Text = ex.Message;
            }
        }

        private void LeerPedidos()
        {
            Tabla csTAB = null;
            try
            {
                csTAB = new Tabla();
                if (csTAB.Open(csGLO.sPathCFG + csGLO.SERPED))
                {
                    // These hold running sums over the displayed rows only, and they are written
                    // to the closing row.
                    int iFactura = 0;
                    int iPedvent = 0;
                    int iCobradex = 0;
                    int iIncidencia = 0;
                    listViewPED.Items.Clear();
                    Register csREG = null;
                    string sFecINI;
                    string sFecFIN;
                    ListViewItem oListViewItem = null;
                    while ((csREG = csTAB.Read()) != null)
                    {
                        // The bounds are text, not dates. For the range 2012/03/01 to 2012/03/05
                        // they become "2012/03/01 00:00" and "2012/03/05 24:00". Since "24" sorts
                        // after any real hour, a record stamped "2012/03/05 23:59" still passes,
                        // provided PEDFEC uses the same year-first layout.
                        sFecINI = dateTimePickerINI.Value.ToString("yyyy/MM/dd") + " 00:00";
                        sFecFIN = dateTimePickerFIN.Value.ToString("yyyy/MM/dd") + " 24:00";
                        if (csREG.GetDato("PEDFEC").Texto.CompareTo(sFecINI) >= 0 && csREG.GetDato("PEDFEC").Texto.CompareTo(sFecFIN) <= 0) 
                        {
                            if (comboBoxUSU.Text == "TODOS" || comboBoxUSU.Text == csREG.GetDato("PEDUSU").Texto)
                            {
                                // The sub-item order follows the column order set in
                                // InitializeComponent: user, number, date, the four counts, then
                                // the key.
                                oListViewItem = new ListViewItem(csREG.GetDato("PEDUSU").Texto);
                                oListViewItem.SubItems.Add(csREG.GetDato("PEDNUM").Texto);
                                oListViewItem.SubItems.Add(csREG.GetDato("PEDFEC").Texto);
                                oListViewItem.SubItems.Add(csREG.GetDato("PEDFAC").Texto);
                                oListViewItem.SubItems.Add(csREG.GetDato("PEDPED").Texto);
                                oListViewItem.SubItems.Add(csREG.GetDato("PEDCOB").Texto);
                                oListViewItem.SubItems.Add(csREG.GetDato("PEDINC").Texto);
                                oListViewItem.SubItems.Add(csREG.GetDato("PEDKEY").Texto);
                                listViewPED.Items.Add(oListViewItem);
                                iFactura += csREG.GetDato("PEDFAC").Entero;
                                iPedvent += csREG.GetDato("PEDPED").Entero;
                                iCobradex += csREG.GetDato("PEDCOB").Entero;
                                iIncidencia += csREG.GetDato("PEDINC").Entero;
                            }
                        }
                    }
                    // The total row is added even when no record matches, and then it shows zeros.
                    // It puts "TOTAL" under the date column so that each sum lines up under its
                    // own count column.
                    oListViewItem = new ListViewItem("");
                    oListViewItem.ForeColor = Color.Blue;
                    oListViewItem.SubItems.Add("");
                    oListViewItem.SubItems.Add("TOTAL");
                    oListViewItem.SubItems.Add(iFactura.ToString());
                    oListViewItem.SubItems.Add(iPedvent.ToString());
                    oListViewItem.SubItems.Add(iCobradex.ToString());
                    oListViewItem.SubItems.Add(iIncidencia.ToString());
                    oListViewItem.SubItems.Add("");
                    listViewPED.Items.Add(oListViewItem);
                }
                csTAB.Close();
            }
            catch (Exception ex)
            {
                if (csTAB != null) csTAB.Close();
                toolStripStatusLabelINF.Text = ex.Message;
            }
        }

        private void comboBoxUSU_TextChanged(object sender, EventArgs e)
        {
            LeerPedidos();
        }
        /// <summary>
        /// Both date pickers share this handler, so changing either one rereads the whole file.
        /// </summary>
        private void dateTimePickerFEC_ValueChanged(object sender, EventArgs e)
        {
            LeerPedidos();
        }
        private void buttonCSV_Click(object sender, EventArgs e)
        {

        }

        /// --------------------------------------------------
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// ---------------------------------------------------
        /// <summary>
        ///  Es necesario para admitir el Diseñador y no se puede modificar
        ///  con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusStripINF = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelINF = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePickerFIN = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxUSU = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerINI = new System.Windows.Forms.DateTimePicker();
            this.listViewPED = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.statusStripINF.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripINF
            // 
            this.statusStripINF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelINF});
            this.statusStripINF.Location = new System.Drawing.Point(0, 542);
            this.statusStripINF.Name = "statusStripINF";
            this.statusStripINF.Size = new System.Drawing.Size(565, 22);
            this.statusStripINF.TabIndex = 19;
            this.statusStripINF.Text = "statusStrip1";
            // 
            // toolStripStatusLabelINF
            // 
            this.toolStripStatusLabelINF.Name = "toolStripStatusLabelINF";
            this.toolStripStatusLabelINF.Size = new System.Drawing.Size(72, 17);
            this.toolStripStatusLabelINF.Text = "Informacion";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.dateTimePickerFIN);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBoxUSU);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dateTimePickerINI);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(565, 30);
            this.panel1.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(304, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Hasta";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dateTimePickerFIN
            // 
            this.dateTimePickerFIN.CustomFormat = "\"yyyy/MM/dd\"";
            this.dateTimePickerFIN.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFIN.Location = new System.Drawing.Point(345, 5);
            this.dateTimePickerFIN.MinDate = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerFIN.Name = "dateTimePickerFIN";
            this.dateTimePickerFIN.Size = new System.Drawing.Size(100, 20);
            this.dateTimePickerFIN.TabIndex = 4;
            this.dateTimePickerFIN.ValueChanged += new System.EventHandler(this.dateTimePickerFEC_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(143, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Desde";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboBoxUSU
            // 
            this.comboBoxUSU.FormattingEnabled = true;
            this.comboBoxUSU.Items.AddRange(new object[] {
            "TODOS"});
            this.comboBoxUSU.Location = new System.Drawing.Point(63, 5);
            this.comboBoxUSU.Name = "comboBoxUSU";
            this.comboBoxUSU.Size = new System.Drawing.Size(68, 21);
            this.comboBoxUSU.Sorted = true;
            this.comboBoxUSU.TabIndex = 2;
            this.comboBoxUSU.Text = "TODOS";
            this.comboBoxUSU.TextChanged += new System.EventHandler(this.comboBoxUSU_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Usuario";
            // 
            // dateTimePickerINI
            // 
            this.dateTimePickerINI.CustomFormat = "\"yyyy/MM/dd\"";
            this.dateTimePickerINI.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerINI.Location = new System.Drawing.Point(187, 5);
            this.dateTimePickerINI.MinDate = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerINI.Name = "dateTimePickerINI";
            this.dateTimePickerINI.Size = new System.Drawing.Size(100, 20);
            this.dateTimePickerINI.TabIndex = 0;
            this.dateTimePickerINI.ValueChanged += new System.EventHandler(this.dateTimePickerFEC_ValueChanged);
            // 
            // listViewPED
            // 
            this.listViewPED.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader6,
            this.columnHeader2,
            this.columnHeader7,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader8});
            this.listViewPED.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPED.Location = new System.Drawing.Point(0, 30);
            this.listViewPED.Name = "listViewPED";
            this.listViewPED.Size = new System.Drawing.Size(565, 512);
            this.listViewPED.TabIndex = 21;
            this.listViewPED.UseCompatibleStateImageBehavior = false;
            this.listViewPED.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Usuario";
            this.columnHeader1.Width = 50;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "NºEnv";
            this.columnHeader6.Width = 50;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Fecha";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Facturas";
            this.columnHeader7.Width = 55;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Pedidos";
            this.columnHeader3.Width = 50;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Cobros";
            this.columnHeader4.Width = 50;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Incidencias";
            this.columnHeader5.Width = 50;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Key";
            this.columnHeader8.Width = 120;
            // 
            // FPedidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 564);
            this.Controls.Add(this.listViewPED);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStripINF);
            this.Name = "FPedidos";
            this.Text = "FPedidos";
            this.statusStripINF.ResumeLayout(false);
            this.statusStripINF.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
