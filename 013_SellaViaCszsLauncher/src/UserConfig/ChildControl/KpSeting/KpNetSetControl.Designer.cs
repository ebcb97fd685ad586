namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting
{
    partial class KpNetSetControl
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
            this.grouper = new SellaVia.GDISkin.Controls.PanelControl.Grouper();
            this.tiShiLab = new System.Windows.Forms.Label();
            this.ipPortComb = new System.Windows.Forms.ComboBox();
            this.bzTb = new System.Windows.Forms.TextBox();
            this.bzLb = new System.Windows.Forms.Label();
            this.siteComb = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.sslComb = new System.Windows.Forms.ComboBox();
            this.csNumeric = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.cbdzTb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Zyfp4Lab = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setContentPanle.SuspendLayout();
            this.grouper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // setContentPanle
            // 
            this.setContentPanle.Controls.Add(this.grouper);
            this.setContentPanle.Size = new System.Drawing.Size(622, 270);
            // 
            // grouper
            // 
            this.grouper.BackgroundColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientMode = SellaVia.GDISkin.Controls.PanelControl.Grouper.GroupBoxGradientMode.None;
            this.grouper.BorderColor = System.Drawing.Color.Silver;
            this.grouper.BorderThickness = 1F;
            this.grouper.Controls.Add(this.tiShiLab);
            this.grouper.Controls.Add(this.ipPortComb);
            this.grouper.Controls.Add(this.bzTb);
            this.grouper.Controls.Add(this.bzLb);
            this.grouper.Controls.Add(this.siteComb);
            this.grouper.Controls.Add(this.label4);
            this.grouper.Controls.Add(this.sslComb);
            this.grouper.Controls.Add(this.csNumeric);
            this.grouper.Controls.Add(this.label3);
            this.grouper.Controls.Add(this.cbdzTb);
            this.grouper.Controls.Add(this.label2);
            this.grouper.Controls.Add(this.label1);
            this.grouper.Controls.Add(this.Zyfp4Lab);
            this.grouper.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouper.GroupImage = null;
            this.grouper.GroupTitle = "网络参数";
            this.grouper.Location = new System.Drawing.Point(0, 0);
            this.grouper.Name = "grouper";
            this.grouper.Padding = new System.Windows.Forms.Padding(20);
            this.grouper.PaintGroupBox = false;
            this.grouper.RoundCorners = 10;
            this.grouper.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper.ShadowControl = false;
            this.grouper.ShadowThickness = 3;
            this.grouper.Size = new System.Drawing.Size(622, 270);
            this.grouper.TabIndex = 6;
            this.grouper.Load += new System.EventHandler(this.grouper_Load);
            // 
            // tiShiLab
            // 
            this.tiShiLab.AutoSize = true;
            this.tiShiLab.Location = new System.Drawing.Point(24, 248);
            this.tiShiLab.Name = "tiShiLab";
            this.tiShiLab.Size = new System.Drawing.Size(0, 12);
            this.tiShiLab.TabIndex = 48;
            // 
            // ipPortComb
            // 
            this.ipPortComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ipPortComb.FormattingEnabled = true;
            this.ipPortComb.Items.AddRange(new object[] {
            "全部"});
            this.ipPortComb.Location = new System.Drawing.Point(108, 80);
            this.ipPortComb.Name = "ipPortComb";
            this.ipPortComb.Size = new System.Drawing.Size(220, 20);
            this.ipPortComb.TabIndex = 35;
            // 
            // bzTb
            // 
            this.bzTb.Location = new System.Drawing.Point(108, 162);
            this.bzTb.Multiline = true;
            this.bzTb.Name = "bzTb";
            this.bzTb.ReadOnly = true;
            this.bzTb.Size = new System.Drawing.Size(423, 74);
            this.bzTb.TabIndex = 34;
            // 
            // bzLb
            // 
            this.bzLb.AutoSize = true;
            this.bzLb.BackColor = System.Drawing.Color.White;
            this.bzLb.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.bzLb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.bzLb.Location = new System.Drawing.Point(24, 162);
            this.bzLb.Name = "bzLb";
            this.bzLb.Size = new System.Drawing.Size(41, 12);
            this.bzLb.TabIndex = 33;
            this.bzLb.Text = "备注：";
            // 
            // siteComb
            // 
            this.siteComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.siteComb.Enabled = false;
            this.siteComb.FormattingEnabled = true;
            this.siteComb.Items.AddRange(new object[] {
            "全部"});
            this.siteComb.Location = new System.Drawing.Point(108, 36);
            this.siteComb.Name = "siteComb";
            this.siteComb.Size = new System.Drawing.Size(125, 20);
            this.siteComb.TabIndex = 32;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label4.Location = new System.Drawing.Point(23, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 31;
            this.label4.Text = "归属地：";
            // 
            // sslComb
            // 
            this.sslComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sslComb.Enabled = false;
            this.sslComb.FormattingEnabled = true;
            this.sslComb.Items.AddRange(new object[] {
            "全部"});
            this.sslComb.Location = new System.Drawing.Point(334, 36);
            this.sslComb.Name = "sslComb";
            this.sslComb.Size = new System.Drawing.Size(197, 20);
            this.sslComb.TabIndex = 30;
            // 
            // csNumeric
            // 
            this.csNumeric.Enabled = false;
            this.csNumeric.Location = new System.Drawing.Point(416, 79);
            this.csNumeric.Maximum = new decimal(new int[] {
            1316134911,
            2328,
            0,
            0});
            this.csNumeric.Name = "csNumeric";
            this.csNumeric.ReadOnly = true;
            this.csNumeric.Size = new System.Drawing.Size(115, 21);
            this.csNumeric.TabIndex = 29;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label3.Location = new System.Drawing.Point(345, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 28;
            this.label3.Text = "超时时间：";
            // 
            // cbdzTb
            // 
            this.cbdzTb.Location = new System.Drawing.Point(108, 122);
            this.cbdzTb.Name = "cbdzTb";
            this.cbdzTb.ReadOnly = true;
            this.cbdzTb.Size = new System.Drawing.Size(423, 21);
            this.cbdzTb.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label2.Location = new System.Drawing.Point(24, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 26;
            this.label2.Text = "挱报地址：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label1.Location = new System.Drawing.Point(239, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 24;
            this.label1.Text = "服务认证模式：";
            // 
            // Zyfp4Lab
            // 
            this.Zyfp4Lab.AutoSize = true;
            this.Zyfp4Lab.BackColor = System.Drawing.Color.White;
            this.Zyfp4Lab.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Zyfp4Lab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Zyfp4Lab.Location = new System.Drawing.Point(24, 81);
            this.Zyfp4Lab.Name = "Zyfp4Lab";
            this.Zyfp4Lab.Size = new System.Drawing.Size(77, 12);
            this.Zyfp4Lab.TabIndex = 12;
            this.Zyfp4Lab.Text = "服务器地址：";
            this.Zyfp4Lab.Click += new System.EventHandler(this.Zyfp4Lab_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // KpNetSetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "KpNetSetControl";
            this.Size = new System.Drawing.Size(622, 292);
            this.Controls.SetChildIndex(this.setContentPanle, 0);
            this.setContentPanle.ResumeLayout(false);
            this.grouper.ResumeLayout(false);
            this.grouper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csNumeric)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SellaVia.GDISkin.Controls.PanelControl.Grouper grouper;
        private System.Windows.Forms.Label Zyfp4Lab;
        private System.Windows.Forms.NumericUpDown csNumeric;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox cbdzTb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ComboBox sslComb;
        private System.Windows.Forms.ComboBox siteComb;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox bzTb;
        private System.Windows.Forms.Label bzLb;
        private System.Windows.Forms.ComboBox ipPortComb;
        private System.Windows.Forms.Label tiShiLab;
    }
}
