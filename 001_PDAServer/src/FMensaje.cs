/*
 * A top-most Windows Forms window that shows a bold heading, a description box and a message box.
 * The caller builds it with the shared Global object and then calls Visualizar to fill the three
 * texts.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PDAServer
{
	public class FMensaje : System.Windows.Forms.Form
    {
        #region - Campos Formularios

        private System.Windows.Forms.Label labelINF;
        private System.Windows.Forms.GroupBox groupBoxDES;
        private System.Windows.Forms.TextBox textBoxDES;
        private System.Windows.Forms.GroupBox groupBoxMSG;
        private System.Windows.Forms.TextBox textBoxMSG;

        #endregion

        // Variables globales de la aplicación
        Global csGLO = null;

        private System.ComponentModel.IContainer components = null;

        public FMensaje(Global csGLO)
		{
            // Variables globales de la aplicación
            this.csGLO = csGLO;

            InitializeComponent();
		}

        /// <summary>
        /// Carga los parámetros para mostrar el formulario
        /// </summary>
        /// <param name="sINF">Etiqueta de encabezado information</param>
        /// <param name="sDES">Texto par descripcion</param>
        /// <param name="sMSG">Texto del mensaje</param>
        public void Visualizar(string sINF, string sDES, string sMSG)
        {
            // Each call replaces all three texts, so one instance can be reused for several
            // messages.
            this.labelINF.Text = sINF;
            this.textBoxDES.Text = sDES;
            this.textBoxMSG.Text = sMSG;
        }
	
		/// <summary>
		/// Designer components are released only on an explicit Dispose (disposing true), not from
		/// the finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		#region - Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Controls are added as message, description, heading. WinForms docks the last added
		/// first, so the heading and description stack at the top and the message box fills the
		/// rest.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMensaje));
            this.labelINF = new System.Windows.Forms.Label();
            this.groupBoxDES = new System.Windows.Forms.GroupBox();
            this.textBoxDES = new System.Windows.Forms.TextBox();
            this.groupBoxMSG = new System.Windows.Forms.GroupBox();
            this.textBoxMSG = new System.Windows.Forms.TextBox();
            this.groupBoxDES.SuspendLayout();
            this.groupBoxMSG.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelINF
            // 
            this.labelINF.AutoSize = true;
            this.labelINF.BackColor = System.Drawing.Color.Transparent;
            this.labelINF.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelINF.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelINF.ForeColor = System.Drawing.Color.Yellow;
            this.labelINF.Location = new System.Drawing.Point(5, 5);
            this.labelINF.Name = "labelINF";
            this.labelINF.Size = new System.Drawing.Size(71, 20);
            this.labelINF.TabIndex = 3;
            this.labelINF.Text = "Usuario";
            // 
            // groupBoxDES
            // 
            this.groupBoxDES.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxDES.Controls.Add(this.textBoxDES);
            this.groupBoxDES.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDES.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDES.ForeColor = System.Drawing.Color.White;
            this.groupBoxDES.Location = new System.Drawing.Point(5, 25);
            this.groupBoxDES.Name = "groupBoxDES";
            this.groupBoxDES.Padding = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.groupBoxDES.Size = new System.Drawing.Size(324, 66);
            this.groupBoxDES.TabIndex = 7;
            this.groupBoxDES.TabStop = false;
            this.groupBoxDES.Text = "Descripcion";
            // 
            // textBoxDES
            // 
            this.textBoxDES.BackColor = System.Drawing.Color.MintCream;
            this.textBoxDES.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDES.ForeColor = System.Drawing.Color.Blue;
            this.textBoxDES.Location = new System.Drawing.Point(5, 19);
            this.textBoxDES.Multiline = true;
            this.textBoxDES.Name = "textBoxDES";
            this.textBoxDES.Size = new System.Drawing.Size(314, 42);
            this.textBoxDES.TabIndex = 6;
            // 
            // groupBoxMSG
            // 
            this.groupBoxMSG.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxMSG.Controls.Add(this.textBoxMSG);
            this.groupBoxMSG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMSG.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxMSG.ForeColor = System.Drawing.Color.White;
            this.groupBoxMSG.Location = new System.Drawing.Point(5, 91);
            this.groupBoxMSG.Name = "groupBoxMSG";
            this.groupBoxMSG.Padding = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.groupBoxMSG.Size = new System.Drawing.Size(324, 154);
            this.groupBoxMSG.TabIndex = 8;
            this.groupBoxMSG.TabStop = false;
            this.groupBoxMSG.Text = "Texto";
            // 
            // textBoxMSG
            // 
            this.textBoxMSG.BackColor = System.Drawing.Color.LightYellow;
            this.textBoxMSG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxMSG.Location = new System.Drawing.Point(5, 19);
            this.textBoxMSG.Multiline = true;
            this.textBoxMSG.Name = "textBoxMSG";
            this.textBoxMSG.Size = new System.Drawing.Size(314, 130);
            this.textBoxMSG.TabIndex = 7;
            // 
            // FMensaje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SandyBrown;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(334, 250);
            this.Controls.Add(this.groupBoxMSG);
            this.Controls.Add(this.groupBoxDES);
            this.Controls.Add(this.labelINF);
            this.ForeColor = System.Drawing.Color.Blue;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "FMensaje";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Text = "FMensaje";
            this.TopMost = true;
            this.groupBoxDES.ResumeLayout(false);
            this.groupBoxDES.PerformLayout();
            this.groupBoxMSG.ResumeLayout(false);
            this.groupBoxMSG.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

	}
}
