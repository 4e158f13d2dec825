namespace PDAServer
{
    partial class FPdas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPdas));
            this.toolStripMNU = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonDEL = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNEW = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGUA = new System.Windows.Forms.ToolStripButton();
            this.statusStripINF = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelINF = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBoxPDA = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPDACOD = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxEMPCOD = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPDANOM = new System.Windows.Forms.TextBox();
            this.listViewPDA = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.toolStripMNU.SuspendLayout();
            this.statusStripINF.SuspendLayout();
            this.groupBoxPDA.SuspendLayout();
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
            this.toolStripMNU.TabIndex = 0;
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
            this.toolStripButtonNEW.Text = "Nueva PDA";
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
            this.statusStripINF.Location = new System.Drawing.Point(0, 342);
            this.statusStripINF.Name = "statusStripINF";
            this.statusStripINF.Size = new System.Drawing.Size(434, 22);
            this.statusStripINF.TabIndex = 2;
            // 
            // toolStripStatusLabelINF
            // 
            this.toolStripStatusLabelINF.Name = "toolStripStatusLabelINF";
            this.toolStripStatusLabelINF.Size = new System.Drawing.Size(72, 17);
            this.toolStripStatusLabelINF.Text = "Informacion";
            // 
            // groupBoxPDA
            // 
            this.groupBoxPDA.Controls.Add(this.label1);
            this.groupBoxPDA.Controls.Add(this.textBoxPDACOD);
            this.groupBoxPDA.Controls.Add(this.label2);
            this.groupBoxPDA.Controls.Add(this.comboBoxEMPCOD);
            this.groupBoxPDA.Controls.Add(this.label3);
            this.groupBoxPDA.Controls.Add(this.textBoxPDANOM);
            this.groupBoxPDA.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxPDA.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBoxPDA.Location = new System.Drawing.Point(0, 25);
            this.groupBoxPDA.Name = "groupBoxPDA";
            this.groupBoxPDA.Size = new System.Drawing.Size(434, 103);
            this.groupBoxPDA.TabIndex = 1;
            this.groupBoxPDA.TabStop = false;
            this.groupBoxPDA.Text = "PDA";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(7, 22);
            this.label1.Name = "label1";
            this.label1.Text = "Código";
            // 
            // textBoxPDACOD
            // 
            this.textBoxPDACOD.Location = new System.Drawing.Point(69, 19);
            this.textBoxPDACOD.Name = "textBoxPDACOD";
            this.textBoxPDACOD.Size = new System.Drawing.Size(164, 20);
            this.textBoxPDACOD.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(7, 48);
            this.label2.Name = "label2";
            this.label2.Text = "Empresa";
            // 
            // comboBoxEMPCOD
            // 
            this.comboBoxEMPCOD.Location = new System.Drawing.Point(69, 45);
            this.comboBoxEMPCOD.Name = "comboBoxEMPCOD";
            this.comboBoxEMPCOD.Size = new System.Drawing.Size(164, 21);
            this.comboBoxEMPCOD.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(7, 74);
            this.label3.Name = "label3";
            this.label3.Text = "Descripción";
            // 
            // textBoxPDANOM
            // 
            this.textBoxPDANOM.Location = new System.Drawing.Point(69, 71);
            this.textBoxPDANOM.Name = "textBoxPDANOM";
            this.textBoxPDANOM.Size = new System.Drawing.Size(353, 20);
            this.textBoxPDANOM.TabIndex = 2;
            // 
            // listViewPDA
            // 
            this.listViewPDA.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewPDA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPDA.Location = new System.Drawing.Point(0, 128);
            this.listViewPDA.Name = "listViewPDA";
            this.listViewPDA.Size = new System.Drawing.Size(434, 214);
            this.listViewPDA.TabIndex = 3;
            this.listViewPDA.UseCompatibleStateImageBehavior = false;
            this.listViewPDA.View = System.Windows.Forms.View.Details;
            this.listViewPDA.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewPDA_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Código";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Empresa";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Descripción";
            this.columnHeader3.Width = 210;
            // 
            // FPdas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 364);
            this.Controls.Add(this.listViewPDA);
            this.Controls.Add(this.groupBoxPDA);
            this.Controls.Add(this.statusStripINF);
            this.Controls.Add(this.toolStripMNU);
            this.Name = "FPdas";
            this.Text = "PDA'S";
            this.toolStripMNU.ResumeLayout(false);
            this.toolStripMNU.PerformLayout();
            this.statusStripINF.ResumeLayout(false);
            this.statusStripINF.PerformLayout();
            this.groupBoxPDA.ResumeLayout(false);
            this.groupBoxPDA.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStripMNU;
        private System.Windows.Forms.ToolStripButton toolStripButtonDEL;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonNEW;
        private System.Windows.Forms.ToolStripButton toolStripButtonGUA;
        private System.Windows.Forms.StatusStrip statusStripINF;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelINF;
        private System.Windows.Forms.GroupBox groupBoxPDA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxPDACOD;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxEMPCOD;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxPDANOM;
        private System.Windows.Forms.ListView listViewPDA;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
