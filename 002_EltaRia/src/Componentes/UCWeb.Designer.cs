namespace EltaRia.Componentes
{
    partial class UCWeb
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
            this.webBrowserWEB = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowserWEB
            // 
            this.webBrowserWEB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserWEB.Location = new System.Drawing.Point(0, 0);
            this.webBrowserWEB.Name = "webBrowserWEB";
            this.webBrowserWEB.Size = new System.Drawing.Size(600, 400);
            this.webBrowserWEB.TabIndex = 0;
            this.webBrowserWEB.StatusTextChanged += new System.EventHandler(this.webBrowserWEB_StatusTextChanged);
            // 
            // UCWeb
            // 
            this.Controls.Add(this.webBrowserWEB);
            this.Name = "UCWeb";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser webBrowserWEB;
    }
}
