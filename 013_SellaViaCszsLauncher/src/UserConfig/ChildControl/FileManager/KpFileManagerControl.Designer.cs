namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.FileManager
{
    partial class KpFileManagerControl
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
            this.grouper = new SellaVia.GDISkin.Controls.PanelControl.Grouper();
            this.button1 = new System.Windows.Forms.Button();
            this.PersionFileDownPathTb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.setContentPanle.SuspendLayout();
            this.grouper.SuspendLayout();
            this.SuspendLayout();
            // 
            // setContentPanle
            // 
            this.setContentPanle.Controls.Add(this.grouper);
            this.setContentPanle.Size = new System.Drawing.Size(506, 183);
            // 
            // grouper
            // 
            this.grouper.BackgroundColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientMode = SellaVia.GDISkin.Controls.PanelControl.Grouper.GroupBoxGradientMode.None;
            this.grouper.BorderColor = System.Drawing.Color.Silver;
            this.grouper.BorderThickness = 1F;
            this.grouper.Controls.Add(this.label1);
            this.grouper.Controls.Add(this.button1);
            this.grouper.Controls.Add(this.PersionFileDownPathTb);
            this.grouper.Controls.Add(this.label2);
            this.grouper.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouper.GroupImage = null;
            this.grouper.GroupTitle = "系统文件管理";
            this.grouper.Location = new System.Drawing.Point(0, 0);
            this.grouper.Name = "grouper";
            this.grouper.Padding = new System.Windows.Forms.Padding(20);
            this.grouper.PaintGroupBox = false;
            this.grouper.RoundCorners = 10;
            this.grouper.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper.ShadowControl = false;
            this.grouper.ShadowThickness = 3;
            this.grouper.Size = new System.Drawing.Size(506, 183);
            this.grouper.TabIndex = 5;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("宋体", 9F);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(381, 93);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(74, 25);
            this.button1.TabIndex = 21;
            this.button1.Text = "更改目录";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // PersionFileDownPathTb
            // 
            this.PersionFileDownPathTb.Enabled = false;
            this.PersionFileDownPathTb.Location = new System.Drawing.Point(23, 53);
            this.PersionFileDownPathTb.MaxLength = 50;
            this.PersionFileDownPathTb.Name = "PersionFileDownPathTb";
            this.PersionFileDownPathTb.Size = new System.Drawing.Size(445, 21);
            this.PersionFileDownPathTb.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 12);
            this.label2.TabIndex = 14;
            this.label2.Text = "系统输出文件保存根目录";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(293, 24);
            this.label1.TabIndex = 22;
            this.label1.Text = "提示：开票软件自动备份文件夹在该目录下的\r\n       ”KpBuckUp“ 包含全部开票软件数据库及参数";
            // 
            // KpFileManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "KpFileManagerControl";
            this.Size = new System.Drawing.Size(506, 203);
            this.setContentPanle.ResumeLayout(false);
            this.grouper.ResumeLayout(false);
            this.grouper.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private SellaVia.GDISkin.Controls.PanelControl.Grouper grouper;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox PersionFileDownPathTb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
