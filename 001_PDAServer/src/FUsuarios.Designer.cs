namespace PDAServer
{
    partial class FUsuarios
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FUsuarios));
            this.toolStripMNU = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonDEL = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNEW = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGUA = new System.Windows.Forms.ToolStripButton();
            this.statusStripINF = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelINF = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBoxUSU = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxUSUCOD = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxEMPCOD = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxUSUNOM = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxUSUMAI = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxUSUTIP = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxUSUDAT = new System.Windows.Forms.TextBox();
            this.listViewUSU = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.toolStripMNU.SuspendLayout();
            this.statusStripINF.SuspendLayout();
            this.groupBoxUSU.SuspendLayout();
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
            this.toolStripButtonNEW.Text = "Nuevo Usuario";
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
            // groupBoxUSU
            // 
            this.groupBoxUSU.Controls.Add(this.label1);
            this.groupBoxUSU.Controls.Add(this.textBoxUSUCOD);
            this.groupBoxUSU.Controls.Add(this.label2);
            this.groupBoxUSU.Controls.Add(this.comboBoxEMPCOD);
            this.groupBoxUSU.Controls.Add(this.label3);
            this.groupBoxUSU.Controls.Add(this.textBoxUSUNOM);
            this.groupBoxUSU.Controls.Add(this.label4);
            this.groupBoxUSU.Controls.Add(this.textBoxUSUMAI);
            this.groupBoxUSU.Controls.Add(this.label5);
            this.groupBoxUSU.Controls.Add(this.comboBoxUSUTIP);
            this.groupBoxUSU.Controls.Add(this.label6);
            this.groupBoxUSU.Controls.Add(this.textBoxUSUDAT);
            this.groupBoxUSU.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxUSU.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBoxUSU.Location = new System.Drawing.Point(0, 25);
            this.groupBoxUSU.Name = "groupBoxUSU";
            this.groupBoxUSU.Size = new System.Drawing.Size(434, 155);
            this.groupBoxUSU.TabIndex = 1;
            this.groupBoxUSU.TabStop = false;
            this.groupBoxUSU.Text = "Usuario";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(7, 22);
            this.label1.Name = "label1";
            this.label1.Text = "Código";
            // 
            // textBoxUSUCOD
            // 
            this.textBoxUSUCOD.Location = new System.Drawing.Point(69, 19);
            this.textBoxUSUCOD.Name = "textBoxUSUCOD";
            this.textBoxUSUCOD.Size = new System.Drawing.Size(164, 20);
            this.textBoxUSUCOD.TabIndex = 0;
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
            this.label3.Text = "Nombre";
            // 
            // textBoxUSUNOM
            // 
            this.textBoxUSUNOM.Location = new System.Drawing.Point(69, 71);
            this.textBoxUSUNOM.Name = "textBoxUSUNOM";
            this.textBoxUSUNOM.Size = new System.Drawing.Size(353, 20);
            this.textBoxUSUNOM.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(7, 100);
            this.label4.Name = "label4";
            this.label4.Text = "Correo";
            // 
            // textBoxUSUMAI
            // 
            this.textBoxUSUMAI.Location = new System.Drawing.Point(69, 97);
            this.textBoxUSUMAI.Name = "textBoxUSUMAI";
            this.textBoxUSUMAI.Size = new System.Drawing.Size(353, 20);
            this.textBoxUSUMAI.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(7, 126);
            this.label5.Name = "label5";
            this.label5.Text = "Tipo";
            // 
            // comboBoxUSUTIP
            // 
            this.comboBoxUSUTIP.Items.AddRange(new object[] {
            "DROIGES",
            "DROIPLUS",
            "AUTOGES",
            "VENTANET",
            "PDAGES"});
            this.comboBoxUSUTIP.Location = new System.Drawing.Point(69, 123);
            this.comboBoxUSUTIP.Name = "comboBoxUSUTIP";
            this.comboBoxUSUTIP.Size = new System.Drawing.Size(164, 21);
            this.comboBoxUSUTIP.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(240, 126);
            this.label6.Name = "label6";
            this.label6.Text = "Datos";
            // 
            // textBoxUSUDAT
            // 
            this.textBoxUSUDAT.Location = new System.Drawing.Point(280, 123);
            this.textBoxUSUDAT.Name = "textBoxUSUDAT";
            this.textBoxUSUDAT.Size = new System.Drawing.Size(142, 20);
            this.textBoxUSUDAT.TabIndex = 5;
            // 
            // listViewUSU
            // 
            this.listViewUSU.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewUSU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewUSU.Location = new System.Drawing.Point(0, 180);
            this.listViewUSU.Name = "listViewUSU";
            this.listViewUSU.Size = new System.Drawing.Size(434, 162);
            this.listViewUSU.TabIndex = 3;
            this.listViewUSU.UseCompatibleStateImageBehavior = false;
            this.listViewUSU.View = System.Windows.Forms.View.Details;
            this.listViewUSU.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewUSU_ItemSelectionChanged);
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
            this.columnHeader3.Text = "Nombre";
            this.columnHeader3.Width = 210;
            // 
            // FUsuarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 364);
            this.Controls.Add(this.listViewUSU);
            this.Controls.Add(this.groupBoxUSU);
            this.Controls.Add(this.statusStripINF);
            this.Controls.Add(this.toolStripMNU);
            this.Name = "FUsuarios";
            this.Text = "Usuarios";
            this.toolStripMNU.ResumeLayout(false);
            this.toolStripMNU.PerformLayout();
            this.statusStripINF.ResumeLayout(false);
            this.statusStripINF.PerformLayout();
            this.groupBoxUSU.ResumeLayout(false);
            this.groupBoxUSU.PerformLayout();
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
        private System.Windows.Forms.GroupBox groupBoxUSU;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxUSUCOD;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxEMPCOD;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxUSUNOM;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxUSUMAI;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxUSUTIP;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxUSUDAT;
        private System.Windows.Forms.ListView listViewUSU;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
