using SellaVia.CommonApp.SellaViaToolControl;

namespace SellaVia.CommonApp.ParkageApp
{
    partial class MainForm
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
        private System.Windows.Forms.TabControl secondUpdatControl;
        private System.Windows.Forms.Panel ActionPanle;
        private System.Windows.Forms.TextBox ftpfolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label port;
        private System.Windows.Forms.TextBox ipTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown portNumbDown;
        private System.Windows.Forms.Button CopyCreatBtn;
        private System.Windows.Forms.Label label3;
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.secondUpdatControl = new System.Windows.Forms.TabControl();
            this.ActionPanle = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.compublishBtn = new System.Windows.Forms.Button();
            this.CopyCreatBtn = new System.Windows.Forms.Button();
            this.UsePassiveCb = new System.Windows.Forms.CheckBox();
            this.loadBtn = new System.Windows.Forms.Button();
            this.pwtb = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.userNameTb = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.PubtypeCmb = new System.Windows.Forms.ComboBox();
            this.siteComb = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.portNumbDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.setupRdbtn = new System.Windows.Forms.RadioButton();
            this.ipTextBox = new System.Windows.Forms.TextBox();
            this.bdCkbtn = new System.Windows.Forms.RadioButton();
            this.port = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ftpfolder = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.ActionPanle.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portNumbDown)).BeginInit();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.secondUpdatControl);
            this.PuginPanle.Controls.Add(this.ActionPanle);
            this.PuginPanle.Size = new System.Drawing.Size(965, 519);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(825, 0);
            this.toolPanle.Size = new System.Drawing.Size(25, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(965, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(850, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.label3);
            this.leftToolPanle.Size = new System.Drawing.Size(825, 46);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackgroundPanle.Size = new System.Drawing.Size(967, 567);
            // 
            // secondUpdatControl
            // 
            this.secondUpdatControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.secondUpdatControl.Location = new System.Drawing.Point(0, 118);
            this.secondUpdatControl.Name = "secondUpdatControl";
            this.secondUpdatControl.SelectedIndex = 0;
            this.secondUpdatControl.Size = new System.Drawing.Size(963, 399);
            this.secondUpdatControl.TabIndex = 0;
            // 
            // ActionPanle
            // 
            this.ActionPanle.Controls.Add(this.panel2);
            this.ActionPanle.Dock = System.Windows.Forms.DockStyle.Top;
            this.ActionPanle.Location = new System.Drawing.Point(0, 0);
            this.ActionPanle.Name = "ActionPanle";
            this.ActionPanle.Size = new System.Drawing.Size(963, 118);
            this.ActionPanle.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.compublishBtn);
            this.panel2.Controls.Add(this.CopyCreatBtn);
            this.panel2.Controls.Add(this.UsePassiveCb);
            this.panel2.Controls.Add(this.loadBtn);
            this.panel2.Controls.Add(this.pwtb);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.userNameTb);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.PubtypeCmb);
            this.panel2.Controls.Add(this.siteComb);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.portNumbDown);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.setupRdbtn);
            this.panel2.Controls.Add(this.ipTextBox);
            this.panel2.Controls.Add(this.bdCkbtn);
            this.panel2.Controls.Add(this.port);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.ftpfolder);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(963, 116);
            this.panel2.TabIndex = 14;
            // 
            // compublishBtn
            // 
            this.compublishBtn.Enabled = false;
            this.compublishBtn.Location = new System.Drawing.Point(831, 85);
            this.compublishBtn.Name = "compublishBtn";
            this.compublishBtn.Size = new System.Drawing.Size(104, 23);
            this.compublishBtn.TabIndex = 15;
            this.compublishBtn.Text = "压缩发布";
            this.compublishBtn.UseVisualStyleBackColor = true;
            this.compublishBtn.Click += new System.EventHandler(this.compublishBtn_Click);
            // 
            // CopyCreatBtn
            // 
            this.CopyCreatBtn.Location = new System.Drawing.Point(721, 85);
            this.CopyCreatBtn.Name = "CopyCreatBtn";
            this.CopyCreatBtn.Size = new System.Drawing.Size(104, 23);
            this.CopyCreatBtn.TabIndex = 10;
            this.CopyCreatBtn.Text = "生成";
            this.CopyCreatBtn.UseVisualStyleBackColor = true;
            this.CopyCreatBtn.Click += new System.EventHandler(this.CopyCreatBtn_Click);
            // 
            // UsePassiveCb
            // 
            this.UsePassiveCb.AutoSize = true;
            this.UsePassiveCb.Enabled = false;
            this.UsePassiveCb.Location = new System.Drawing.Point(803, 17);
            this.UsePassiveCb.Name = "UsePassiveCb";
            this.UsePassiveCb.Size = new System.Drawing.Size(132, 16);
            this.UsePassiveCb.TabIndex = 43;
            this.UsePassiveCb.Text = "模式（是否为主动）";
            this.UsePassiveCb.UseVisualStyleBackColor = true;
            // 
            // loadBtn
            // 
            this.loadBtn.Enabled = false;
            this.loadBtn.Location = new System.Drawing.Point(597, 87);
            this.loadBtn.Name = "loadBtn";
            this.loadBtn.Size = new System.Drawing.Size(104, 23);
            this.loadBtn.TabIndex = 13;
            this.loadBtn.Text = "加载";
            this.loadBtn.UseVisualStyleBackColor = true;
            this.loadBtn.Click += new System.EventHandler(this.loadBtn_Click);
            // 
            // pwtb
            // 
            this.pwtb.Location = new System.Drawing.Point(596, 56);
            this.pwtb.Name = "pwtb";
            this.pwtb.ReadOnly = true;
            this.pwtb.Size = new System.Drawing.Size(166, 21);
            this.pwtb.TabIndex = 41;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(561, 59);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 40;
            this.label7.Text = "密码：";
            // 
            // userNameTb
            // 
            this.userNameTb.Location = new System.Drawing.Point(403, 53);
            this.userNameTb.Name = "userNameTb";
            this.userNameTb.ReadOnly = true;
            this.userNameTb.Size = new System.Drawing.Size(138, 21);
            this.userNameTb.TabIndex = 39;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(345, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 38;
            this.label6.Text = "用户名：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 37;
            this.label5.Text = "发布方式：";
            // 
            // PubtypeCmb
            // 
            this.PubtypeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PubtypeCmb.FormattingEnabled = true;
            this.PubtypeCmb.Items.AddRange(new object[] {
            "203.0.113.10（公司测试）",
            "ftp.publish.example（对外正式）",
            "192.168.0.118（开发本机1）"});
            this.PubtypeCmb.Location = new System.Drawing.Point(79, 53);
            this.PubtypeCmb.Name = "PubtypeCmb";
            this.PubtypeCmb.Size = new System.Drawing.Size(229, 20);
            this.PubtypeCmb.TabIndex = 36;
            this.PubtypeCmb.SelectedIndexChanged += new System.EventHandler(this.PubtypeCmb_SelectedIndexChanged);
            // 
            // siteComb
            // 
            this.siteComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.siteComb.FormattingEnabled = true;
            this.siteComb.Items.AddRange(new object[] {
            "全部"});
            this.siteComb.Location = new System.Drawing.Point(596, 14);
            this.siteComb.Name = "siteComb";
            this.siteComb.Size = new System.Drawing.Size(166, 20);
            this.siteComb.TabIndex = 34;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label4.Location = new System.Drawing.Point(547, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 33;
            this.label4.Text = "归属地：";
            // 
            // portNumbDown
            // 
            this.portNumbDown.Enabled = false;
            this.portNumbDown.Location = new System.Drawing.Point(247, 12);
            this.portNumbDown.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.portNumbDown.Name = "portNumbDown";
            this.portNumbDown.ReadOnly = true;
            this.portNumbDown.Size = new System.Drawing.Size(61, 21);
            this.portNumbDown.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "IPHost：";
            // 
            // setupRdbtn
            // 
            this.setupRdbtn.AutoSize = true;
            this.setupRdbtn.Checked = true;
            this.setupRdbtn.Location = new System.Drawing.Point(880, 63);
            this.setupRdbtn.Name = "setupRdbtn";
            this.setupRdbtn.Size = new System.Drawing.Size(59, 16);
            this.setupRdbtn.TabIndex = 12;
            this.setupRdbtn.TabStop = true;
            this.setupRdbtn.Text = "安装包";
            this.setupRdbtn.UseVisualStyleBackColor = true;
            // 
            // ipTextBox
            // 
            this.ipTextBox.Location = new System.Drawing.Point(79, 12);
            this.ipTextBox.Name = "ipTextBox";
            this.ipTextBox.ReadOnly = true;
            this.ipTextBox.Size = new System.Drawing.Size(111, 21);
            this.ipTextBox.TabIndex = 2;
            this.ipTextBox.Text = "192.168.0.118";
            // 
            // bdCkbtn
            // 
            this.bdCkbtn.AutoSize = true;
            this.bdCkbtn.Enabled = false;
            this.bdCkbtn.Location = new System.Drawing.Point(803, 63);
            this.bdCkbtn.Name = "bdCkbtn";
            this.bdCkbtn.Size = new System.Drawing.Size(71, 16);
            this.bdCkbtn.TabIndex = 11;
            this.bdCkbtn.Text = "升级补丁";
            this.bdCkbtn.UseVisualStyleBackColor = true;
            // 
            // port
            // 
            this.port.AutoSize = true;
            this.port.Location = new System.Drawing.Point(196, 21);
            this.port.Name = "port";
            this.port.Size = new System.Drawing.Size(29, 12);
            this.port.TabIndex = 3;
            this.port.Text = "端口";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(314, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "Ftp基础目录：";
            // 
            // ftpfolder
            // 
            this.ftpfolder.Location = new System.Drawing.Point(403, 12);
            this.ftpfolder.Name = "ftpfolder";
            this.ftpfolder.ReadOnly = true;
            this.ftpfolder.Size = new System.Drawing.Size(138, 21);
            this.ftpfolder.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(11, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(233, 30);
            this.label3.TabIndex = 1;
            this.label3.Text = "云帆应用程序发布工具";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 44;
            this.label8.Text = "发布说明：";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(967, 567);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "应用程序发布工具";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.PuginPanle.ResumeLayout(false);
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.ActionPanle.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portNumbDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.RadioButton setupRdbtn;
        private System.Windows.Forms.RadioButton bdCkbtn;
        private System.Windows.Forms.Button loadBtn;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button compublishBtn;
        private System.Windows.Forms.ComboBox siteComb;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox PubtypeCmb;
        private System.Windows.Forms.TextBox pwtb;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox userNameTb;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox UsePassiveCb;
        private System.Windows.Forms.Label label8;
    }
}
