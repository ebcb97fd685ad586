namespace SellaVia.Cszs.Launcher.CheckSystem
{
    partial class CheckSystemForm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckSystemForm));
            this.checkTjPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.doaTransparentLabel = new SellaVia.GDISkin.Controls.LabelControl.DOATransparentLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.bevelLine1 = new SellaVia.GDISkin.Controls.LinePanleControl.BevelLine();
            this.ysLab = new System.Windows.Forms.Label();
            this.wtLab = new System.Windows.Forms.Label();
            this.qxlab = new System.Windows.Forms.Label();
            this.warnlab = new System.Windows.Forms.Label();
            this.questionLab = new System.Windows.Forms.Label();
            this.tjsjLab = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.animateImageControl1 = new SellaVia.GDISkin.Controls.AnimateImageControl();
            this.fenShuLab = new System.Windows.Forms.Label();
            this.fenLable = new System.Windows.Forms.Label();
            this.loadingCircle = new SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.plainBackgroundPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.PlainBackgroundPainter();
            this.gradientGlossPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.GradientGlossPainter();
            this.plainBorderPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.PlainBorderPainter();
            this.stripedProgressPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.StripedProgressPainter();
            this.roundGlossPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.RoundGlossPainter();
            this.progressBarEx = new SellaVia.GDISkin.Controls.ProgressControl.ProgressBarEx();
            this.topFormPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.checkTjPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.animateImageControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PuginPanle.Location = new System.Drawing.Point(0, 195);
            this.PuginPanle.Size = new System.Drawing.Size(989, 524);
            // 
            // toolPanle
            // 
            this.toolPanle.BackColor = System.Drawing.Color.FromArgb(242, 249, 238);
            this.toolPanle.Location = new System.Drawing.Point(167, 0);
            this.toolPanle.Size = new System.Drawing.Size(707, 24);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(989, 24);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.BackColor = System.Drawing.Color.FromArgb(242, 249, 238);
            this.rightToolPanle.Location = new System.Drawing.Point(874, 0);
            this.rightToolPanle.Size = new System.Drawing.Size(115, 24);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.BackColor = System.Drawing.Color.FromArgb(242, 249, 238);
            this.leftToolPanle.Size = new System.Drawing.Size(167, 24);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Controls.Add(this.progressBarEx);
            this.BackgroundPanle.Controls.Add(this.checkTjPanel);
            this.BackgroundPanle.Size = new System.Drawing.Size(989, 719);
            this.BackgroundPanle.Controls.SetChildIndex(this.topFormPanle, 0);
            this.BackgroundPanle.Controls.SetChildIndex(this.checkTjPanel, 0);
            this.BackgroundPanle.Controls.SetChildIndex(this.progressBarEx, 0);
            this.BackgroundPanle.Controls.SetChildIndex(this.PuginPanle, 0);
            // 
            // checkTjPanel
            // 
            this.checkTjPanel.BackColor = System.Drawing.Color.FromArgb(242, 249, 238);
            this.checkTjPanel.Controls.Add(this.panel1);
            this.checkTjPanel.Controls.Add(this.panel3);
            this.checkTjPanel.Controls.Add(this.panel2);
            this.checkTjPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkTjPanel.Location = new System.Drawing.Point(0, 24);
            this.checkTjPanel.Name = "checkTjPanel";
            this.checkTjPanel.Size = new System.Drawing.Size(989, 148);
            this.checkTjPanel.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(242, 249, 238);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(337, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(652, 148);
            this.panel1.TabIndex = 2;
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.people1;
            this.panel5.Location = new System.Drawing.Point(46, 51);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(52, 53);
            this.panel5.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.对话框;
            this.panel4.Controls.Add(this.doaTransparentLabel);
            this.panel4.Location = new System.Drawing.Point(114, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(502, 126);
            this.panel4.TabIndex = 0;
            // 
            // doaTransparentLabel
            // 
            this.doaTransparentLabel.BackColor = System.Drawing.Color.FromArgb(242, 249, 238);
            this.doaTransparentLabel.Caption = "";
            this.doaTransparentLabel.DimmedColor = System.Drawing.Color.Red;
            this.doaTransparentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doaTransparentLabel.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.doaTransparentLabel.Location = new System.Drawing.Point(21, 6);
            this.doaTransparentLabel.Margin = new System.Windows.Forms.Padding(4);
            this.doaTransparentLabel.Moving = SellaVia.GDISkin.Controls.LabelControl.DOATransparentLabel.MoveType.Vertical;
            this.doaTransparentLabel.MovingActive = true;
            this.doaTransparentLabel.Name = "doaTransparentLabel";
            this.doaTransparentLabel.Radius = 10;
            this.doaTransparentLabel.ShapeBorderStyle = SellaVia.GDISkin.Controls.LabelControl.DOATransparentLabel.ShapeBorderStyles.RoundedRectangle;
            this.doaTransparentLabel.Size = new System.Drawing.Size(478, 117);
            this.doaTransparentLabel.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(242, 249, 238);
            this.panel3.Controls.Add(this.bevelLine1);
            this.panel3.Controls.Add(this.ysLab);
            this.panel3.Controls.Add(this.wtLab);
            this.panel3.Controls.Add(this.qxlab);
            this.panel3.Controls.Add(this.warnlab);
            this.panel3.Controls.Add(this.questionLab);
            this.panel3.Controls.Add(this.tjsjLab);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(166, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(171, 148);
            this.panel3.TabIndex = 1;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 0;
            this.bevelLine1.Location = new System.Drawing.Point(145, 10);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.bevelLine1.Size = new System.Drawing.Size(2, 125);
            this.bevelLine1.TabIndex = 7;
            // 
            // ysLab
            // 
            this.ysLab.AutoSize = true;
            this.ysLab.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ysLab.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.ysLab.Location = new System.Drawing.Point(94, 26);
            this.ysLab.Name = "ysLab";
            this.ysLab.Size = new System.Drawing.Size(45, 12);
            this.ysLab.TabIndex = 5;
            this.ysLab.Text = "1分1秒";
            // 
            // wtLab
            // 
            this.wtLab.AutoSize = true;
            this.wtLab.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.wtLab.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.wtLab.Location = new System.Drawing.Point(94, 51);
            this.wtLab.Name = "wtLab";
            this.wtLab.Size = new System.Drawing.Size(12, 12);
            this.wtLab.TabIndex = 4;
            this.wtLab.Text = "-";
            // 
            // qxlab
            // 
            this.qxlab.AutoSize = true;
            this.qxlab.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.qxlab.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.qxlab.Location = new System.Drawing.Point(94, 76);
            this.qxlab.Name = "qxlab";
            this.qxlab.Size = new System.Drawing.Size(12, 12);
            this.qxlab.TabIndex = 3;
            this.qxlab.Text = "-";
            // 
            // warnlab
            // 
            this.warnlab.AutoSize = true;
            this.warnlab.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.warnlab.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.warnlab.Location = new System.Drawing.Point(18, 76);
            this.warnlab.Name = "warnlab";
            this.warnlab.Size = new System.Drawing.Size(44, 12);
            this.warnlab.TabIndex = 2;
            this.warnlab.Text = "缺陷：";
            // 
            // questionLab
            // 
            this.questionLab.AutoSize = true;
            this.questionLab.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.questionLab.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.questionLab.Location = new System.Drawing.Point(18, 51);
            this.questionLab.Name = "questionLab";
            this.questionLab.Size = new System.Drawing.Size(44, 12);
            this.questionLab.TabIndex = 1;
            this.questionLab.Text = "问题：";
            // 
            // tjsjLab
            // 
            this.tjsjLab.AutoSize = true;
            this.tjsjLab.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tjsjLab.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.tjsjLab.Location = new System.Drawing.Point(18, 26);
            this.tjsjLab.Name = "tjsjLab";
            this.tjsjLab.Size = new System.Drawing.Size(70, 12);
            this.tjsjLab.TabIndex = 0;
            this.tjsjLab.Text = "体检用时：";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.animateImageControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(166, 148);
            this.panel2.TabIndex = 0;
            // 
            // animateImageControl1
            // 
            this.animateImageControl1.BackColor = System.Drawing.Color.FromArgb(242, 249, 238);
            this.animateImageControl1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.animateImageControl1.Controls.Add(this.fenShuLab);
            this.animateImageControl1.Controls.Add(this.fenLable);
            this.animateImageControl1.Controls.Add(this.loadingCircle);
            this.animateImageControl1.GifImange = global::SellaVia.Cszs.Launcher.Properties.Resources.正在体检加载;
            this.animateImageControl1.Location = new System.Drawing.Point(27, 6);
            this.animateImageControl1.Name = "animateImageControl1";
            this.animateImageControl1.Size = new System.Drawing.Size(122, 107);
            this.animateImageControl1.TabIndex = 6;
            // 
            // fenShuLab
            // 
            this.fenShuLab.AutoSize = true;
            this.fenShuLab.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.fenShuLab.ForeColor = System.Drawing.Color.FromArgb(115, 192, 71);
            this.fenShuLab.Location = new System.Drawing.Point(20, 38);
            this.fenShuLab.Name = "fenShuLab";
            this.fenShuLab.Size = new System.Drawing.Size(61, 30);
            this.fenShuLab.TabIndex = 4;
            this.fenShuLab.Text = "100";
            this.fenShuLab.Visible = false;
            // 
            // fenLable
            // 
            this.fenLable.AutoSize = true;
            this.fenLable.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.fenLable.ForeColor = System.Drawing.Color.FromArgb(115, 192, 71);
            this.fenLable.Location = new System.Drawing.Point(83, 54);
            this.fenLable.Name = "fenLable";
            this.fenLable.Size = new System.Drawing.Size(22, 14);
            this.fenLable.TabIndex = 5;
            this.fenLable.Text = "分";
            this.fenLable.Visible = false;
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = System.Drawing.Color.FromArgb(115, 192, 71);
            this.loadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadingCircle.InnerCircleRadius = 19;
            this.loadingCircle.Location = new System.Drawing.Point(0, 0);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 24;
            this.loadingCircle.OuterCircleRadius = 20;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.Size = new System.Drawing.Size(122, 107);
            this.loadingCircle.SpokeThickness = 4;
            this.loadingCircle.StylePreset = SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle.StylePresets.Win8Metro;
            this.loadingCircle.TabIndex = 3;
            this.loadingCircle.Text = "loadingCircle1";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // plainBackgroundPainter1
            // 
            this.plainBackgroundPainter1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.plainBackgroundPainter1.GlossPainter = this.gradientGlossPainter1;
            // 
            // gradientGlossPainter1
            // 
            this.gradientGlossPainter1.AlphaHigh = ((byte)(240));
            this.gradientGlossPainter1.AlphaLow = ((byte)(0));
            this.gradientGlossPainter1.Angle = 90F;
            this.gradientGlossPainter1.Color = System.Drawing.Color.FromArgb(242, 249, 238);
            this.gradientGlossPainter1.PercentageCovered = 50;
            this.gradientGlossPainter1.Style = SellaVia.GDISkin.Controls.ProgressControl.GlossStyle.Band;
            this.gradientGlossPainter1.Successor = null;
            // 
            // plainBorderPainter1
            // 
            this.plainBorderPainter1.Color = System.Drawing.Color.Black;
            this.plainBorderPainter1.RoundedCorners = false;
            this.plainBorderPainter1.Style = SellaVia.GDISkin.Controls.ProgressControl.PlainBorderPainter.PlainBorderStyle.Flat;
            // 
            // stripedProgressPainter1
            // 
            this.stripedProgressPainter1.Animating = false;
            this.stripedProgressPainter1.AnimationSpeed = 10;
            this.stripedProgressPainter1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.stripedProgressPainter1.GlossPainter = this.roundGlossPainter1;
            this.stripedProgressPainter1.ProgressBorderPainter = null;
            this.stripedProgressPainter1.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(192)))), ((int)(((byte)(71)))));
            this.stripedProgressPainter1.StripeSpacing = 0;
            // 
            // roundGlossPainter1
            // 
            this.roundGlossPainter1.AlphaHigh = ((byte)(240));
            this.roundGlossPainter1.AlphaLow = ((byte)(0));
            this.roundGlossPainter1.Color = System.Drawing.Color.FromArgb(242, 249, 238);
            this.roundGlossPainter1.Style = SellaVia.GDISkin.Controls.ProgressControl.GlossStyle.TopHalf;
            this.roundGlossPainter1.Successor = null;
            this.roundGlossPainter1.TaperHeight = 4;
            // 
            // progressBarEx
            // 
            this.progressBarEx.BackgroundPainter = this.plainBackgroundPainter1;
            this.progressBarEx.BorderPainter = this.plainBorderPainter1;
            this.progressBarEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarEx.Location = new System.Drawing.Point(0, 172);
            this.progressBarEx.MarqueePercentage = 25;
            this.progressBarEx.MarqueeSpeed = 10;
            this.progressBarEx.MarqueeStep = 1;
            this.progressBarEx.Maximum = 100;
            this.progressBarEx.Minimum = 0;
            this.progressBarEx.Name = "progressBarEx";
            this.progressBarEx.ProgressPadding = 0;
            this.progressBarEx.ProgressPainter = this.stripedProgressPainter1;
            this.progressBarEx.ProgressType = SellaVia.GDISkin.Controls.ProgressControl.ProgressType.Exact;
            this.progressBarEx.ShowPercentage = false;
            this.progressBarEx.Size = new System.Drawing.Size(989, 23);
            this.progressBarEx.TabIndex = 3;
            this.progressBarEx.Value = 0;
            // 
            // CheckSystemForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(989, 719);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckSystemForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "体检";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CheckSystemForm_FormClosed);
            this.Load += new System.EventHandler(this.CheckSystemForm_Load);
            this.topFormPanle.ResumeLayout(false);
            this.BackgroundPanle.ResumeLayout(false);
            this.checkTjPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.animateImageControl1.ResumeLayout(false);
            this.animateImageControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel checkTjPanel;
        private System.Windows.Forms.Panel panel2;
        private GDISkin.Controls.LoadingControl.LoadingCircle loadingCircle;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label warnlab;
        private System.Windows.Forms.Label questionLab;
        private System.Windows.Forms.Label tjsjLab;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label fenShuLab;
        private System.Windows.Forms.Label ysLab;
        private System.Windows.Forms.Label wtLab;
        private System.Windows.Forms.Label qxlab;
        private System.Windows.Forms.Label fenLable;
        private GDISkin.Controls.LabelControl.DOATransparentLabel doaTransparentLabel;
        private GDISkin.Controls.AnimateImageControl animateImageControl1;
        private System.Windows.Forms.Timer timer1;
        private GDISkin.Controls.LinePanleControl.BevelLine bevelLine1;
        private GDISkin.Controls.ProgressControl.ProgressBarEx progressBarEx;
        private GDISkin.Controls.ProgressControl.PlainBackgroundPainter plainBackgroundPainter1;
        private GDISkin.Controls.ProgressControl.GradientGlossPainter gradientGlossPainter1;
        private GDISkin.Controls.ProgressControl.PlainBorderPainter plainBorderPainter1;
        private GDISkin.Controls.ProgressControl.StripedProgressPainter stripedProgressPainter1;
        private GDISkin.Controls.ProgressControl.RoundGlossPainter roundGlossPainter1;
    }
}
