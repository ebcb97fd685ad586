namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    partial class FaxDiscStateControl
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
            this.backGroupPanel = new System.Windows.Forms.Panel();
            this.discPanel = new System.Windows.Forms.Panel();
            this.dicConnectPanle = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.UsbPanel = new System.Windows.Forms.Panel();
            this.connectPanel = new System.Windows.Forms.Panel();
            this.checkBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.conninglabel = new System.Windows.Forms.Label();
            this.connectLab = new System.Windows.Forms.Label();
            this.greenPanel = new System.Windows.Forms.Panel();
            this.redLightPanl = new System.Windows.Forms.Panel();
            this.loadingCircle = new SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.backGroupPanel.SuspendLayout();
            this.discPanel.SuspendLayout();
            this.dicConnectPanle.SuspendLayout();
            this.panel2.SuspendLayout();
            this.connectPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBtn)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // backGroupPanel
            // 
            this.backGroupPanel.BackColor = System.Drawing.Color.White;
            this.backGroupPanel.Controls.Add(this.discPanel);
            this.backGroupPanel.Controls.Add(this.pictureBox1);
            this.backGroupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backGroupPanel.Location = new System.Drawing.Point(0, 0);
            this.backGroupPanel.Name = "backGroupPanel";
            this.backGroupPanel.Size = new System.Drawing.Size(293, 291);
            this.backGroupPanel.TabIndex = 0;
            // 
            // discPanel
            // 
            this.discPanel.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.盘;
            this.discPanel.Controls.Add(this.dicConnectPanle);
            this.discPanel.Controls.Add(this.connectPanel);
            this.discPanel.Controls.Add(this.loadingCircle);
            this.discPanel.Location = new System.Drawing.Point(0, 0);
            this.discPanel.Name = "discPanel";
            this.discPanel.Size = new System.Drawing.Size(288, 236);
            this.discPanel.TabIndex = 13;
            // 
            // dicConnectPanle
            // 
            this.dicConnectPanle.BackColor = System.Drawing.Color.Transparent;
            this.dicConnectPanle.Controls.Add(this.panel2);
            this.dicConnectPanle.Controls.Add(this.UsbPanel);
            this.dicConnectPanle.Location = new System.Drawing.Point(1, 1);
            this.dicConnectPanle.Name = "dicConnectPanle";
            this.dicConnectPanle.Size = new System.Drawing.Size(288, 236);
            this.dicConnectPanle.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.半透明背景;
            this.panel2.Controls.Add(this.label3);
            this.panel2.Location = new System.Drawing.Point(67, 124);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(158, 28);
            this.panel2.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(60, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "未连接";
            // 
            // UsbPanel
            // 
            this.UsbPanel.BackColor = System.Drawing.Color.Transparent;
            this.UsbPanel.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.USB;
            this.UsbPanel.Location = new System.Drawing.Point(97, 36);
            this.UsbPanel.Name = "UsbPanel";
            this.UsbPanel.Size = new System.Drawing.Size(101, 145);
            this.UsbPanel.TabIndex = 6;
            // 
            // connectPanel
            // 
            this.connectPanel.BackColor = System.Drawing.Color.Transparent;
            this.connectPanel.Controls.Add(this.checkBtn);
            this.connectPanel.Controls.Add(this.rightPanel);
            this.connectPanel.Controls.Add(this.panel4);
            this.connectPanel.Controls.Add(this.greenPanel);
            this.connectPanel.Controls.Add(this.redLightPanl);
            this.connectPanel.Location = new System.Drawing.Point(1, 1);
            this.connectPanel.Name = "connectPanel";
            this.connectPanel.Size = new System.Drawing.Size(288, 236);
            this.connectPanel.TabIndex = 12;
            // 
            // checkBtn
            // 
            this.checkBtn.BackColor = System.Drawing.Color.Transparent;
            this.checkBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.checkBtn.DownImage = global::SellaVia.Cszs.Launcher.Properties.Resources.立即体检_pressed;
            this.checkBtn.HoverImage = global::SellaVia.Cszs.Launcher.Properties.Resources.立即体检_hover;
            this.checkBtn.Location = new System.Drawing.Point(61, 120);
            this.checkBtn.Name = "checkBtn";
            this.checkBtn.NormalImage = global::SellaVia.Cszs.Launcher.Properties.Resources.立即体检_static;
            this.checkBtn.Size = new System.Drawing.Size(172, 40);
            this.checkBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.checkBtn.TabIndex = 5;
            this.checkBtn.TabStop = false;
            this.checkBtn.Text = "立即体检";
            this.checkBtn.TextColor = System.Drawing.Color.White;
            this.checkBtn.ToolTipText = null;
            this.checkBtn.Click += new System.EventHandler(this.queryBtn_Click);
            // 
            // rightPanel
            // 
            this.rightPanel.BackColor = System.Drawing.Color.Transparent;
            this.rightPanel.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.勾;
            this.rightPanel.Location = new System.Drawing.Point(116, 13);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(75, 75);
            this.rightPanel.TabIndex = 7;
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.半透明背景;
            this.panel4.Controls.Add(this.conninglabel);
            this.panel4.Controls.Add(this.connectLab);
            this.panel4.Location = new System.Drawing.Point(67, 124);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(158, 28);
            this.panel4.TabIndex = 8;
            // 
            // conninglabel
            // 
            this.conninglabel.AutoSize = true;
            this.conninglabel.ForeColor = System.Drawing.Color.Red;
            this.conninglabel.Location = new System.Drawing.Point(1, 7);
            this.conninglabel.Name = "conninglabel";
            this.conninglabel.Size = new System.Drawing.Size(149, 12);
            this.conninglabel.TabIndex = 0;
            this.conninglabel.Text = "正在连接税控盘,请稍候...";
            // 
            // connectLab
            // 
            this.connectLab.AutoSize = true;
            this.connectLab.ForeColor = System.Drawing.Color.Green;
            this.connectLab.Location = new System.Drawing.Point(60, 7);
            this.connectLab.Name = "connectLab";
            this.connectLab.Size = new System.Drawing.Size(41, 12);
            this.connectLab.TabIndex = 0;
            this.connectLab.Text = "已连接";
            // 
            // greenPanel
            // 
            this.greenPanel.BackColor = System.Drawing.Color.Transparent;
            this.greenPanel.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.绿灯;
            this.greenPanel.Location = new System.Drawing.Point(244, 192);
            this.greenPanel.Name = "greenPanel";
            this.greenPanel.Size = new System.Drawing.Size(26, 8);
            this.greenPanel.TabIndex = 10;
            // 
            // redLightPanl
            // 
            this.redLightPanl.BackColor = System.Drawing.Color.Transparent;
            this.redLightPanl.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.红灯;
            this.redLightPanl.Location = new System.Drawing.Point(203, 192);
            this.redLightPanl.Name = "redLightPanl";
            this.redLightPanl.Size = new System.Drawing.Size(26, 8);
            this.redLightPanl.TabIndex = 9;
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle.InnerCircleRadius = 19;
            this.loadingCircle.Location = new System.Drawing.Point(117, 75);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 24;
            this.loadingCircle.OuterCircleRadius = 20;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.Size = new System.Drawing.Size(58, 47);
            this.loadingCircle.SpokeThickness = 4;
            this.loadingCircle.StylePreset = SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle.StylePresets.IE7;
            this.loadingCircle.TabIndex = 2;
            this.loadingCircle.Text = "loadingCircle1";
            this.loadingCircle.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.未连接_开票;
            this.pictureBox1.Location = new System.Drawing.Point(23, 243);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(248, 41);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            // 
            // FaxDiscStateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.Controls.Add(this.backGroupPanel);
            this.Name = "FaxDiscStateControl";
            this.Size = new System.Drawing.Size(293, 291);
            this.backGroupPanel.ResumeLayout(false);
            this.backGroupPanel.PerformLayout();
            this.discPanel.ResumeLayout(false);
            this.dicConnectPanle.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.connectPanel.ResumeLayout(false);
            this.connectPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBtn)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel backGroupPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle loadingCircle;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton checkBtn;
        private System.Windows.Forms.Panel UsbPanel;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel redLightPanl;
        private System.Windows.Forms.Panel greenPanel;
        private System.Windows.Forms.Panel connectPanel;
        private System.Windows.Forms.Label connectLab;
        private System.Windows.Forms.Panel dicConnectPanle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label conninglabel;
        private System.Windows.Forms.Panel discPanel;
        private System.Windows.Forms.Label label3;
    }
}
