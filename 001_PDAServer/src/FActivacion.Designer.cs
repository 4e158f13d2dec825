namespace PDAServer
{
    partial class FActivacion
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FActivacion));
            this.toolStripMNU = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonGUA = new System.Windows.Forms.ToolStripButton();
            this.statusStripINF = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelINF = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBoxLIC = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelORD = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelLIC = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelLAC = new System.Windows.Forms.Label();
            this.groupBoxREG = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxREGLIC = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxREGACT = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxSERPOR = new System.Windows.Forms.TextBox();
            this.toolStripMNU.SuspendLayout();
            this.statusStripINF.SuspendLayout();
            this.groupBoxLIC.SuspendLayout();
            this.groupBoxREG.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMNU
            // 
            this.toolStripMNU.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonGUA});
            this.toolStripMNU.Location = new System.Drawing.Point(0, 0);
            this.toolStripMNU.Name = "toolStripMNU";
            this.toolStripMNU.Size = new System.Drawing.Size(434, 25);
            this.toolStripMNU.TabIndex = 0;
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
            this.statusStripINF.Location = new System.Drawing.Point(0, 242);
            this.statusStripINF.Name = "statusStripINF";
            this.statusStripINF.Size = new System.Drawing.Size(434, 22);
            this.statusStripINF.TabIndex = 3;
            // 
            // toolStripStatusLabelINF
            // 
            this.toolStripStatusLabelINF.Name = "toolStripStatusLabelINF";
            this.toolStripStatusLabelINF.Size = new System.Drawing.Size(72, 17);
            this.toolStripStatusLabelINF.Text = "Informacion";
            // 
            // groupBoxLIC
            // 
            this.groupBoxLIC.Controls.Add(this.label1);
            this.groupBoxLIC.Controls.Add(this.labelORD);
            this.groupBoxLIC.Controls.Add(this.label2);
            this.groupBoxLIC.Controls.Add(this.labelLIC);
            this.groupBoxLIC.Controls.Add(this.label3);
            this.groupBoxLIC.Controls.Add(this.labelLAC);
            this.groupBoxLIC.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxLIC.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBoxLIC.Location = new System.Drawing.Point(0, 25);
            this.groupBoxLIC.Name = "groupBoxLIC";
            this.groupBoxLIC.Size = new System.Drawing.Size(434, 100);
            this.groupBoxLIC.TabIndex = 1;
            this.groupBoxLIC.TabStop = false;
            this.groupBoxLIC.Text = "Licencias";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(7, 22);
            this.label1.Name = "label1";
            this.label1.Text = "Ordenador";
            // 
            // labelORD
            // 
            this.labelORD.AutoSize = true;
            this.labelORD.ForeColor = System.Drawing.Color.Blue;
            this.labelORD.Location = new System.Drawing.Point(100, 22);
            this.labelORD.Name = "labelORD";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(7, 48);
            this.label2.Name = "label2";
            this.label2.Text = "Totales";
            // 
            // labelLIC
            // 
            this.labelLIC.AutoSize = true;
            this.labelLIC.ForeColor = System.Drawing.Color.Blue;
            this.labelLIC.Location = new System.Drawing.Point(100, 48);
            this.labelLIC.Name = "labelLIC";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(7, 74);
            this.label3.Name = "label3";
            this.label3.Text = "Activas";
            // 
            // labelLAC
            // 
            this.labelLAC.AutoSize = true;
            this.labelLAC.ForeColor = System.Drawing.Color.Blue;
            this.labelLAC.Location = new System.Drawing.Point(100, 74);
            this.labelLAC.Name = "labelLAC";
            // 
            // groupBoxREG
            // 
            this.groupBoxREG.Controls.Add(this.label4);
            this.groupBoxREG.Controls.Add(this.textBoxREGLIC);
            this.groupBoxREG.Controls.Add(this.label5);
            this.groupBoxREG.Controls.Add(this.textBoxREGACT);
            this.groupBoxREG.Controls.Add(this.label6);
            this.groupBoxREG.Controls.Add(this.textBoxSERPOR);
            this.groupBoxREG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxREG.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBoxREG.Location = new System.Drawing.Point(0, 125);
            this.groupBoxREG.Name = "groupBoxREG";
            this.groupBoxREG.Size = new System.Drawing.Size(434, 117);
            this.groupBoxREG.TabIndex = 2;
            this.groupBoxREG.TabStop = false;
            this.groupBoxREG.Text = "Activacion";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(7, 22);
            this.label4.Name = "label4";
            this.label4.Text = "Clave Totales";
            // 
            // textBoxREGLIC
            // 
            this.textBoxREGLIC.Location = new System.Drawing.Point(100, 19);
            this.textBoxREGLIC.Name = "textBoxREGLIC";
            this.textBoxREGLIC.Size = new System.Drawing.Size(322, 20);
            this.textBoxREGLIC.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(7, 48);
            this.label5.Name = "label5";
            this.label5.Text = "Clave Activas";
            // 
            // textBoxREGACT
            // 
            this.textBoxREGACT.Location = new System.Drawing.Point(100, 45);
            this.textBoxREGACT.Name = "textBoxREGACT";
            this.textBoxREGACT.Size = new System.Drawing.Size(322, 20);
            this.textBoxREGACT.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(7, 74);
            this.label6.Name = "label6";
            this.label6.Text = "Puerto";
            // 
            // textBoxSERPOR
            // 
            this.textBoxSERPOR.Location = new System.Drawing.Point(100, 71);
            this.textBoxSERPOR.Name = "textBoxSERPOR";
            this.textBoxSERPOR.Size = new System.Drawing.Size(80, 20);
            this.textBoxSERPOR.TabIndex = 2;
            // 
            // FActivacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 264);
            this.Controls.Add(this.groupBoxREG);
            this.Controls.Add(this.groupBoxLIC);
            this.Controls.Add(this.statusStripINF);
            this.Controls.Add(this.toolStripMNU);
            this.Name = "FActivacion";
            this.Text = "Activacion";
            this.toolStripMNU.ResumeLayout(false);
            this.toolStripMNU.PerformLayout();
            this.statusStripINF.ResumeLayout(false);
            this.statusStripINF.PerformLayout();
            this.groupBoxLIC.ResumeLayout(false);
            this.groupBoxLIC.PerformLayout();
            this.groupBoxREG.ResumeLayout(false);
            this.groupBoxREG.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStripMNU;
        private System.Windows.Forms.ToolStripButton toolStripButtonGUA;
        private System.Windows.Forms.StatusStrip statusStripINF;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelINF;
        private System.Windows.Forms.GroupBox groupBoxLIC;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelORD;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelLIC;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelLAC;
        private System.Windows.Forms.GroupBox groupBoxREG;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxREGLIC;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxREGACT;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxSERPOR;
    }
}
