namespace SellaVia.Cszs.Launcher.HomePage
{
    partial class HomePageControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.leftPanle = new SellaVia.GDISkin.Controls.PanelControl.DoubleBufferPanle();
            this.bodyPanle = new System.Windows.Forms.Panel();
            this.firstCeramicControl1 = new SellaVia.Cszs.Launcher.CommControl.FirstCeramicControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.firstCeramicControl2 = new SellaVia.Cszs.Launcher.CommControl.FirstCeramicControl();
            this.statePanel = new System.Windows.Forms.Panel();
            this.OnLineState = new System.Windows.Forms.PictureBox();
            this.kpLab = new System.Windows.Forms.Label();
            this.appVersionLable = new System.Windows.Forms.Label();
            this.skpWorkStateLab = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bodyPanle.SuspendLayout();
            this.statePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OnLineState)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // leftPanle
            // 
            this.leftPanle.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.left;
            this.leftPanle.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanle.Location = new System.Drawing.Point(0, 0);
            this.leftPanle.Name = "leftPanle";
            this.leftPanle.Size = new System.Drawing.Size(308, 680);
            this.leftPanle.TabIndex = 9;
            // 
            // bodyPanle
            // 
            this.bodyPanle.BackColor = System.Drawing.Color.Transparent;
            this.bodyPanle.Controls.Add(this.firstCeramicControl1);
            this.bodyPanle.Controls.Add(this.panel4);
            this.bodyPanle.Controls.Add(this.panel3);
            this.bodyPanle.Controls.Add(this.firstCeramicControl2);
            this.bodyPanle.Controls.Add(this.statePanel);
            this.bodyPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bodyPanle.Location = new System.Drawing.Point(308, 0);
            this.bodyPanle.Name = "bodyPanle";
            this.bodyPanle.Size = new System.Drawing.Size(677, 680);
            this.bodyPanle.TabIndex = 10;
            // 
            // firstCeramicControl1
            // 
            this.firstCeramicControl1.BackColor = System.Drawing.Color.Transparent;
            this.firstCeramicControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstCeramicControl1.Location = new System.Drawing.Point(0, 30);
            this.firstCeramicControl1.Name = "firstCeramicControl1";
            this.firstCeramicControl1.Size = new System.Drawing.Size(677, 305);
            this.firstCeramicControl1.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(677, 30);
            this.panel4.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 335);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(677, 10);
            this.panel3.TabIndex = 2;
            // 
            // firstCeramicControl2
            // 
            this.firstCeramicControl2.BackColor = System.Drawing.Color.Transparent;
            this.firstCeramicControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.firstCeramicControl2.Location = new System.Drawing.Point(0, 345);
            this.firstCeramicControl2.Name = "firstCeramicControl2";
            this.firstCeramicControl2.Size = new System.Drawing.Size(677, 307);
            this.firstCeramicControl2.TabIndex = 1;
            // 
            // statePanel
            // 
            this.statePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.statePanel.Controls.Add(this.OnLineState);
            this.statePanel.Controls.Add(this.kpLab);
            this.statePanel.Controls.Add(this.appVersionLable);
            this.statePanel.Controls.Add(this.skpWorkStateLab);
            this.statePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statePanel.Location = new System.Drawing.Point(0, 652);
            this.statePanel.Name = "statePanel";
            this.statePanel.Size = new System.Drawing.Size(677, 28);
            this.statePanel.TabIndex = 8;
            // 
            // OnLineState
            // 
            this.OnLineState.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.OnLineState.BackColor = System.Drawing.Color.Silver;
            this.OnLineState.Location = new System.Drawing.Point(653, 6);
            this.OnLineState.Name = "OnLineState";
            this.OnLineState.Size = new System.Drawing.Size(15, 14);
            this.OnLineState.TabIndex = 4;
            this.OnLineState.TabStop = false;
            // 
            // kpLab
            // 
            this.kpLab.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kpLab.AutoSize = true;
            this.kpLab.Location = new System.Drawing.Point(300, 8);
            this.kpLab.Name = "kpLab";
            this.kpLab.Size = new System.Drawing.Size(53, 12);
            this.kpLab.TabIndex = 5;
            this.kpLab.Text = "开票软件";
            this.kpLab.Click += new System.EventHandler(this.kpLab_Click);
            // 
            // appVersionLable
            // 
            this.appVersionLable.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.appVersionLable.AutoSize = true;
            this.appVersionLable.Location = new System.Drawing.Point(489, 8);
            this.appVersionLable.Name = "appVersionLable";
            this.appVersionLable.Size = new System.Drawing.Size(95, 12);
            this.appVersionLable.TabIndex = 1;
            this.appVersionLable.Text = "版本号：1.0.0.1";
            // 
            // skpWorkStateLab
            // 
            this.skpWorkStateLab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skpWorkStateLab.AutoSize = true;
            this.skpWorkStateLab.Location = new System.Drawing.Point(6, 8);
            this.skpWorkStateLab.Name = "skpWorkStateLab";
            this.skpWorkStateLab.Size = new System.Drawing.Size(29, 12);
            this.skpWorkStateLab.TabIndex = 4;
            this.skpWorkStateLab.Text = "就绪";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(985, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(10, 680);
            this.panel1.TabIndex = 11;
            // 
            // HomePageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bodyPanle);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.leftPanle);
            this.Name = "HomePageControl";
            this.Size = new System.Drawing.Size(995, 680);
            this.bodyPanle.ResumeLayout(false);
            this.statePanel.ResumeLayout(false);
            this.statePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OnLineState)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Action PublicMessage { set; get; } 
        public SellaVia.Cszs.Launcher.MyShortcut.ChildControl.MyShortcutControl MyShortcutCtl;
        public SellaVia.Cszs.Launcher.RecommendedApplication.ReCommendedAppControl RecomAppCtl;
        public SellaVia.Cszs.Launcher.HomePage.ChildControl.InformationItemControl MyInformationItemCtl;
        public SellaVia.Cszs.Launcher.HomePage.ChildControl.AnnouncementControl MyAnnouncementCtl;

        public SellaVia.Cszs.Launcher.HomePage.ChildControl.SkpInforControl SkpInforControl;
        private System.Windows.Forms.Label skpWorkStateLab;
        public System.Windows.Forms.Panel statePanel;
        private System.Windows.Forms.Label kpLab;
        private System.Windows.Forms.PictureBox OnLineState;
        private System.Windows.Forms.Label appVersionLable;
        private System.Windows.Forms.ToolTip toolTip;
        private SellaVia.GDISkin.Controls.PanelControl.DoubleBufferPanle leftPanle;
        private System.Windows.Forms.Panel bodyPanle;
        private SellaVia.Cszs.Launcher.CommControl.FirstCeramicControl firstCeramicControl1;
        private SellaVia.Cszs.Launcher.CommControl.FirstCeramicControl firstCeramicControl2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel1;
    }
}
