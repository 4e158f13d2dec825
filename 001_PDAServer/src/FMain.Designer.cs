namespace PDAServer
{
    partial class FMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
            this.statusStripINF = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBarINF = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabelINF = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageListTAB = new System.Windows.Forms.ImageList(this.components);
            this.notifyIconSER = new System.Windows.Forms.NotifyIcon(this.components);
            this.timerSER = new System.Windows.Forms.Timer(this.components);
            this.panelMNU = new System.Windows.Forms.Panel();
            this.toolStripMNU = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCON = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDES = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDEL = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonVIE = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonEMP = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUSU = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPDA = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMSG = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonACT = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCFG = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLOG = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPED = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAPP = new System.Windows.Forms.ToolStripButton();
            this.panelCON = new System.Windows.Forms.Panel();
            this.pictureBoxCON = new System.Windows.Forms.PictureBox();
            this.tabControlGEN = new System.Windows.Forms.TabControl();
            this.tabPageWEB = new System.Windows.Forms.TabPage();
            this.tabPageINF = new System.Windows.Forms.TabPage();
            this.listViewINF = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageListLOG = new System.Windows.Forms.ImageList(this.components);
            this.tabPageMSG = new System.Windows.Forms.TabPage();
            this.listBoxMSG = new System.Windows.Forms.ListBox();
            this.tabPageANT = new System.Windows.Forms.TabPage();
            this.tabControlUSU = new System.Windows.Forms.TabControl();
            this.tabPageUSU = new System.Windows.Forms.TabPage();
            this.listViewUSU = new System.Windows.Forms.ListView();
            this.columnHeaderUSU = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPDA = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVER = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTIM = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTIP = new System.Windows.Forms.ColumnHeader();
            this.tabPageENV = new System.Windows.Forms.TabPage();
            this.listViewENV = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tabPageREC = new System.Windows.Forms.TabPage();
            this.listViewREC = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.toolStripButtonLIQ = new System.Windows.Forms.ToolStripButton();
            this.statusStripINF.SuspendLayout();
            this.panelMNU.SuspendLayout();
            this.toolStripMNU.SuspendLayout();
            this.panelCON.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCON)).BeginInit();
            this.tabControlGEN.SuspendLayout();
            this.tabPageINF.SuspendLayout();
            this.tabPageMSG.SuspendLayout();
            this.tabControlUSU.SuspendLayout();
            this.tabPageUSU.SuspendLayout();
            this.tabPageENV.SuspendLayout();
            this.tabPageREC.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripINF
            // 
            this.statusStripINF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBarINF,
            this.toolStripStatusLabelINF});
            this.statusStripINF.Location = new System.Drawing.Point(0, 570);
            this.statusStripINF.Name = "statusStripINF";
            this.statusStripINF.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStripINF.Size = new System.Drawing.Size(1065, 26);
            this.statusStripINF.TabIndex = 1;
            this.statusStripINF.Text = "statusStrip1";
            // 
            // toolStripProgressBarINF
            // 
            this.toolStripProgressBarINF.Name = "toolStripProgressBarINF";
            this.toolStripProgressBarINF.Size = new System.Drawing.Size(273, 20);
            // 
            // toolStripStatusLabelINF
            // 
            this.toolStripStatusLabelINF.Name = "toolStripStatusLabelINF";
            this.toolStripStatusLabelINF.Size = new System.Drawing.Size(104, 21);
            this.toolStripStatusLabelINF.Text = "Desconectado";
            // 
            // imageListTAB
            // 
            this.imageListTAB.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTAB.ImageStream")));
            this.imageListTAB.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTAB.Images.SetKeyName(0, "users.png");
            this.imageListTAB.Images.SetKeyName(1, "arrow-090.png");
            this.imageListTAB.Images.SetKeyName(2, "arrow-270.png");
            this.imageListTAB.Images.SetKeyName(3, "information.png");
            this.imageListTAB.Images.SetKeyName(4, "mail.png");
            this.imageListTAB.Images.SetKeyName(5, "transmit.png");
            this.imageListTAB.Images.SetKeyName(6, "globe-green.png");
            // 
            // notifyIconSER
            // 
            this.notifyIconSER.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconSER.Icon")));
            this.notifyIconSER.Text = "PDAServer";
            this.notifyIconSER.Visible = true;
            this.notifyIconSER.DoubleClick += new System.EventHandler(this.notifyIconSER_DoubleClick);
            // 
            // timerSER
            // 
            this.timerSER.Enabled = true;
            this.timerSER.Interval = 60000;
            this.timerSER.Tick += new System.EventHandler(this.timerSER_Tick);
            // 
            // panelMNU
            // 
            this.panelMNU.Controls.Add(this.toolStripMNU);
            this.panelMNU.Controls.Add(this.panelCON);
            this.panelMNU.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMNU.Location = new System.Drawing.Point(0, 0);
            this.panelMNU.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelMNU.Name = "panelMNU";
            this.panelMNU.Size = new System.Drawing.Size(1065, 31);
            this.panelMNU.TabIndex = 7;
            // 
            // toolStripMNU
            // 
            this.toolStripMNU.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCON,
            this.toolStripButtonDES,
            this.toolStripButtonDEL,
            this.toolStripButtonVIE,
            this.toolStripSeparator1,
            this.toolStripButtonEMP,
            this.toolStripButtonUSU,
            this.toolStripButtonPDA,
            this.toolStripButtonMSG,
            this.toolStripSeparator2,
            this.toolStripButtonACT,
            this.toolStripButtonCFG,
            this.toolStripButtonLOG,
            this.toolStripButtonPED,
            this.toolStripButtonLIQ,
            this.toolStripButtonAPP});
            this.toolStripMNU.Location = new System.Drawing.Point(0, 0);
            this.toolStripMNU.Name = "toolStripMNU";
            this.toolStripMNU.Size = new System.Drawing.Size(1032, 25);
            this.toolStripMNU.TabIndex = 2;
            this.toolStripMNU.Text = "Menu";
            // 
            // toolStripButtonCON
            // 
            this.toolStripButtonCON.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCON.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCON.Image")));
            this.toolStripButtonCON.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCON.Name = "toolStripButtonCON";
            this.toolStripButtonCON.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCON.Text = "Conexión Servidor";
            this.toolStripButtonCON.Click += new System.EventHandler(this.toolStripButtonCON_Click);
            // 
            // toolStripButtonDES
            // 
            this.toolStripButtonDES.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDES.Enabled = false;
            this.toolStripButtonDES.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDES.Image")));
            this.toolStripButtonDES.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDES.Name = "toolStripButtonDES";
            this.toolStripButtonDES.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDES.Text = "Desconexión Usuario";
            this.toolStripButtonDES.Click += new System.EventHandler(this.toolStripButtonDES_Click);
            // 
            // toolStripButtonDEL
            // 
            this.toolStripButtonDEL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDEL.Enabled = false;
            this.toolStripButtonDEL.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDEL.Image")));
            this.toolStripButtonDEL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDEL.Name = "toolStripButtonDEL";
            this.toolStripButtonDEL.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDEL.Text = "Borrar Envio";
            this.toolStripButtonDEL.Click += new System.EventHandler(this.toolStripButtonDEL_Click);
            // 
            // toolStripButtonVIE
            // 
            this.toolStripButtonVIE.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonVIE.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonVIE.Image")));
            this.toolStripButtonVIE.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonVIE.Name = "toolStripButtonVIE";
            this.toolStripButtonVIE.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonVIE.Text = "Control Remoto";
            this.toolStripButtonVIE.Click += new System.EventHandler(this.toolStripButtonVIE_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonEMP
            // 
            this.toolStripButtonEMP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEMP.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEMP.Image")));
            this.toolStripButtonEMP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEMP.Name = "toolStripButtonEMP";
            this.toolStripButtonEMP.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonEMP.Text = "Empresa";
            this.toolStripButtonEMP.Click += new System.EventHandler(this.toolStripButtonEMP_Click);
            // 
            // toolStripButtonUSU
            // 
            this.toolStripButtonUSU.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUSU.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUSU.Image")));
            this.toolStripButtonUSU.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUSU.Name = "toolStripButtonUSU";
            this.toolStripButtonUSU.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUSU.Text = "Usuarios";
            this.toolStripButtonUSU.Click += new System.EventHandler(this.toolStripButtonUSU_Click);
            // 
            // toolStripButtonPDA
            // 
            this.toolStripButtonPDA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPDA.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPDA.Image")));
            this.toolStripButtonPDA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPDA.Name = "toolStripButtonPDA";
            this.toolStripButtonPDA.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPDA.Text = "PDA'S";
            this.toolStripButtonPDA.Click += new System.EventHandler(this.toolStripButtonPDA_Click);
            // 
            // toolStripButtonMSG
            // 
            this.toolStripButtonMSG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMSG.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMSG.Image")));
            this.toolStripButtonMSG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMSG.Name = "toolStripButtonMSG";
            this.toolStripButtonMSG.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonMSG.Text = "Envio de Mensages";
            this.toolStripButtonMSG.Click += new System.EventHandler(this.toolStripButtonMSG_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonACT
            // 
            this.toolStripButtonACT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonACT.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonACT.Image")));
            this.toolStripButtonACT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonACT.Name = "toolStripButtonACT";
            this.toolStripButtonACT.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonACT.Text = "Activacion";
            this.toolStripButtonACT.Click += new System.EventHandler(this.toolStripButtonACT_Click);
            // 
            // toolStripButtonCFG
            // 
            this.toolStripButtonCFG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCFG.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCFG.Image")));
            this.toolStripButtonCFG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCFG.Name = "toolStripButtonCFG";
            this.toolStripButtonCFG.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCFG.Text = "Configuracion PDA";
            this.toolStripButtonCFG.Click += new System.EventHandler(this.toolStripButtonCFG_Click);
            // 
            // toolStripButtonLOG
            // 
            this.toolStripButtonLOG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLOG.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLOG.Image")));
            this.toolStripButtonLOG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLOG.Name = "toolStripButtonLOG";
            this.toolStripButtonLOG.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLOG.Text = "Consulta de Log";
            this.toolStripButtonLOG.Click += new System.EventHandler(this.toolStripButtonLOG_Click);
            // 
            // toolStripButtonPED
            // 
            this.toolStripButtonPED.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPED.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPED.Image")));
            this.toolStripButtonPED.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPED.Name = "toolStripButtonPED";
            this.toolStripButtonPED.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPED.Text = "Listado de Pedidos";
            this.toolStripButtonPED.Click += new System.EventHandler(this.toolStripButtonPED_Click);
            // 
            // toolStripButtonAPP
            // 
            this.toolStripButtonAPP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAPP.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAPP.Image")));
            this.toolStripButtonAPP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAPP.Name = "toolStripButtonAPP";
            this.toolStripButtonAPP.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAPP.Text = "Actualizar";
            this.toolStripButtonAPP.Click += new System.EventHandler(this.toolStripButtonAPP_Click);
            // 
            // panelCON
            // 
            this.panelCON.BackColor = System.Drawing.Color.Black;
            this.panelCON.Controls.Add(this.pictureBoxCON);
            this.panelCON.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelCON.Location = new System.Drawing.Point(1032, 0);
            this.panelCON.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelCON.Name = "panelCON";
            this.panelCON.Size = new System.Drawing.Size(33, 31);
            this.panelCON.TabIndex = 0;
            // 
            // pictureBoxCON
            // 
            this.pictureBoxCON.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxCON.Enabled = false;
            this.pictureBoxCON.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCON.Image")));
            this.pictureBoxCON.InitialImage = null;
            this.pictureBoxCON.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxCON.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureBoxCON.Name = "pictureBoxCON";
            this.pictureBoxCON.Size = new System.Drawing.Size(33, 31);
            this.pictureBoxCON.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCON.TabIndex = 2;
            this.pictureBoxCON.TabStop = false;
            // 
            // tabControlGEN
            // 
            this.tabControlGEN.Controls.Add(this.tabPageWEB);
            this.tabControlGEN.Controls.Add(this.tabPageINF);
            this.tabControlGEN.Controls.Add(this.tabPageMSG);
            this.tabControlGEN.Controls.Add(this.tabPageANT);
            this.tabControlGEN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlGEN.ImageList = this.imageListTAB;
            this.tabControlGEN.Location = new System.Drawing.Point(313, 31);
            this.tabControlGEN.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControlGEN.Name = "tabControlGEN";
            this.tabControlGEN.SelectedIndex = 0;
            this.tabControlGEN.Size = new System.Drawing.Size(752, 539);
            this.tabControlGEN.TabIndex = 10;
            // 
            // tabPageWEB
            // 
            this.tabPageWEB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageWEB.BackgroundImage")));
            this.tabPageWEB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPageWEB.ImageIndex = 6;
            this.tabPageWEB.Location = new System.Drawing.Point(4, 27);
            this.tabPageWEB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageWEB.Name = "tabPageWEB";
            this.tabPageWEB.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageWEB.Size = new System.Drawing.Size(744, 508);
            this.tabPageWEB.TabIndex = 3;
            this.tabPageWEB.Text = "Web Gesco";
            this.tabPageWEB.UseVisualStyleBackColor = true;
            // 
            // tabPageINF
            // 
            this.tabPageINF.Controls.Add(this.listViewINF);
            this.tabPageINF.ImageIndex = 3;
            this.tabPageINF.Location = new System.Drawing.Point(4, 27);
            this.tabPageINF.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageINF.Name = "tabPageINF";
            this.tabPageINF.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageINF.Size = new System.Drawing.Size(744, 507);
            this.tabPageINF.TabIndex = 0;
            this.tabPageINF.Text = "Información";
            this.tabPageINF.UseVisualStyleBackColor = true;
            // 
            // listViewINF
            // 
            this.listViewINF.BackColor = System.Drawing.Color.LavenderBlush;
            this.listViewINF.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewINF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewINF.Location = new System.Drawing.Point(4, 4);
            this.listViewINF.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listViewINF.Name = "listViewINF";
            this.listViewINF.Size = new System.Drawing.Size(736, 499);
            this.listViewINF.SmallImageList = this.imageListLOG;
            this.listViewINF.TabIndex = 0;
            this.listViewINF.UseCompatibleStateImageBehavior = false;
            this.listViewINF.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Texto";
            this.columnHeader1.Width = 520;
            // 
            // imageListLOG
            // 
            this.imageListLOG.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLOG.ImageStream")));
            this.imageListLOG.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLOG.Images.SetKeyName(0, "accept.png");
            this.imageListLOG.Images.SetKeyName(1, "cross_circle.png");
            this.imageListLOG.Images.SetKeyName(2, "gg_ignored.png");
            this.imageListLOG.Images.SetKeyName(3, "dialog-information-4.png");
            this.imageListLOG.Images.SetKeyName(4, "dialog-warning.png");
            this.imageListLOG.Images.SetKeyName(5, "bug.png");
            this.imageListLOG.Images.SetKeyName(6, "edit-group.png");
            this.imageListLOG.Images.SetKeyName(7, "email.png");
            this.imageListLOG.Images.SetKeyName(8, "printer.png");
            this.imageListLOG.Images.SetKeyName(9, "page_white_acrobat.png");
            // 
            // tabPageMSG
            // 
            this.tabPageMSG.Controls.Add(this.listBoxMSG);
            this.tabPageMSG.ImageIndex = 4;
            this.tabPageMSG.Location = new System.Drawing.Point(4, 27);
            this.tabPageMSG.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageMSG.Name = "tabPageMSG";
            this.tabPageMSG.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageMSG.Size = new System.Drawing.Size(744, 507);
            this.tabPageMSG.TabIndex = 1;
            this.tabPageMSG.Text = "Mensajes";
            this.tabPageMSG.UseVisualStyleBackColor = true;
            // 
            // listBoxMSG
            // 
            this.listBoxMSG.BackColor = System.Drawing.Color.LightYellow;
            this.listBoxMSG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxMSG.ForeColor = System.Drawing.Color.Black;
            this.listBoxMSG.FormattingEnabled = true;
            this.listBoxMSG.ItemHeight = 16;
            this.listBoxMSG.Location = new System.Drawing.Point(4, 4);
            this.listBoxMSG.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listBoxMSG.Name = "listBoxMSG";
            this.listBoxMSG.Size = new System.Drawing.Size(736, 499);
            this.listBoxMSG.TabIndex = 1;
            // 
            // tabPageANT
            // 
            this.tabPageANT.ImageIndex = 5;
            this.tabPageANT.Location = new System.Drawing.Point(4, 27);
            this.tabPageANT.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageANT.Name = "tabPageANT";
            this.tabPageANT.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageANT.Size = new System.Drawing.Size(744, 507);
            this.tabPageANT.TabIndex = 2;
            this.tabPageANT.Text = "Actualizacion";
            this.tabPageANT.UseVisualStyleBackColor = true;
            // 
            // tabControlUSU
            // 
            this.tabControlUSU.Controls.Add(this.tabPageUSU);
            this.tabControlUSU.Controls.Add(this.tabPageENV);
            this.tabControlUSU.Controls.Add(this.tabPageREC);
            this.tabControlUSU.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControlUSU.ImageList = this.imageListTAB;
            this.tabControlUSU.Location = new System.Drawing.Point(0, 31);
            this.tabControlUSU.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControlUSU.Name = "tabControlUSU";
            this.tabControlUSU.SelectedIndex = 0;
            this.tabControlUSU.Size = new System.Drawing.Size(313, 539);
            this.tabControlUSU.TabIndex = 8;
            // 
            // tabPageUSU
            // 
            this.tabPageUSU.Controls.Add(this.listViewUSU);
            this.tabPageUSU.ImageIndex = 0;
            this.tabPageUSU.Location = new System.Drawing.Point(4, 27);
            this.tabPageUSU.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageUSU.Name = "tabPageUSU";
            this.tabPageUSU.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageUSU.Size = new System.Drawing.Size(305, 508);
            this.tabPageUSU.TabIndex = 0;
            this.tabPageUSU.Text = "Usuario";
            this.tabPageUSU.UseVisualStyleBackColor = true;
            // 
            // listViewUSU
            // 
            this.listViewUSU.BackColor = System.Drawing.Color.LightYellow;
            this.listViewUSU.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderUSU,
            this.columnHeaderPDA,
            this.columnHeaderVER,
            this.columnHeaderTIM,
            this.columnHeaderTIP});
            this.listViewUSU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewUSU.Location = new System.Drawing.Point(4, 4);
            this.listViewUSU.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listViewUSU.Name = "listViewUSU";
            this.listViewUSU.Size = new System.Drawing.Size(297, 500);
            this.listViewUSU.TabIndex = 0;
            this.listViewUSU.UseCompatibleStateImageBehavior = false;
            this.listViewUSU.View = System.Windows.Forms.View.Details;
            this.listViewUSU.SelectedIndexChanged += new System.EventHandler(this.listViewUSU_SelectedIndexChanged);
            // 
            // columnHeaderUSU
            // 
            this.columnHeaderUSU.Text = "User";
            this.columnHeaderUSU.Width = 38;
            // 
            // columnHeaderPDA
            // 
            this.columnHeaderPDA.Text = "Pda";
            this.columnHeaderPDA.Width = 48;
            // 
            // columnHeaderVER
            // 
            this.columnHeaderVER.Text = "Ver";
            this.columnHeaderVER.Width = 30;
            // 
            // columnHeaderTIM
            // 
            this.columnHeaderTIM.Text = "Cnx";
            this.columnHeaderTIM.Width = 39;
            // 
            // columnHeaderTIP
            // 
            this.columnHeaderTIP.Text = "Tipo";
            this.columnHeaderTIP.Width = 62;
            // 
            // tabPageENV
            // 
            this.tabPageENV.Controls.Add(this.listViewENV);
            this.tabPageENV.ImageIndex = 1;
            this.tabPageENV.Location = new System.Drawing.Point(4, 27);
            this.tabPageENV.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageENV.Name = "tabPageENV";
            this.tabPageENV.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageENV.Size = new System.Drawing.Size(305, 507);
            this.tabPageENV.TabIndex = 1;
            this.tabPageENV.Text = "Envio";
            this.tabPageENV.UseVisualStyleBackColor = true;
            // 
            // listViewENV
            // 
            this.listViewENV.BackColor = System.Drawing.Color.Honeydew;
            this.listViewENV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3});
            this.listViewENV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewENV.Location = new System.Drawing.Point(4, 4);
            this.listViewENV.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listViewENV.Name = "listViewENV";
            this.listViewENV.Size = new System.Drawing.Size(297, 499);
            this.listViewENV.TabIndex = 0;
            this.listViewENV.UseCompatibleStateImageBehavior = false;
            this.listViewENV.View = System.Windows.Forms.View.Details;
            this.listViewENV.SelectedIndexChanged += new System.EventHandler(this.listViewENV_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Fichero a Enviar";
            this.columnHeader2.Width = 135;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "PTH";
            this.columnHeader3.Width = 40;
            // 
            // tabPageREC
            // 
            this.tabPageREC.Controls.Add(this.listViewREC);
            this.tabPageREC.ImageIndex = 2;
            this.tabPageREC.Location = new System.Drawing.Point(4, 27);
            this.tabPageREC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageREC.Name = "tabPageREC";
            this.tabPageREC.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageREC.Size = new System.Drawing.Size(305, 507);
            this.tabPageREC.TabIndex = 2;
            this.tabPageREC.Text = "Recepcion";
            this.tabPageREC.UseVisualStyleBackColor = true;
            // 
            // listViewREC
            // 
            this.listViewREC.BackColor = System.Drawing.Color.LavenderBlush;
            this.listViewREC.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5});
            this.listViewREC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewREC.Location = new System.Drawing.Point(4, 4);
            this.listViewREC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listViewREC.Name = "listViewREC";
            this.listViewREC.Size = new System.Drawing.Size(297, 499);
            this.listViewREC.TabIndex = 1;
            this.listViewREC.UseCompatibleStateImageBehavior = false;
            this.listViewREC.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Fichero Recibido";
            this.columnHeader4.Width = 135;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "PTH";
            this.columnHeader5.Width = 40;
            // 
            // toolStripButtonLIQ
            // 
            this.toolStripButtonLIQ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLIQ.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLIQ.Image")));
            this.toolStripButtonLIQ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLIQ.Name = "toolStripButtonLIQ";
            this.toolStripButtonLIQ.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLIQ.Text = "Liquidaciones";
            this.toolStripButtonLIQ.Click += new System.EventHandler(this.toolStripButtonLIQ_Click);
            // 
            // FMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1065, 596);
            this.Controls.Add(this.tabControlGEN);
            this.Controls.Add(this.tabControlUSU);
            this.Controls.Add(this.panelMNU);
            this.Controls.Add(this.statusStripINF);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "FMain";
            this.Text = "PDAServer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FMain_FormClosing);
            this.SizeChanged += new System.EventHandler(this.FMain_SizeChanged);
            this.statusStripINF.ResumeLayout(false);
            this.statusStripINF.PerformLayout();
            this.panelMNU.ResumeLayout(false);
            this.panelMNU.PerformLayout();
            this.toolStripMNU.ResumeLayout(false);
            this.toolStripMNU.PerformLayout();
            this.panelCON.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCON)).EndInit();
            this.tabControlGEN.ResumeLayout(false);
            this.tabPageINF.ResumeLayout(false);
            this.tabPageMSG.ResumeLayout(false);
            this.tabControlUSU.ResumeLayout(false);
            this.tabPageUSU.ResumeLayout(false);
            this.tabPageENV.ResumeLayout(false);
            this.tabPageREC.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStripINF;
        private System.Windows.Forms.ImageList imageListTAB;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelINF;
        private System.Windows.Forms.NotifyIcon notifyIconSER;
        private System.Windows.Forms.Timer timerSER;
        private System.Windows.Forms.Panel panelMNU;
        private System.Windows.Forms.ToolStrip toolStripMNU;
        public System.Windows.Forms.ToolStripButton toolStripButtonCON;
        public System.Windows.Forms.ToolStripButton toolStripButtonDES;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonEMP;
        private System.Windows.Forms.ToolStripButton toolStripButtonUSU;
        private System.Windows.Forms.ToolStripButton toolStripButtonPDA;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonACT;
        private System.Windows.Forms.Panel panelCON;
        public System.Windows.Forms.PictureBox pictureBoxCON;
        private System.Windows.Forms.TabPage tabPageINF;
        private System.Windows.Forms.TabPage tabPageMSG;
        private System.Windows.Forms.TabControl tabControlUSU;
        private System.Windows.Forms.TabPage tabPageUSU;
        private System.Windows.Forms.ToolStripButton toolStripButtonMSG;
        private System.Windows.Forms.ToolStripButton toolStripButtonCFG;
        private System.Windows.Forms.ToolStripButton toolStripButtonLOG;
        public System.Windows.Forms.ToolStripProgressBar toolStripProgressBarINF;
        public System.Windows.Forms.ListView listViewINF;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TabPage tabPageENV;
        private System.Windows.Forms.TabPage tabPageREC;
        private System.Windows.Forms.ColumnHeader columnHeaderUSU;
        private System.Windows.Forms.ColumnHeader columnHeaderPDA;
        private System.Windows.Forms.ColumnHeader columnHeaderVER;
        public System.Windows.Forms.ListView listViewUSU;
        public System.Windows.Forms.TabControl tabControlGEN;
        public System.Windows.Forms.ListBox listBoxMSG;
        private System.Windows.Forms.TabPage tabPageANT;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        public System.Windows.Forms.ListView listViewENV;
        public System.Windows.Forms.ListView listViewREC;
        private System.Windows.Forms.ToolStripButton toolStripButtonVIE;
        private System.Windows.Forms.ToolStripButton toolStripButtonAPP;
        private System.Windows.Forms.ColumnHeader columnHeaderTIM;
        public System.Windows.Forms.TabPage tabPageWEB;
        private System.Windows.Forms.ToolStripButton toolStripButtonPED;
        private System.Windows.Forms.ToolStripButton toolStripButtonDEL;
        private System.Windows.Forms.ColumnHeader columnHeaderTIP;
        private System.Windows.Forms.ImageList imageListLOG;
        private System.Windows.Forms.ToolStripButton toolStripButtonLIQ;
    }
}
