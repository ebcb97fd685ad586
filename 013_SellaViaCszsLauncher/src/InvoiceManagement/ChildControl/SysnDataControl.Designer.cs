namespace SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl
{
    partial class SysnDataControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.ActionPanle = new System.Windows.Forms.Panel();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.queryPanle = new System.Windows.Forms.Panel();
            this.customComboBox = new SellaVia.GDISkin.Controls.ComboboxControl.CustomComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.progressBarEx1 = new SellaVia.GDISkin.Controls.ProgressControl.ProgressBarEx();
            this.gradientBackgroundPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.GradientBackgroundPainter();
            this.plainBorderPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.PlainBorderPainter();
            this.plainProgressPainter2 = new SellaVia.GDISkin.Controls.ProgressControl.PlainProgressPainter();
            this.gradientGlossPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.GradientGlossPainter();
            this.ReturnMainPageBtn = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.yunBuckBtn = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.tipMsgLab = new System.Windows.Forms.Label();
            this.progressBarEx2 = new SellaVia.GDISkin.Controls.ProgressControl.ProgressBarEx();
            this.button1 = new System.Windows.Forms.Button();
            this.ActionPanle.SuspendLayout();
            this.queryPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // ActionPanle
            // 
            this.ActionPanle.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.ActionPanle.Controls.Add(this.richTextBox);
            this.ActionPanle.Controls.Add(this.queryPanle);
            this.ActionPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActionPanle.Location = new System.Drawing.Point(0, 0);
            this.ActionPanle.Name = "ActionPanle";
            this.ActionPanle.Size = new System.Drawing.Size(742, 603);
            this.ActionPanle.TabIndex = 1;
            // 
            // richTextBox
            // 
            this.richTextBox.BackColor = System.Drawing.Color.White;
            this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.ForeColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.richTextBox.Location = new System.Drawing.Point(0, 229);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new System.Drawing.Size(742, 374);
            this.richTextBox.TabIndex = 2;
            this.richTextBox.Text = "";
            this.richTextBox.Visible = false;
            // 
            // queryPanle
            // 
            this.queryPanle.Controls.Add(this.customComboBox);
            this.queryPanle.Controls.Add(this.label6);
            this.queryPanle.Controls.Add(this.progressBarEx1);
            this.queryPanle.Controls.Add(this.ReturnMainPageBtn);
            this.queryPanle.Controls.Add(this.label10);
            this.queryPanle.Controls.Add(this.yunBuckBtn);
            this.queryPanle.Controls.Add(this.label11);
            this.queryPanle.Controls.Add(this.tipMsgLab);
            this.queryPanle.Controls.Add(this.progressBarEx2);
            this.queryPanle.Controls.Add(this.button1);
            this.queryPanle.Dock = System.Windows.Forms.DockStyle.Top;
            this.queryPanle.Location = new System.Drawing.Point(0, 0);
            this.queryPanle.Name = "queryPanle";
            this.queryPanle.Size = new System.Drawing.Size(742, 229);
            this.queryPanle.TabIndex = 35;
            // 
            // customComboBox
            // 
            this.customComboBox.AllowResizeDropDown = true;
            this.customComboBox.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.customComboBox.ControlSize = new System.Drawing.Size(1, 1);
            this.customComboBox.DropDownControl = null;
            this.customComboBox.DropDownSizeMode = SellaVia.GDISkin.Controls.ComboboxControl.CustomComboBox.SizeMode.UseControlSize;
            this.customComboBox.DropSize = new System.Drawing.Size(121, 106);
            this.customComboBox.Location = new System.Drawing.Point(159, 18);
            this.customComboBox.Name = "customComboBox";
            this.customComboBox.Size = new System.Drawing.Size(241, 20);
            this.customComboBox.TabIndex = 34;
            this.customComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.customComboBox_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(137, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "本地备份数据时间范围：";
            // 
            // progressBarEx1
            // 
            this.progressBarEx1.BackgroundPainter = this.gradientBackgroundPainter1;
            this.progressBarEx1.BorderPainter = this.plainBorderPainter1;
            this.progressBarEx1.Location = new System.Drawing.Point(159, 58);
            this.progressBarEx1.MarqueePercentage = 25;
            this.progressBarEx1.MarqueeSpeed = 30;
            this.progressBarEx1.MarqueeStep = 1;
            this.progressBarEx1.Maximum = 100;
            this.progressBarEx1.Minimum = 0;
            this.progressBarEx1.Name = "progressBarEx1";
            this.progressBarEx1.ProgressPadding = 0;
            this.progressBarEx1.ProgressPainter = this.plainProgressPainter2;
            this.progressBarEx1.ProgressType = SellaVia.GDISkin.Controls.ProgressControl.ProgressType.Smooth;
            this.progressBarEx1.ShowPercentage = true;
            this.progressBarEx1.Size = new System.Drawing.Size(241, 11);
            this.progressBarEx1.TabIndex = 26;
            this.progressBarEx1.Value = 0;
            // 
            // gradientBackgroundPainter1
            // 
            this.gradientBackgroundPainter1.BottomColor = System.Drawing.Color.FromArgb(211, 220, 226);
            this.gradientBackgroundPainter1.GlossPainter = null;
            this.gradientBackgroundPainter1.TopColor = System.Drawing.Color.FromArgb(253, 253, 253);
            // 
            // plainBorderPainter1
            // 
            this.plainBorderPainter1.Color = System.Drawing.Color.FromArgb(165, 178, 152);
            this.plainBorderPainter1.RoundedCorners = true;
            this.plainBorderPainter1.Style = SellaVia.GDISkin.Controls.ProgressControl.PlainBorderPainter.PlainBorderStyle.Sunken;
            // 
            // plainProgressPainter2
            // 
            this.plainProgressPainter2.Color = System.Drawing.Color.FromArgb(176, 229, 124);
            this.plainProgressPainter2.GlossPainter = this.gradientGlossPainter1;
            this.plainProgressPainter2.LeadingEdge = System.Drawing.Color.FromArgb(188, 203, 173);
            this.plainProgressPainter2.ProgressBorderPainter = null;
            // 
            // gradientGlossPainter1
            // 
            this.gradientGlossPainter1.AlphaHigh = 240;
            this.gradientGlossPainter1.AlphaLow = 64;
            this.gradientGlossPainter1.Angle = 90F;
            this.gradientGlossPainter1.Color = System.Drawing.Color.White;
            this.gradientGlossPainter1.PercentageCovered = 45;
            this.gradientGlossPainter1.Style = SellaVia.GDISkin.Controls.ProgressControl.GlossStyle.Bottom;
            this.gradientGlossPainter1.Successor = null;
            // 
            // ReturnMainPageBtn
            // 
            this.ReturnMainPageBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ReturnMainPageBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.ReturnMainPageBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ReturnMainPageBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.ReturnMainPageBtn.ForeColor = System.Drawing.Color.White;
            this.ReturnMainPageBtn.Location = new System.Drawing.Point(655, 26);
            this.ReturnMainPageBtn.Name = "ReturnMainPageBtn";
            this.ReturnMainPageBtn.Size = new System.Drawing.Size(71, 52);
            this.ReturnMainPageBtn.TabIndex = 32;
            this.ReturnMainPageBtn.Text = "返回主页";
            this.ReturnMainPageBtn.UseVisualStyleBackColor = false;
            this.ReturnMainPageBtn.Click += new System.EventHandler(this.ReturnMainPageBtn_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(64, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 27;
            this.label10.Text = "发票入库进度：";
            // 
            // yunBuckBtn
            // 
            this.yunBuckBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.yunBuckBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.yunBuckBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.yunBuckBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.yunBuckBtn.ForeColor = System.Drawing.Color.White;
            this.yunBuckBtn.Location = new System.Drawing.Point(582, 26);
            this.yunBuckBtn.Name = "yunBuckBtn";
            this.yunBuckBtn.Size = new System.Drawing.Size(67, 52);
            this.yunBuckBtn.TabIndex = 31;
            this.yunBuckBtn.Text = "本地备份";
            this.yunBuckBtn.UseVisualStyleBackColor = false;
            this.yunBuckBtn.Click += new System.EventHandler(this.yunBuckBtn_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(64, 83);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 28;
            this.label11.Text = "发票备份进度：";
            // 
            // tipMsgLab
            // 
            this.tipMsgLab.AutoSize = true;
            this.tipMsgLab.ForeColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.tipMsgLab.Location = new System.Drawing.Point(16, 109);
            this.tipMsgLab.Name = "tipMsgLab";
            this.tipMsgLab.Size = new System.Drawing.Size(611, 24);
            this.tipMsgLab.TabIndex = 33;
            this.tipMsgLab.Text = "提示：备份入库发票数据后可以进行行查询等操作，如发票入库失败-获取失败，请尝试重试重新地本地备份操作。\r\n         电脑配置差一点的电脑，备份时请不要选择备份数据范围过大！";
            // 
            // progressBarEx2
            // 
            this.progressBarEx2.BackgroundPainter = this.gradientBackgroundPainter1;
            this.progressBarEx2.BorderPainter = this.plainBorderPainter1;
            this.progressBarEx2.Location = new System.Drawing.Point(159, 85);
            this.progressBarEx2.MarqueePercentage = 25;
            this.progressBarEx2.MarqueeSpeed = 30;
            this.progressBarEx2.MarqueeStep = 1;
            this.progressBarEx2.Maximum = 100;
            this.progressBarEx2.Minimum = 0;
            this.progressBarEx2.Name = "progressBarEx2";
            this.progressBarEx2.ProgressPadding = 0;
            this.progressBarEx2.ProgressPainter = this.plainProgressPainter2;
            this.progressBarEx2.ProgressType = SellaVia.GDISkin.Controls.ProgressControl.ProgressType.Smooth;
            this.progressBarEx2.ShowPercentage = true;
            this.progressBarEx2.Size = new System.Drawing.Size(241, 11);
            this.progressBarEx2.TabIndex = 29;
            this.progressBarEx2.Value = 0;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("宋体", 9F);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(437, 76);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(67, 23);
            this.button1.TabIndex = 32;
            this.button1.Text = "详细";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // SysnDataControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionPanle);
            this.Name = "SysnDataControl";
            this.Size = new System.Drawing.Size(742, 603);
            this.Load += new System.EventHandler(this.SysnDataControl_Load);
            this.ActionPanle.ResumeLayout(false);
            this.queryPanle.ResumeLayout(false);
            this.queryPanle.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel ActionPanle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Button ReturnMainPageBtn;
        private System.Windows.Forms.Button yunBuckBtn;
        private SellaVia.GDISkin.Controls.ProgressControl.GradientBackgroundPainter gradientBackgroundPainter1;
        private SellaVia.GDISkin.Controls.ProgressControl.PlainBorderPainter plainBorderPainter1;
        private SellaVia.GDISkin.Controls.ProgressControl.PlainProgressPainter plainProgressPainter2;
        private SellaVia.GDISkin.Controls.ProgressControl.GradientGlossPainter gradientGlossPainter1;
        private System.Windows.Forms.Button button1;
        private SellaVia.GDISkin.Controls.ProgressControl.ProgressBarEx progressBarEx2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private SellaVia.GDISkin.Controls.ProgressControl.ProgressBarEx progressBarEx1;
        private System.Windows.Forms.Label tipMsgLab;
        private SellaVia.GDISkin.Controls.ComboboxControl.CustomComboBox customComboBox;
        private System.Windows.Forms.Panel queryPanle;
    }
}
