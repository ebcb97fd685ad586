namespace SellaVia.Cszs.Launcher.MyShortcut.ChildControl
{
    partial class MoveKpDataForm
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
            this.tipLab = new System.Windows.Forms.Label();
            this.sureBtn = new System.Windows.Forms.Button();
            this.cancleBtn = new System.Windows.Forms.Button();
            this.selectBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pathLab = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.processLab = new System.Windows.Forms.Label();
            this.gradientBackgroundPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.GradientBackgroundPainter();
            this.plainBorderPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.PlainBorderPainter();
            this.plainProgressPainter2 = new SellaVia.GDISkin.Controls.ProgressControl.PlainProgressPainter();
            this.gradientGlossPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.GradientGlossPainter();
            this.progressBarEx2 = new SellaVia.GDISkin.Controls.ProgressControl.ProgressBarEx();
            this.processPanle = new System.Windows.Forms.Panel();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.processPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLab
            // 
            this.titleLab.Size = new System.Drawing.Size(194, 22);
            this.titleLab.Text = "开票软件数据迁移";
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.label2);
            this.PuginPanle.Controls.Add(this.label3);
            this.PuginPanle.Controls.Add(this.pathLab);
            this.PuginPanle.Controls.Add(this.label1);
            this.PuginPanle.Controls.Add(this.selectBtn);
            this.PuginPanle.Controls.Add(this.sureBtn);
            this.PuginPanle.Controls.Add(this.cancleBtn);
            this.PuginPanle.Controls.Add(this.tipLab);
            this.PuginPanle.Size = new System.Drawing.Size(747, 271);
            // 
            // toolPanle
            // 
            this.toolPanle.Size = new System.Drawing.Size(167, 48);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(747, 48);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(693, 0);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Controls.Add(this.processPanle);
            this.BackgroundPanle.Size = new System.Drawing.Size(749, 376);
            this.BackgroundPanle.Controls.SetChildIndex(this.processPanle, 0);
            this.BackgroundPanle.Controls.SetChildIndex(this.topFormPanle, 0);
            this.BackgroundPanle.Controls.SetChildIndex(this.PuginPanle, 0);
            // 
            // tipLab
            // 
            this.tipLab.AutoSize = true;
            this.tipLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.tipLab.Location = new System.Drawing.Point(11, 226);
            this.tipLab.Name = "tipLab";
            this.tipLab.Size = new System.Drawing.Size(485, 48);
            this.tipLab.TabIndex = 20;
            this.tipLab.Text = "提示：开票软件设置参数及企业开票数据迁移到“财税助手”安装开票目录里。迁移期间请\r\n        关闭开票软件。迁移成功后，在开票软件桌面快捷方式更新为\"增值税发票税控开\r\n        票软件(税控盘版)\",迁移完成后，会启动安装NISECInstaller程序\r\n。";
            // 
            // sureBtn
            // 
            this.sureBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.sureBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.sureBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sureBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.sureBtn.ForeColor = System.Drawing.Color.White;
            this.sureBtn.Location = new System.Drawing.Point(526, 233);
            this.sureBtn.Name = "sureBtn";
            this.sureBtn.Size = new System.Drawing.Size(74, 25);
            this.sureBtn.TabIndex = 14;
            this.sureBtn.Text = "确定";
            this.sureBtn.UseVisualStyleBackColor = false;
            this.sureBtn.Click += new System.EventHandler(this.sureBtn_Click);
            // 
            // cancleBtn
            // 
            this.cancleBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cancleBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.cancleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancleBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.cancleBtn.ForeColor = System.Drawing.Color.White;
            this.cancleBtn.Location = new System.Drawing.Point(643, 233);
            this.cancleBtn.Name = "cancleBtn";
            this.cancleBtn.Size = new System.Drawing.Size(74, 25);
            this.cancleBtn.TabIndex = 15;
            this.cancleBtn.Text = "取消";
            this.cancleBtn.UseVisualStyleBackColor = false;
            this.cancleBtn.Click += new System.EventHandler(this.cancleBtn_Click);
            // 
            // selectBtn
            // 
            this.selectBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.selectBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.selectBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.selectBtn.ForeColor = System.Drawing.Color.White;
            this.selectBtn.Location = new System.Drawing.Point(643, 62);
            this.selectBtn.Name = "selectBtn";
            this.selectBtn.Size = new System.Drawing.Size(74, 25);
            this.selectBtn.TabIndex = 21;
            this.selectBtn.Text = "选择路径";
            this.selectBtn.UseVisualStyleBackColor = false;
            this.selectBtn.Click += new System.EventHandler(this.selectBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(281, 12);
            this.label1.TabIndex = 22;
            this.label1.Text = "从旧安装开票软件的路径（请确认路径是否正确）：";
            // 
            // pathLab
            // 
            this.pathLab.AutoSize = true;
            this.pathLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.pathLab.Location = new System.Drawing.Point(14, 57);
            this.pathLab.Name = "pathLab";
            this.pathLab.Size = new System.Drawing.Size(0, 12);
            this.pathLab.TabIndex = 23;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.label2.Location = new System.Drawing.Point(14, 146);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 12);
            this.label2.TabIndex = 25;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 12);
            this.label3.TabIndex = 24;
            this.label3.Text = "迁入到新开票软件安装路径：";
            // 
            // processLab
            // 
            this.processLab.AutoSize = true;
            this.processLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.processLab.Location = new System.Drawing.Point(15, 11);
            this.processLab.Name = "processLab";
            this.processLab.Size = new System.Drawing.Size(0, 12);
            this.processLab.TabIndex = 30;
            // 
            // gradientBackgroundPainter1
            // 
            this.gradientBackgroundPainter1.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(220)))), ((int)(((byte)(226)))));
            this.gradientBackgroundPainter1.GlossPainter = null;
            this.gradientBackgroundPainter1.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            // 
            // plainBorderPainter1
            // 
            this.plainBorderPainter1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(178)))), ((int)(((byte)(152)))));
            this.plainBorderPainter1.RoundedCorners = true;
            this.plainBorderPainter1.Style = SellaVia.GDISkin.Controls.ProgressControl.PlainBorderPainter.PlainBorderStyle.Sunken;
            // 
            // plainProgressPainter2
            // 
            this.plainProgressPainter2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(229)))), ((int)(((byte)(124)))));
            this.plainProgressPainter2.GlossPainter = this.gradientGlossPainter1;
            this.plainProgressPainter2.LeadingEdge = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(203)))), ((int)(((byte)(173)))));
            this.plainProgressPainter2.ProgressBorderPainter = null;
            // 
            // gradientGlossPainter1
            // 
            this.gradientGlossPainter1.AlphaHigh = 240;
            this.gradientGlossPainter1.AlphaLow = 64;
            this.gradientGlossPainter1.Angle = 90F;
            this.gradientGlossPainter1.Color = System.Drawing.Color.White;
            this.gradientGlossPainter1.PercentageCovered = 45;
            this.gradientGlossPainter1.Style = SellaVia.GDISkin.Controls.ProgressControl.GlossStyle.Top;
            this.gradientGlossPainter1.Successor = null;
            // 
            // progressBarEx2
            // 
            this.progressBarEx2.BackgroundPainter = this.gradientBackgroundPainter1;
            this.progressBarEx2.BorderPainter = this.plainBorderPainter1;
            this.progressBarEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarEx2.Location = new System.Drawing.Point(10, 33);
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
            this.progressBarEx2.Size = new System.Drawing.Size(727, 12);
            this.progressBarEx2.TabIndex = 31;
            this.progressBarEx2.Value = 0;
            // 
            // processPanle
            // 
            this.processPanle.BackColor = System.Drawing.Color.White;
            this.processPanle.Controls.Add(this.processLab);
            this.processPanle.Controls.Add(this.progressBarEx2);
            this.processPanle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.processPanle.Location = new System.Drawing.Point(0, 319);
            this.processPanle.Name = "processPanle";
            this.processPanle.Padding = new System.Windows.Forms.Padding(10);
            this.processPanle.Size = new System.Drawing.Size(747, 55);
            this.processPanle.TabIndex = 31;
            // 
            // MoveKpDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 376);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "MoveKpDataForm";
            this.Text = "开票软件数据迁移";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MoveKpDataForm_FormClosed);
            this.PuginPanle.ResumeLayout(false);
            this.PuginPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.processPanle.ResumeLayout(false);
            this.processPanle.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label tipLab;
        public System.Windows.Forms.Button sureBtn;
        public System.Windows.Forms.Button cancleBtn;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button selectBtn;
        private System.Windows.Forms.Label pathLab;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label processLab;
        private SellaVia.GDISkin.Controls.ProgressControl.ProgressBarEx progressBarEx2;
        private SellaVia.GDISkin.Controls.ProgressControl.GradientBackgroundPainter gradientBackgroundPainter1;
        private SellaVia.GDISkin.Controls.ProgressControl.PlainBorderPainter plainBorderPainter1;
        private SellaVia.GDISkin.Controls.ProgressControl.PlainProgressPainter plainProgressPainter2;
        private SellaVia.GDISkin.Controls.ProgressControl.GradientGlossPainter gradientGlossPainter1;
        private System.Windows.Forms.Panel processPanle;
    }
}
