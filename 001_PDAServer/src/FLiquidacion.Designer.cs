namespace PDAServer
{
    partial class FLiquidacion
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLiquidacion));
            this.toolStripMNU = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonEXC = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBoxUSU = new System.Windows.Forms.ToolStripComboBox();
            this.statusStripINF = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelINF = new System.Windows.Forms.ToolStripStatusLabel();
            this.listViewLIQ = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePickerFIN = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerINI = new System.Windows.Forms.DateTimePicker();
            this.toolStripMNU.SuspendLayout();
            this.statusStripINF.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMNU
            // 
            this.toolStripMNU.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonEXC,
            this.toolStripLabel1,
            this.toolStripComboBoxUSU});
            this.toolStripMNU.Location = new System.Drawing.Point(0, 0);
            this.toolStripMNU.Name = "toolStripMNU";
            this.toolStripMNU.Size = new System.Drawing.Size(780, 28);
            this.toolStripMNU.TabIndex = 17;
            this.toolStripMNU.Text = "Menu";
            // 
            // toolStripButtonEXC
            // 
            this.toolStripButtonEXC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEXC.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEXC.Image")));
            this.toolStripButtonEXC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEXC.Name = "toolStripButtonEXC";
            this.toolStripButtonEXC.Size = new System.Drawing.Size(23, 25);
            this.toolStripButtonEXC.Text = "Marcar Todos";
            this.toolStripButtonEXC.Click += new System.EventHandler(this.toolStripButtonEXC_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(73, 25);
            this.toolStripLabel1.Text = "Vendedor";
            // 
            // toolStripComboBoxUSU
            // 
            this.toolStripComboBoxUSU.Name = "toolStripComboBoxUSU";
            this.toolStripComboBoxUSU.Size = new System.Drawing.Size(100, 28);
            this.toolStripComboBoxUSU.TextChanged += new System.EventHandler(this.toolStripComboBoxUSU_TextChanged);
            // 
            // statusStripINF
            // 
            this.statusStripINF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelINF});
            this.statusStripINF.Location = new System.Drawing.Point(0, 487);
            this.statusStripINF.Name = "statusStripINF";
            this.statusStripINF.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStripINF.Size = new System.Drawing.Size(780, 25);
            this.statusStripINF.TabIndex = 18;
            this.statusStripINF.Text = "statusStrip1";
            // 
            // toolStripStatusLabelINF
            // 
            this.toolStripStatusLabelINF.Name = "toolStripStatusLabelINF";
            this.toolStripStatusLabelINF.Size = new System.Drawing.Size(89, 20);
            this.toolStripStatusLabelINF.Text = "Informacion";
            // 
            // listViewLIQ
            // 
            this.listViewLIQ.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10});
            this.listViewLIQ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLIQ.Location = new System.Drawing.Point(0, 28);
            this.listViewLIQ.Name = "listViewLIQ";
            this.listViewLIQ.Size = new System.Drawing.Size(780, 459);
            this.listViewLIQ.TabIndex = 19;
            this.listViewLIQ.UseCompatibleStateImageBehavior = false;
            this.listViewLIQ.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Fecha";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Ven.";
            this.columnHeader2.Width = 40;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Ruta";
            this.columnHeader3.Width = 40;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Ped.";
            this.columnHeader4.Width = 50;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Cob.";
            this.columnHeader5.Width = 50;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Vis";
            this.columnHeader6.Width = 50;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Cli";
            this.columnHeader7.Width = 50;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Cob.";
            this.columnHeader8.Width = 80;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Fac.";
            this.columnHeader9.Width = 50;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Pre.";
            this.columnHeader10.Width = 50;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(426, 8);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 17);
            this.label3.TabIndex = 23;
            this.label3.Text = "Hasta";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dateTimePickerFIN
            // 
            this.dateTimePickerFIN.CustomFormat = "\"yyyy/MM/dd\"";
            this.dateTimePickerFIN.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFIN.Location = new System.Drawing.Point(479, 4);
            this.dateTimePickerFIN.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePickerFIN.MinDate = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerFIN.Name = "dateTimePickerFIN";
            this.dateTimePickerFIN.Size = new System.Drawing.Size(110, 22);
            this.dateTimePickerFIN.TabIndex = 22;
            this.dateTimePickerFIN.ValueChanged += new System.EventHandler(this.dateTimePickerFIN_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(237, 8);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 17);
            this.label2.TabIndex = 21;
            this.label2.Text = "Desde";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dateTimePickerINI
            // 
            this.dateTimePickerINI.CustomFormat = "\"yyyy/MM/dd\"";
            this.dateTimePickerINI.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerINI.Location = new System.Drawing.Point(294, 4);
            this.dateTimePickerINI.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePickerINI.MinDate = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerINI.Name = "dateTimePickerINI";
            this.dateTimePickerINI.Size = new System.Drawing.Size(110, 22);
            this.dateTimePickerINI.TabIndex = 20;
            this.dateTimePickerINI.ValueChanged += new System.EventHandler(this.dateTimePickerINI_ValueChanged);
            // 
            // FLiquidacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 512);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dateTimePickerFIN);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerINI);
            this.Controls.Add(this.listViewLIQ);
            this.Controls.Add(this.statusStripINF);
            this.Controls.Add(this.toolStripMNU);
            this.Name = "FLiquidacion";
            this.Text = "FLiquidacion";
            this.toolStripMNU.ResumeLayout(false);
            this.toolStripMNU.PerformLayout();
            this.statusStripINF.ResumeLayout(false);
            this.statusStripINF.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStripMNU;
        private System.Windows.Forms.ToolStripButton toolStripButtonEXC;
        private System.Windows.Forms.StatusStrip statusStripINF;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelINF;
        private System.Windows.Forms.ListView listViewLIQ;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePickerFIN;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerINI;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxUSU;
    }
}
