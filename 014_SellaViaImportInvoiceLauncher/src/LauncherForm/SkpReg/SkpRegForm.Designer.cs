namespace SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg
{
    partial class SkpRegForm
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
            this.titleLab = new System.Windows.Forms.Label();
            this.CancleBtn = new System.Windows.Forms.Button();
            this.sureBtn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.zcsjTb = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.keypwdTb = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.skpklTb = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.nsrsbhTb = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.skpbhTb = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.nsrmcTb = new System.Windows.Forms.TextBox();
            this.RefBtn = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.qykhhzhTb = new System.Windows.Forms.TextBox();
            this.qydzdhTb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.appRunModesComb = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.queryRegCodeBtn = new System.Windows.Forms.Button();
            this.SelectFileBtn = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.button3);
            this.PuginPanle.Controls.Add(this.nsrsbhTb);
            this.PuginPanle.Controls.Add(this.SelectFileBtn);
            this.PuginPanle.Controls.Add(this.queryRegCodeBtn);
            this.PuginPanle.Controls.Add(this.appRunModesComb);
            this.PuginPanle.Controls.Add(this.label1);
            this.PuginPanle.Controls.Add(this.label2);
            this.PuginPanle.Controls.Add(this.qydzdhTb);
            this.PuginPanle.Controls.Add(this.qykhhzhTb);
            this.PuginPanle.Controls.Add(this.label12);
            this.PuginPanle.Controls.Add(this.label11);
            this.PuginPanle.Controls.Add(this.label9);
            this.PuginPanle.Controls.Add(this.RefBtn);
            this.PuginPanle.Controls.Add(this.nsrmcTb);
            this.PuginPanle.Controls.Add(this.label8);
            this.PuginPanle.Controls.Add(this.label6);
            this.PuginPanle.Controls.Add(this.label7);
            this.PuginPanle.Controls.Add(this.skpbhTb);
            this.PuginPanle.Controls.Add(this.label4);
            this.PuginPanle.Controls.Add(this.keypwdTb);
            this.PuginPanle.Controls.Add(this.label5);
            this.PuginPanle.Controls.Add(this.skpklTb);
            this.PuginPanle.Controls.Add(this.label3);
            this.PuginPanle.Controls.Add(this.zcsjTb);
            this.PuginPanle.Controls.Add(this.CancleBtn);
            this.PuginPanle.Controls.Add(this.sureBtn);
            this.PuginPanle.Size = new System.Drawing.Size(626, 543);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(453, 0);
            this.toolPanle.Size = new System.Drawing.Size(58, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(626, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(511, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.titleLab);
            this.leftToolPanle.Size = new System.Drawing.Size(453, 46);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackgroundPanle.Size = new System.Drawing.Size(628, 591);
            // 
            // titleLab
            // 
            this.titleLab.AutoSize = true;
            this.titleLab.Font = new System.Drawing.Font("宋体", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.titleLab.ForeColor = System.Drawing.Color.White;
            this.titleLab.Location = new System.Drawing.Point(19, 12);
            this.titleLab.Name = "titleLab";
            this.titleLab.Size = new System.Drawing.Size(125, 22);
            this.titleLab.TabIndex = 5;
            this.titleLab.Text = "税控盘注册";
            // 
            // CancleBtn
            // 
            this.CancleBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.CancleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancleBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.CancleBtn.ForeColor = System.Drawing.Color.White;
            this.CancleBtn.Location = new System.Drawing.Point(517, 471);
            this.CancleBtn.Name = "CancleBtn";
            this.CancleBtn.Size = new System.Drawing.Size(90, 37);
            this.CancleBtn.TabIndex = 17;
            this.CancleBtn.Text = "取消";
            this.CancleBtn.UseVisualStyleBackColor = false;
            this.CancleBtn.Click += new System.EventHandler(this.CancleBtn_Click);
            // 
            // sureBtn
            // 
            this.sureBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.sureBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sureBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.sureBtn.ForeColor = System.Drawing.Color.White;
            this.sureBtn.Location = new System.Drawing.Point(414, 471);
            this.sureBtn.Name = "sureBtn";
            this.sureBtn.Size = new System.Drawing.Size(81, 37);
            this.sureBtn.TabIndex = 16;
            this.sureBtn.Text = "确定";
            this.sureBtn.UseVisualStyleBackColor = false;
            this.sureBtn.Click += new System.EventHandler(this.sureBtn_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(58, 272);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 21;
            this.label3.Text = "注册码：";
            // 
            // zcsjTb
            // 
            this.zcsjTb.Location = new System.Drawing.Point(117, 269);
            this.zcsjTb.MaxLength = 3000;
            this.zcsjTb.Multiline = true;
            this.zcsjTb.Name = "zcsjTb";
            this.zcsjTb.ReadOnly = true;
            this.zcsjTb.Size = new System.Drawing.Size(484, 186);
            this.zcsjTb.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(264, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 25;
            this.label4.Text = "税务数字证书密码：";
            // 
            // keypwdTb
            // 
            this.keypwdTb.Location = new System.Drawing.Point(383, 96);
            this.keypwdTb.MaxLength = 40;
            this.keypwdTb.Name = "keypwdTb";
            this.keypwdTb.Size = new System.Drawing.Size(218, 21);
            this.keypwdTb.TabIndex = 24;
            this.keypwdTb.Text = "4006822219";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(34, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 23;
            this.label5.Text = "税控盘口令：";
            // 
            // skpklTb
            // 
            this.skpklTb.Location = new System.Drawing.Point(117, 93);
            this.skpklTb.MaxLength = 40;
            this.skpklTb.Name = "skpklTb";
            this.skpklTb.Size = new System.Drawing.Size(134, 21);
            this.skpklTb.TabIndex = 22;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(264, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 29;
            this.label6.Text = "纳税人识别号：";
            // 
            // nsrsbhTb
            // 
            this.nsrsbhTb.Location = new System.Drawing.Point(359, 20);
            this.nsrsbhTb.MaxLength = 40;
            this.nsrsbhTb.Name = "nsrsbhTb";
            this.nsrsbhTb.ReadOnly = true;
            this.nsrsbhTb.Size = new System.Drawing.Size(246, 21);
            this.nsrsbhTb.TabIndex = 28;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(34, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 27;
            this.label7.Text = "税控盘编号：";
            // 
            // skpbhTb
            // 
            this.skpbhTb.Location = new System.Drawing.Point(117, 20);
            this.skpbhTb.MaxLength = 40;
            this.skpbhTb.Name = "skpbhTb";
            this.skpbhTb.ReadOnly = true;
            this.skpbhTb.Size = new System.Drawing.Size(134, 21);
            this.skpbhTb.TabIndex = 26;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(34, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 30;
            this.label8.Text = "纳税人名称：";
            // 
            // nsrmcTb
            // 
            this.nsrmcTb.Location = new System.Drawing.Point(117, 56);
            this.nsrmcTb.MaxLength = 40;
            this.nsrmcTb.Name = "nsrmcTb";
            this.nsrmcTb.ReadOnly = true;
            this.nsrmcTb.Size = new System.Drawing.Size(363, 21);
            this.nsrmcTb.TabIndex = 31;
            // 
            // RefBtn
            // 
            this.RefBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.RefBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RefBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.RefBtn.ForeColor = System.Drawing.Color.White;
            this.RefBtn.Location = new System.Drawing.Point(498, 52);
            this.RefBtn.Name = "RefBtn";
            this.RefBtn.Size = new System.Drawing.Size(107, 26);
            this.RefBtn.TabIndex = 33;
            this.RefBtn.Text = "加载当前盘信息";
            this.RefBtn.UseVisualStyleBackColor = false;
            this.RefBtn.Click += new System.EventHandler(this.RefBtn_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(9, 523);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(449, 12);
            this.label9.TabIndex = 34;
            this.label9.Text = "提示：请插盘后在进行注册。多次录入错误的密码有引发锁盘的风险，请谨慎设置！";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 200);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(101, 12);
            this.label11.TabIndex = 37;
            this.label11.Text = "企业开户行账号：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(22, 231);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 12);
            this.label12.TabIndex = 38;
            this.label12.Text = "企业地址电话：";
            // 
            // qykhhzhTb
            // 
            this.qykhhzhTb.Location = new System.Drawing.Point(117, 191);
            this.qykhhzhTb.MaxLength = 40;
            this.qykhhzhTb.Name = "qykhhzhTb";
            this.qykhhzhTb.Size = new System.Drawing.Size(486, 21);
            this.qykhhzhTb.TabIndex = 39;
            // 
            // qydzdhTb
            // 
            this.qydzdhTb.Location = new System.Drawing.Point(117, 231);
            this.qydzdhTb.MaxLength = 40;
            this.qydzdhTb.Name = "qydzdhTb";
            this.qydzdhTb.Size = new System.Drawing.Size(488, 21);
            this.qydzdhTb.TabIndex = 40;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(34, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(293, 12);
            this.label2.TabIndex = 77;
            this.label2.Text = "提示：此处口令与密码为通常默认密码请核对确认！！";
            // 
            // appRunModesComb
            // 
            this.appRunModesComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.appRunModesComb.FormattingEnabled = true;
            this.appRunModesComb.Items.AddRange(new object[] {
            "收费基础功能",
            "收费批量开票"});
            this.appRunModesComb.Location = new System.Drawing.Point(117, 155);
            this.appRunModesComb.Name = "appRunModesComb";
            this.appRunModesComb.Size = new System.Drawing.Size(276, 20);
            this.appRunModesComb.TabIndex = 79;
            this.appRunModesComb.SelectedIndexChanged += new System.EventHandler(this.appRunModesComb_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(46, 158);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 78;
            this.label1.Text = "授权模式：";
            // 
            // queryRegCodeBtn
            // 
            this.queryRegCodeBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.queryRegCodeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.queryRegCodeBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.queryRegCodeBtn.ForeColor = System.Drawing.Color.White;
            this.queryRegCodeBtn.Location = new System.Drawing.Point(504, 151);
            this.queryRegCodeBtn.Name = "queryRegCodeBtn";
            this.queryRegCodeBtn.Size = new System.Drawing.Size(96, 27);
            this.queryRegCodeBtn.TabIndex = 80;
            this.queryRegCodeBtn.Text = "获取注册码";
            this.queryRegCodeBtn.UseVisualStyleBackColor = false;
            this.queryRegCodeBtn.Click += new System.EventHandler(this.Btn_Click);
            // 
            // SelectFileBtn
            // 
            this.SelectFileBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.SelectFileBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SelectFileBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.SelectFileBtn.ForeColor = System.Drawing.Color.White;
            this.SelectFileBtn.Location = new System.Drawing.Point(399, 151);
            this.SelectFileBtn.Name = "SelectFileBtn";
            this.SelectFileBtn.Size = new System.Drawing.Size(96, 27);
            this.SelectFileBtn.TabIndex = 81;
            this.SelectFileBtn.Text = "选择注册文件";
            this.SelectFileBtn.UseVisualStyleBackColor = false;
            this.SelectFileBtn.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Font = new System.Drawing.Font("宋体", 9F);
            this.button3.ForeColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(203, 473);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(174, 35);
            this.button3.TabIndex = 82;
            this.button3.Text = "获取正式用户申请注册信息";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // SkpRegForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 591);
            this.CloseBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkpRegForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "税控盘注册";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SkpRegForm_FormClosed);
            this.PuginPanle.ResumeLayout(false);
            this.PuginPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label titleLab;
        private System.Windows.Forms.Button CancleBtn;
        private System.Windows.Forms.Button sureBtn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox keypwdTb;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox skpklTb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox zcsjTb;
        private System.Windows.Forms.TextBox nsrmcTb;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox nsrsbhTb;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox skpbhTb;
        private System.Windows.Forms.Button RefBtn;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox qydzdhTb;
        private System.Windows.Forms.TextBox qykhhzhTb;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox appRunModesComb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button queryRegCodeBtn;
        private System.Windows.Forms.Button SelectFileBtn;
        private System.Windows.Forms.Button button3;
    }
}
