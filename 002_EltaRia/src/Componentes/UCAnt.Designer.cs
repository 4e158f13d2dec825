namespace EltaRia.Componentes
{
    partial class UCAnt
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
            this.listBoxANT = new System.Windows.Forms.ListBox();
            this.buttonACT = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxANT
            // 
            this.listBoxANT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxANT.HorizontalScrollbar = true;
            this.listBoxANT.Location = new System.Drawing.Point(0, 0);
            this.listBoxANT.Name = "listBoxANT";
            this.listBoxANT.Size = new System.Drawing.Size(600, 377);
            this.listBoxANT.TabIndex = 0;
            // 
            // buttonACT
            // 
            this.buttonACT.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonACT.Location = new System.Drawing.Point(0, 377);
            this.buttonACT.Name = "buttonACT";
            this.buttonACT.Size = new System.Drawing.Size(600, 23);
            this.buttonACT.TabIndex = 1;
            this.buttonACT.Text = "Actualizar";
            this.buttonACT.UseVisualStyleBackColor = true;
            this.buttonACT.Click += new System.EventHandler(this.buttonACT_Click);
            // 
            // UCAnt
            // 
            this.Controls.Add(this.listBoxANT);
            this.Controls.Add(this.buttonACT);
            this.Name = "UCAnt";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listBoxANT;
        private System.Windows.Forms.Button buttonACT;
    }
}
