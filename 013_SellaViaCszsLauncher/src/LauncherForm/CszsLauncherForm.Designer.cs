namespace SellaVia.Cszs.Launcher.LauncherForm
{
    partial class CszsLauncherForm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CszsLauncherForm));
            this.SoftName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.configMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.kpTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.kpxzsSetingBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.kpxzsGlbtn = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckUpdatMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.downCenterMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.QueryReportMenuBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.PuginPanle.Location = new System.Drawing.Point(0, 90);
            this.PuginPanle.Size = new System.Drawing.Size(1000, 638);
            // 
            // toolPanle
            // 
            this.toolPanle.BackColor = System.Drawing.Color.Transparent;
            this.toolPanle.Location = new System.Drawing.Point(292, 0);
            this.toolPanle.Size = new System.Drawing.Size(580, 90);
            // 
            // topFormPanle
            // 
            this.topFormPanle.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.top;
            this.topFormPanle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.topFormPanle.Size = new System.Drawing.Size(1000, 90);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.BackColor = System.Drawing.Color.Transparent;
            this.rightToolPanle.Location = new System.Drawing.Point(872, 0);
            this.rightToolPanle.Size = new System.Drawing.Size(128, 90);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.BackColor = System.Drawing.Color.Transparent;
            this.leftToolPanle.Controls.Add(this.label1);
            this.leftToolPanle.Controls.Add(this.SoftName);
            this.leftToolPanle.Controls.Add(this.pictureBox1);
            this.leftToolPanle.Size = new System.Drawing.Size(292, 90);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(1000, 728);
            // 
            // SoftName
            // 
            this.SoftName.AutoSize = true;
            this.SoftName.Font = new System.Drawing.Font("微软雅黑", 17.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SoftName.ForeColor = System.Drawing.Color.White;
            this.SoftName.Location = new System.Drawing.Point(99, 9);
            this.SoftName.Name = "SoftName";
            this.SoftName.Size = new System.Drawing.Size(128, 30);
            this.SoftName.TabIndex = 0;
            this.SoftName.Text = "示例云平台\r\n";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(936, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "系统版本号：1.0.0.1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.新logo;
            this.pictureBox1.Location = new System.Drawing.Point(20, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(73, 76);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configMenu,
            this.kpTsmi,
            this.CheckUpdatMenu,
            this.downCenterMenu,
            this.QueryReportMenuBtn});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(161, 136);
            // 
            // configMenu
            // 
            this.configMenu.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.设置;
            this.configMenu.Name = "configMenu";
            this.configMenu.Size = new System.Drawing.Size(160, 22);
            this.configMenu.Text = "财税助手设置";
            this.configMenu.Click += new System.EventHandler(this.configMenu_Click);
            // 
            // kpTsmi
            // 
            this.kpTsmi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kpxzsSetingBtn,
            this.kpxzsGlbtn});
            this.kpTsmi.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.设置;
            this.kpTsmi.Name = "kpTsmi";
            this.kpTsmi.Size = new System.Drawing.Size(160, 22);
            this.kpTsmi.Text = "电票小助手设置";
            this.kpTsmi.Click += new System.EventHandler(this.kpTsmi_Click);
            // 
            // kpxzsSetingBtn
            // 
            this.kpxzsSetingBtn.Name = "kpxzsSetingBtn";
            this.kpxzsSetingBtn.Size = new System.Drawing.Size(152, 22);
            this.kpxzsSetingBtn.Text = "设置";
            this.kpxzsSetingBtn.Click += new System.EventHandler(this.kpxzsSetingBtn_Click);
            // 
            // kpxzsGlbtn
            // 
            this.kpxzsGlbtn.Name = "kpxzsGlbtn";
            this.kpxzsGlbtn.Size = new System.Drawing.Size(152, 22);
            this.kpxzsGlbtn.Text = "授权管理";
            this.kpxzsGlbtn.Click += new System.EventHandler(this.kpxzsGlbtn_Click);
            // 
            // CheckUpdatMenu
            // 
            this.CheckUpdatMenu.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.更新;
            this.CheckUpdatMenu.Name = "CheckUpdatMenu";
            this.CheckUpdatMenu.Size = new System.Drawing.Size(160, 22);
            this.CheckUpdatMenu.Text = "检测更新";
            this.CheckUpdatMenu.Click += new System.EventHandler(this.CheckUpdatMenu_Click);
            // 
            // downCenterMenu
            // 
            this.downCenterMenu.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.下载2;
            this.downCenterMenu.Name = "downCenterMenu";
            this.downCenterMenu.Size = new System.Drawing.Size(160, 22);
            this.downCenterMenu.Text = "文件下载中心";
            this.downCenterMenu.Click += new System.EventHandler(this.downCenterMenu_Click);
            // 
            // QueryReportMenuBtn
            // 
            this.QueryReportMenuBtn.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.问题反馈;
            this.QueryReportMenuBtn.Name = "QueryReportMenuBtn";
            this.QueryReportMenuBtn.Size = new System.Drawing.Size(160, 22);
            this.QueryReportMenuBtn.Text = "问题反馈";
            this.QueryReportMenuBtn.Click += new System.EventHandler(this.QueryReportMenuBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 13.25F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(119, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "财税助手";
            // 
            // CszsLauncherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1000, 728);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CszsLauncherForm";
            this.SetingBox = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "财税助手";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Move += new System.EventHandler(this.MainForm_Move);
            this.Controls.SetChildIndex(this.BackgroundPanle, 0);
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label SoftName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem configMenu;
        private System.Windows.Forms.ToolStripMenuItem CheckUpdatMenu;
        private System.Windows.Forms.ToolStripMenuItem downCenterMenu;
        private System.Windows.Forms.ToolStripMenuItem QueryReportMenuBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem kpTsmi;
        private System.Windows.Forms.ToolStripMenuItem kpxzsSetingBtn;
        private System.Windows.Forms.ToolStripMenuItem kpxzsGlbtn;
    }
}
