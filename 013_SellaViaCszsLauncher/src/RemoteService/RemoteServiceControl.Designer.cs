namespace SellaVia.Cszs.Launcher.RemoteService
{
    partial class RemoteServiceControl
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
        #region 代码生成

        private void InitializeComponent()
        {
            this.toolPanle = new System.Windows.Forms.Panel();
            this.nmCk = new System.Windows.Forms.CheckBox();
            this.IeOpenCB = new System.Windows.Forms.CheckBox();
            this.queryBtn = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.helperBtn = new System.Windows.Forms.Button();
            this.QqComb = new System.Windows.Forms.ComboBox();
            this.selectQQLab = new System.Windows.Forms.Label();
            this.hotLab = new System.Windows.Forms.Label();
            this.workTimeLab = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolPanle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolPanle
            // 
            this.toolPanle.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.toolPanle.Controls.Add(this.nmCk);
            this.toolPanle.Controls.Add(this.IeOpenCB);
            this.toolPanle.Controls.Add(this.queryBtn);
            this.toolPanle.Controls.Add(this.pictureBox1);
            this.toolPanle.Controls.Add(this.helperBtn);
            this.toolPanle.Controls.Add(this.QqComb);
            this.toolPanle.Controls.Add(this.selectQQLab);
            this.toolPanle.Controls.Add(this.hotLab);
            this.toolPanle.Controls.Add(this.workTimeLab);
            this.toolPanle.Controls.Add(this.label1);
            this.toolPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolPanle.Location = new System.Drawing.Point(20, 20);
            this.toolPanle.Name = "toolPanle";
            this.toolPanle.Size = new System.Drawing.Size(1020, 640);
            this.toolPanle.TabIndex = 0;
            // 
            // nmCk
            // 
            this.nmCk.AutoSize = true;
            this.nmCk.Font = new System.Drawing.Font("宋体", 11F);
            this.nmCk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.nmCk.Location = new System.Drawing.Point(272, 507);
            this.nmCk.Name = "nmCk";
            this.nmCk.Size = new System.Drawing.Size(231, 19);
            this.nmCk.TabIndex = 51;
            this.nmCk.Text = "匿名(本机当未安装QQ,请勾选)";
            this.nmCk.UseVisualStyleBackColor = true;
            this.nmCk.Visible = false;
            this.nmCk.CheckedChanged += new System.EventHandler(this.nmCk_CheckedChanged);
            // 
            // IeOpenCB
            // 
            this.IeOpenCB.AutoSize = true;
            this.IeOpenCB.Font = new System.Drawing.Font("宋体", 11F);
            this.IeOpenCB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.IeOpenCB.Location = new System.Drawing.Point(272, 540);
            this.IeOpenCB.Name = "IeOpenCB";
            this.IeOpenCB.Size = new System.Drawing.Size(327, 19);
            this.IeOpenCB.TabIndex = 50;
            this.IeOpenCB.Text = "IE浏览器中打开（当一键求助失败，请勾选）";
            this.IeOpenCB.UseVisualStyleBackColor = true;
            this.IeOpenCB.Visible = false;
            // 
            // queryBtn
            // 
            this.queryBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.queryBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.queryBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.queryBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.queryBtn.ForeColor = System.Drawing.Color.White;
            this.queryBtn.Location = new System.Drawing.Point(617, 507);
            this.queryBtn.Name = "queryBtn";
            this.queryBtn.Size = new System.Drawing.Size(186, 49);
            this.queryBtn.TabIndex = 49;
            this.queryBtn.Text = "一键求助";
            this.queryBtn.UseVisualStyleBackColor = false;
            this.queryBtn.Click += new System.EventHandler(this.queryBtn_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pictureBox1.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.people;
            this.pictureBox1.Location = new System.Drawing.Point(576, 229);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(419, 205);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // helperBtn
            // 
            this.helperBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helperBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.helperBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helperBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.helperBtn.ForeColor = System.Drawing.Color.White;
            this.helperBtn.Location = new System.Drawing.Point(809, 507);
            this.helperBtn.Name = "helperBtn";
            this.helperBtn.Size = new System.Drawing.Size(186, 49);
            this.helperBtn.TabIndex = 48;
            this.helperBtn.Text = "确认求助";
            this.helperBtn.UseVisualStyleBackColor = false;
            this.helperBtn.Visible = false;
            this.helperBtn.Click += new System.EventHandler(this.helperBtn_Click);
            // 
            // QqComb
            // 
            this.QqComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.QqComb.FormattingEnabled = true;
            this.QqComb.Location = new System.Drawing.Point(117, 538);
            this.QqComb.Name = "QqComb";
            this.QqComb.Size = new System.Drawing.Size(146, 20);
            this.QqComb.TabIndex = 46;
            this.QqComb.Visible = false;
            // 
            // selectQQLab
            // 
            this.selectQQLab.AutoSize = true;
            this.selectQQLab.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.selectQQLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.selectQQLab.Location = new System.Drawing.Point(12, 541);
            this.selectQQLab.Name = "selectQQLab";
            this.selectQQLab.Size = new System.Drawing.Size(113, 15);
            this.selectQQLab.TabIndex = 8;
            this.selectQQLab.Text = "选择服务QQ号：";
            this.selectQQLab.Visible = false;
            // 
            // hotLab
            // 
            this.hotLab.AutoSize = true;
            this.hotLab.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.hotLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.hotLab.Location = new System.Drawing.Point(26, 229);
            this.hotLab.Name = "hotLab";
            this.hotLab.Size = new System.Drawing.Size(0, 15);
            this.hotLab.TabIndex = 2;
            // 
            // workTimeLab
            // 
            this.workTimeLab.AutoSize = true;
            this.workTimeLab.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.workTimeLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.workTimeLab.Location = new System.Drawing.Point(26, 257);
            this.workTimeLab.Name = "workTimeLab";
            this.workTimeLab.Size = new System.Drawing.Size(0, 15);
            this.workTimeLab.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label1.Location = new System.Drawing.Point(3, 111);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(541, 90);
            this.label1.TabIndex = 0;
            this.label1.Text = "说明：\r\n\r\n   若您在开具发票的过程中遇到任何疑问，欢迎点击“一键求助”进行在线咨询\r\n  ，或拨打电话进行咨询。我们的热线工程师将竭诚为您服务。提示：某些用户\r\n   可能无法打开QQ聊天界面，请勾选“IE浏览器中打开”。当存在多个服务QQ\r\n   号时，您需要点“一键求助”后，选择QQ号，再点“确认求助”\r\n";
            // 
            // RemoteServiceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.toolPanle);
            this.Name = "RemoteServiceControl";
            this.Size = new System.Drawing.Size(1060, 680);
            this.toolPanle.ResumeLayout(false);
            this.toolPanle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
