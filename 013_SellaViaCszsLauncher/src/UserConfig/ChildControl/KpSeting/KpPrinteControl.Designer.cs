namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting
{
    partial class KpPrinteControl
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.grouper = new SellaVia.GDISkin.Controls.PanelControl.Grouper();
            this.label5 = new System.Windows.Forms.Label();
            this.HelperBtn = new System.Windows.Forms.Button();
            this.dbTb = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.phNumericUpDow = new System.Windows.Forms.NumericUpDown();
            this.zzggComb = new System.Windows.Forms.ComboBox();
            this.tiShiLab = new System.Windows.Forms.Label();
            this.leftNumeric = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.printComb = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.topNumeric = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.Zyfp4Lab = new System.Windows.Forms.Label();
            this.setContentPanle.SuspendLayout();
            this.grouper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phNumericUpDow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // setContentPanle
            // 
            this.setContentPanle.Controls.Add(this.grouper);
            this.setContentPanle.Size = new System.Drawing.Size(532, 148);
            // 
            // grouper
            // 
            this.grouper.BackgroundColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientMode = SellaVia.GDISkin.Controls.PanelControl.Grouper.GroupBoxGradientMode.None;
            this.grouper.BorderColor = System.Drawing.Color.Silver;
            this.grouper.BorderThickness = 1F;
            this.grouper.Controls.Add(this.label5);
            this.grouper.Controls.Add(this.HelperBtn);
            this.grouper.Controls.Add(this.dbTb);
            this.grouper.Controls.Add(this.label1);
            this.grouper.Controls.Add(this.phNumericUpDow);
            this.grouper.Controls.Add(this.zzggComb);
            this.grouper.Controls.Add(this.tiShiLab);
            this.grouper.Controls.Add(this.leftNumeric);
            this.grouper.Controls.Add(this.label2);
            this.grouper.Controls.Add(this.printComb);
            this.grouper.Controls.Add(this.label4);
            this.grouper.Controls.Add(this.topNumeric);
            this.grouper.Controls.Add(this.label3);
            this.grouper.Controls.Add(this.Zyfp4Lab);
            this.grouper.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouper.GroupImage = null;
            this.grouper.GroupTitle = "发票打印参数";
            this.grouper.Location = new System.Drawing.Point(0, 0);
            this.grouper.Name = "grouper";
            this.grouper.Padding = new System.Windows.Forms.Padding(20);
            this.grouper.PaintGroupBox = false;
            this.grouper.RoundCorners = 10;
            this.grouper.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper.ShadowControl = false;
            this.grouper.ShadowThickness = 3;
            this.grouper.Size = new System.Drawing.Size(532, 148);
            this.grouper.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label5.Location = new System.Drawing.Point(449, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 53;
            this.label5.Text = "（非必填）";
            // 
            // HelperBtn
            // 
            this.HelperBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.HelperBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HelperBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.HelperBtn.ForeColor = System.Drawing.Color.White;
            this.HelperBtn.Location = new System.Drawing.Point(400, 107);
            this.HelperBtn.Name = "HelperBtn";
            this.HelperBtn.Size = new System.Drawing.Size(117, 25);
            this.HelperBtn.TabIndex = 52;
            this.HelperBtn.Text = "查看提取建议参数";
            this.HelperBtn.UseVisualStyleBackColor = false;
            this.HelperBtn.Click += new System.EventHandler(this.HelperBtn_Click);
            // 
            // dbTb
            // 
            this.dbTb.Location = new System.Drawing.Point(330, 72);
            this.dbTb.Name = "dbTb";
            this.dbTb.Size = new System.Drawing.Size(113, 21);
            this.dbTb.TabIndex = 51;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label1.Location = new System.Drawing.Point(294, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 50;
            this.label1.Text = "挡板：";
            // 
            // phNumericUpDow
            // 
            this.phNumericUpDow.DecimalPlaces = 2;
            this.phNumericUpDow.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.phNumericUpDow.Location = new System.Drawing.Point(104, 35);
            this.phNumericUpDow.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.phNumericUpDow.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            -2147483648});
            this.phNumericUpDow.Name = "phNumericUpDow";
            this.phNumericUpDow.Size = new System.Drawing.Size(81, 21);
            this.phNumericUpDow.TabIndex = 49;
            // 
            // zzggComb
            // 
            this.zzggComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zzggComb.FormattingEnabled = true;
            this.zzggComb.Items.AddRange(new object[] {
            "全部"});
            this.zzggComb.Location = new System.Drawing.Point(104, 35);
            this.zzggComb.Name = "zzggComb";
            this.zzggComb.Size = new System.Drawing.Size(157, 20);
            this.zzggComb.TabIndex = 48;
            // 
            // tiShiLab
            // 
            this.tiShiLab.AutoSize = true;
            this.tiShiLab.Location = new System.Drawing.Point(18, 113);
            this.tiShiLab.Name = "tiShiLab";
            this.tiShiLab.Size = new System.Drawing.Size(341, 12);
            this.tiShiLab.TabIndex = 47;
            this.tiShiLab.Text = "提示：边距的范围为-300~600,每+-1个单位相当于边距离0.01cm";
            // 
            // leftNumeric
            // 
            this.leftNumeric.Location = new System.Drawing.Point(225, 72);
            this.leftNumeric.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.leftNumeric.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            -2147483648});
            this.leftNumeric.Name = "leftNumeric";
            this.leftNumeric.Size = new System.Drawing.Size(60, 21);
            this.leftNumeric.TabIndex = 46;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label2.Location = new System.Drawing.Point(166, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 45;
            this.label2.Text = "左边距：";
            // 
            // printComb
            // 
            this.printComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printComb.FormattingEnabled = true;
            this.printComb.Items.AddRange(new object[] {
            "全部"});
            this.printComb.Location = new System.Drawing.Point(330, 30);
            this.printComb.Name = "printComb";
            this.printComb.Size = new System.Drawing.Size(187, 20);
            this.printComb.TabIndex = 44;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label4.Location = new System.Drawing.Point(282, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 43;
            this.label4.Text = "打印机：";
            // 
            // topNumeric
            // 
            this.topNumeric.Location = new System.Drawing.Point(104, 72);
            this.topNumeric.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.topNumeric.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            -2147483648});
            this.topNumeric.Name = "topNumeric";
            this.topNumeric.Size = new System.Drawing.Size(56, 21);
            this.topNumeric.TabIndex = 41;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label3.Location = new System.Drawing.Point(23, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 40;
            this.label3.Text = "上边距：";
            // 
            // Zyfp4Lab
            // 
            this.Zyfp4Lab.AutoSize = true;
            this.Zyfp4Lab.BackColor = System.Drawing.Color.White;
            this.Zyfp4Lab.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Zyfp4Lab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Zyfp4Lab.Location = new System.Drawing.Point(18, 38);
            this.Zyfp4Lab.Name = "Zyfp4Lab";
            this.Zyfp4Lab.Size = new System.Drawing.Size(65, 12);
            this.Zyfp4Lab.TabIndex = 33;
            this.Zyfp4Lab.Text = "纸张规格：";
            // 
            // KpPrinteControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "KpPrinteControl";
            this.Size = new System.Drawing.Size(532, 168);
            this.setContentPanle.ResumeLayout(false);
            this.grouper.ResumeLayout(false);
            this.grouper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phNumericUpDow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topNumeric)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion 组件设计器生成的代码

        private GDISkin.Controls.PanelControl.Grouper grouper;
        private System.Windows.Forms.ComboBox zzggComb;
        private System.Windows.Forms.Label tiShiLab;
        private System.Windows.Forms.NumericUpDown leftNumeric;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox printComb;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown topNumeric;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label Zyfp4Lab;
        private System.Windows.Forms.NumericUpDown phNumericUpDow;
        private System.Windows.Forms.TextBox dbTb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button HelperBtn;
        private System.Windows.Forms.Label label5;
    }
}
