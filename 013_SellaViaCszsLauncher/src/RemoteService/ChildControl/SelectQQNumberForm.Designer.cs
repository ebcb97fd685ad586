namespace SellaVia.Cszs.Launcher.RemoteService.ChildControl
{
    partial class SelectQQNumberForm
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.QqComb = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DonotPustBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.pushBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.titleLab = new System.Windows.Forms.Label();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.QqComb);
            this.PuginPanle.Controls.Add(this.label4);
            this.PuginPanle.Controls.Add(this.DonotPustBtn);
            this.PuginPanle.Controls.Add(this.pushBtn);
            this.PuginPanle.Size = new System.Drawing.Size(394, 143);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(273, 0);
            this.toolPanle.Size = new System.Drawing.Size(6, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(394, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(279, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.titleLab);
            this.leftToolPanle.Size = new System.Drawing.Size(273, 46);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(394, 189);
            // 
            // QqComb
            // 
            this.QqComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.QqComb.FormattingEnabled = true;
            this.QqComb.Items.AddRange(new object[] {
            "全部"});
            this.QqComb.Location = new System.Drawing.Point(95, 26);
            this.QqComb.Name = "QqComb";
            this.QqComb.Size = new System.Drawing.Size(194, 20);
            this.QqComb.TabIndex = 44;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 43;
            this.label4.Text = "服务QQ号：";
            // 
            // DonotPustBtn
            // 
            this.DonotPustBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.DonotPustBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DonotPustBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.DonotPustBtn.ForeColor = System.Drawing.Color.White;
            this.DonotPustBtn.Location = new System.Drawing.Point(293, 104);
            this.DonotPustBtn.Name = "DonotPustBtn";
            this.DonotPustBtn.Size = new System.Drawing.Size(74, 26);
            this.DonotPustBtn.TabIndex = 42;
            this.DonotPustBtn.Text = "取消";
            this.DonotPustBtn.UseVisualStyleBackColor = false;
            this.DonotPustBtn.Click += new System.EventHandler(this.DonotPustBtn_Click);
            // 
            // pushBtn
            // 
            this.pushBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.pushBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pushBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.pushBtn.ForeColor = System.Drawing.Color.White;
            this.pushBtn.Location = new System.Drawing.Point(184, 104);
            this.pushBtn.Name = "pushBtn";
            this.pushBtn.Size = new System.Drawing.Size(74, 26);
            this.pushBtn.TabIndex = 41;
            this.pushBtn.Text = "确定";
            this.pushBtn.UseVisualStyleBackColor = false;
            this.pushBtn.Click += new System.EventHandler(this.pushBtn_Click);
            // 
            // titleLab
            // 
            this.titleLab.AutoSize = true;
            this.titleLab.Font = new System.Drawing.Font("宋体", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.titleLab.ForeColor = System.Drawing.Color.White;
            this.titleLab.Location = new System.Drawing.Point(3, 9);
            this.titleLab.Name = "titleLab";
            this.titleLab.Size = new System.Drawing.Size(172, 22);
            this.titleLab.TabIndex = 4;
            this.titleLab.Text = "请选择服务QQ号";
            // 
            // SelectQQNumberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 189);
            this.Name = "SelectQQNumberForm";
            this.Text = "SelectQQNumberForm";
            this.PuginPanle.ResumeLayout(false);
            this.PuginPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn DonotPustBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn pushBtn;
        private System.Windows.Forms.Label titleLab;
    }
}
