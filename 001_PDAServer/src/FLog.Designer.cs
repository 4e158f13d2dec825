namespace PDAServer
{
    partial class FLog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLog));
            this.listViewLOG = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.toolStripMNU = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonTOD = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDEL = new System.Windows.Forms.ToolStripButton();
            this.listBoxLOG = new System.Windows.Forms.ListBox();
            this.toolStripStatusLabelINF = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripINF = new System.Windows.Forms.StatusStrip();
            this.toolStripMNU.SuspendLayout();
            this.statusStripINF.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewLOG
            // 
            this.listViewLOG.CheckBoxes = true;
            this.listViewLOG.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewLOG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLOG.Location = new System.Drawing.Point(537, 25);
            this.listViewLOG.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listViewLOG.Name = "listViewLOG";
            this.listViewLOG.Size = new System.Drawing.Size(243, 462);
            this.listViewLOG.TabIndex = 19;
            this.listViewLOG.UseCompatibleStateImageBehavior = false;
            this.listViewLOG.View = System.Windows.Forms.View.Details;
            this.listViewLOG.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewLOG_ItemCheck);
            this.listViewLOG.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewLOG_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Fecha Archivo Log";
            this.columnHeader1.Width = 160;
            // 
            // toolStripMNU
            // 
            this.toolStripMNU.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonTOD,
            this.toolStripButtonDEL});
            this.toolStripMNU.Location = new System.Drawing.Point(0, 0);
            this.toolStripMNU.Name = "toolStripMNU";
            this.toolStripMNU.Size = new System.Drawing.Size(780, 25);
            this.toolStripMNU.TabIndex = 16;
            this.toolStripMNU.Text = "Menu";
            // 
            // toolStripButtonTOD
            // 
            this.toolStripButtonTOD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTOD.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTOD.Image")));
            this.toolStripButtonTOD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTOD.Name = "toolStripButtonTOD";
            this.toolStripButtonTOD.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTOD.Text = "Marcar Todos";
            this.toolStripButtonTOD.Click += new System.EventHandler(this.toolStripButtonTOD_Click);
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
            // listBoxLOG
            // 
            this.listBoxLOG.BackColor = System.Drawing.Color.Honeydew;
            this.listBoxLOG.Dock = System.Windows.Forms.DockStyle.Left;
            this.listBoxLOG.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listBoxLOG.FormattingEnabled = true;
            this.listBoxLOG.ItemHeight = 16;
            this.listBoxLOG.Location = new System.Drawing.Point(0, 25);
            this.listBoxLOG.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listBoxLOG.Name = "listBoxLOG";
            this.listBoxLOG.Size = new System.Drawing.Size(537, 462);
            this.listBoxLOG.TabIndex = 19;
            // 
            // toolStripStatusLabelINF
            // 
            this.toolStripStatusLabelINF.Name = "toolStripStatusLabelINF";
            this.toolStripStatusLabelINF.Size = new System.Drawing.Size(0, 20);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(89, 20);
            this.toolStripStatusLabel1.Text = "Informacion";
            // 
            // statusStripINF
            // 
            this.statusStripINF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelINF,
            this.toolStripStatusLabel1});
            this.statusStripINF.Location = new System.Drawing.Point(0, 487);
            this.statusStripINF.Name = "statusStripINF";
            this.statusStripINF.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStripINF.Size = new System.Drawing.Size(780, 25);
            this.statusStripINF.TabIndex = 17;
            this.statusStripINF.Text = "statusStrip1";
            // 
            // FLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 512);
            this.Controls.Add(this.listViewLOG);
            this.Controls.Add(this.listBoxLOG);
            this.Controls.Add(this.statusStripINF);
            this.Controls.Add(this.toolStripMNU);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "FLog";
            this.Text = "Log";
            this.toolStripMNU.ResumeLayout(false);
            this.toolStripMNU.PerformLayout();
            this.statusStripINF.ResumeLayout(false);
            this.statusStripINF.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView listViewLOG;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStrip toolStripMNU;
        private System.Windows.Forms.ToolStripButton toolStripButtonDEL;
        private System.Windows.Forms.ToolStripButton toolStripButtonTOD;
        public System.Windows.Forms.ListBox listBoxLOG;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelINF;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.StatusStrip statusStripINF;
    }
}
