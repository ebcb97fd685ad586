namespace SellaVia.CommonApp.TrayApp.UI
{
    partial class BaseTrayForm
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
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.SoftNameLb = new System.Windows.Forms.Label();
            this.CheckPanel = new System.Windows.Forms.Panel();
            this.btnPanel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.downListBtn = new System.Windows.Forms.Button();
            this.CheckVerionBtn = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.CheckPanel.SuspendLayout();
            this.btnPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.richTextBox);
            this.PuginPanle.Controls.Add(this.CheckPanel);
            this.PuginPanle.Location = new System.Drawing.Point(0, 58);
            this.PuginPanle.Padding = new System.Windows.Forms.Padding(10);
            this.PuginPanle.Size = new System.Drawing.Size(846, 338);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(336, 0);
            this.toolPanle.Size = new System.Drawing.Size(395, 58);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(846, 58);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(731, 0);
            this.rightToolPanle.Size = new System.Drawing.Size(115, 58);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.SoftNameLb);
            this.leftToolPanle.Controls.Add(this.pictureBox1);
            this.leftToolPanle.Size = new System.Drawing.Size(336, 58);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackgroundPanle.Size = new System.Drawing.Size(848, 398);
            // 
            // richTextBox
            // 
            this.richTextBox.BackColor = System.Drawing.Color.White;
            this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.Location = new System.Drawing.Point(10, 10);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new System.Drawing.Size(824, 261);
            this.richTextBox.TabIndex = 0;
            this.richTextBox.Text = "";
            // 
            // SoftNameLb
            // 
            this.SoftNameLb.AutoSize = true;
            this.SoftNameLb.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.SoftNameLb.ForeColor = System.Drawing.Color.White;
            this.SoftNameLb.Location = new System.Drawing.Point(69, 13);
            this.SoftNameLb.Name = "SoftNameLb";
            this.SoftNameLb.Size = new System.Drawing.Size(145, 30);
            this.SoftNameLb.TabIndex = 4;
            this.SoftNameLb.Text = "升级下载服务";
            // 
            // CheckPanel
            // 
            this.CheckPanel.Controls.Add(this.btnPanel);
            this.CheckPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CheckPanel.Location = new System.Drawing.Point(10, 271);
            this.CheckPanel.Name = "CheckPanel";
            this.CheckPanel.Size = new System.Drawing.Size(824, 55);
            this.CheckPanel.TabIndex = 4;
            // 
            // btnPanel
            // 
            this.btnPanel.Controls.Add(this.button1);
            this.btnPanel.Controls.Add(this.label3);
            this.btnPanel.Controls.Add(this.downListBtn);
            this.btnPanel.Controls.Add(this.CheckVerionBtn);
            this.btnPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPanel.Location = new System.Drawing.Point(-1, 0);
            this.btnPanel.Name = "btnPanel";
            this.btnPanel.Size = new System.Drawing.Size(825, 55);
            this.btnPanel.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("宋体", 9F);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(461, 17);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 25);
            this.button1.TabIndex = 31;
            this.button1.Text = "通信代理设置";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(11, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(377, 24);
            this.label3.TabIndex = 30;
            this.label3.Text = "    为了避免程序的文件被错误删除，我们强烈建议将程序安装根目录\r\n加入杀毒软件,安全卫士,电脑管家信任目录。\r\n";
            // 
            // downListBtn
            // 
            this.downListBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.downListBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.downListBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.downListBtn.ForeColor = System.Drawing.Color.White;
            this.downListBtn.Location = new System.Drawing.Point(597, 17);
            this.downListBtn.Name = "downListBtn";
            this.downListBtn.Size = new System.Drawing.Size(95, 25);
            this.downListBtn.TabIndex = 16;
            this.downListBtn.Text = "查看下载列表";
            this.downListBtn.UseVisualStyleBackColor = false;
            this.downListBtn.Click += new System.EventHandler(this.downListBtn_Click);
            // 
            // CheckVerionBtn
            // 
            this.CheckVerionBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.CheckVerionBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CheckVerionBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.CheckVerionBtn.ForeColor = System.Drawing.Color.White;
            this.CheckVerionBtn.Location = new System.Drawing.Point(708, 16);
            this.CheckVerionBtn.Name = "CheckVerionBtn";
            this.CheckVerionBtn.Size = new System.Drawing.Size(95, 25);
            this.CheckVerionBtn.TabIndex = 15;
            this.CheckVerionBtn.Text = "获取最新版本";
            this.CheckVerionBtn.UseVisualStyleBackColor = false;
            this.CheckVerionBtn.Click += new System.EventHandler(this.CheckVerionBtn_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(51, 52);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // BaseTrayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(848, 398);
            this.Name = "BaseTrayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "云帆财税助手托盘服务";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloaderForm_FormClosing);
            this.Shown += new System.EventHandler(this.DownloaderForm_Shown);
            this.SizeChanged += new System.EventHandler(this.DownloaderForm_SizeChanged);
            this.PuginPanle.ResumeLayout(false);
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.CheckPanel.ResumeLayout(false);
            this.btnPanel.ResumeLayout(false);
            this.btnPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Label SoftNameLb;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel CheckPanel;
        private System.Windows.Forms.Panel btnPanel;
        private System.Windows.Forms.Button CheckVerionBtn;
        private System.Windows.Forms.Button downListBtn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
    }
}
