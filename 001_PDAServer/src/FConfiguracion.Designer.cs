namespace PDAServer
{
    partial class FConfiguracion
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfiguracion));
            this.toolStripMNU = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonDEL = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNEW = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGUA = new System.Windows.Forms.ToolStripButton();
            this.statusStripINF = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelINF = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBoxCFG = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTIPO = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCODIGO = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxVALOR = new System.Windows.Forms.TextBox();
            this.listViewCFG = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.toolStripMNU.SuspendLayout();
            this.statusStripINF.SuspendLayout();
            this.groupBoxCFG.SuspendLayout();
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
            this.toolStripButtonNEW.Text = "Nueva Configuracion";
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
            // groupBoxCFG
            // 
            this.groupBoxCFG.Controls.Add(this.label1);
            this.groupBoxCFG.Controls.Add(this.textBoxTIPO);
            this.groupBoxCFG.Controls.Add(this.label2);
            this.groupBoxCFG.Controls.Add(this.textBoxCODIGO);
            this.groupBoxCFG.Controls.Add(this.label3);
            this.groupBoxCFG.Controls.Add(this.textBoxVALOR);
            this.groupBoxCFG.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxCFG.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBoxCFG.Location = new System.Drawing.Point(0, 25);
            this.groupBoxCFG.Name = "groupBoxCFG";
            this.groupBoxCFG.Size = new System.Drawing.Size(434, 103);
            this.groupBoxCFG.TabIndex = 1;
            this.groupBoxCFG.TabStop = false;
            this.groupBoxCFG.Text = "Configuracion";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(7, 22);
            this.label1.Name = "label1";
            this.label1.Text = "Tipo";
            // 
            // textBoxTIPO
            // 
            this.textBoxTIPO.Location = new System.Drawing.Point(69, 19);
            this.textBoxTIPO.Name = "textBoxTIPO";
            this.textBoxTIPO.Size = new System.Drawing.Size(164, 20);
            this.textBoxTIPO.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(7, 48);
            this.label2.Name = "label2";
            this.label2.Text = "Código";
            // 
            // textBoxCODIGO
            // 
            this.textBoxCODIGO.Location = new System.Drawing.Point(69, 45);
            this.textBoxCODIGO.Name = "textBoxCODIGO";
            this.textBoxCODIGO.Size = new System.Drawing.Size(164, 20);
            this.textBoxCODIGO.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(7, 74);
            this.label3.Name = "label3";
            this.label3.Text = "Valor";
            // 
            // textBoxVALOR
            // 
            this.textBoxVALOR.Location = new System.Drawing.Point(69, 71);
            this.textBoxVALOR.Name = "textBoxVALOR";
            this.textBoxVALOR.Size = new System.Drawing.Size(353, 20);
            this.textBoxVALOR.TabIndex = 2;
            // 
            // listViewCFG
            // 
            this.listViewCFG.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewCFG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCFG.Location = new System.Drawing.Point(0, 128);
            this.listViewCFG.Name = "listViewCFG";
            this.listViewCFG.Size = new System.Drawing.Size(434, 214);
            this.listViewCFG.TabIndex = 3;
            this.listViewCFG.UseCompatibleStateImageBehavior = false;
            this.listViewCFG.View = System.Windows.Forms.View.Details;
            this.listViewCFG.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewCFG_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Tipo";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Código";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Valor";
            this.columnHeader3.Width = 210;
            // 
            // FConfiguracion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 364);
            this.Controls.Add(this.listViewCFG);
            this.Controls.Add(this.groupBoxCFG);
            this.Controls.Add(this.statusStripINF);
            this.Controls.Add(this.toolStripMNU);
            this.Name = "FConfiguracion";
            this.Text = "Configuracion PDA";
            this.toolStripMNU.ResumeLayout(false);
            this.toolStripMNU.PerformLayout();
            this.statusStripINF.ResumeLayout(false);
            this.statusStripINF.PerformLayout();
            this.groupBoxCFG.ResumeLayout(false);
            this.groupBoxCFG.PerformLayout();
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
        private System.Windows.Forms.GroupBox groupBoxCFG;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTIPO;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxCODIGO;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxVALOR;
        private System.Windows.Forms.ListView listViewCFG;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
