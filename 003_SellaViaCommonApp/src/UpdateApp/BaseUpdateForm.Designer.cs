namespace SellaVia.CommonApp.UpdateApp
{
    partial class BaseUpdateForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseUpdateForm));
            this.SoftName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.loadingCircle = new SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.progressBarEx1 = new SellaVia.GDISkin.Controls.ProgressControl.ProgressBarEx();
            this.plainBackgroundPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.PlainBackgroundPainter();
            this.gradientGlossPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.GradientGlossPainter();
            this.plainBorderPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.PlainBorderPainter();
            this.stripedProgressPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.StripedProgressPainter();
            this.roundGlossPainter1 = new SellaVia.GDISkin.Controls.ProgressControl.RoundGlossPainter();
            this.tipLab = new System.Windows.Forms.Label();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.rightToolPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.progressBarEx1);
            this.PuginPanle.Location = new System.Drawing.Point(0, 105);
            this.PuginPanle.Size = new System.Drawing.Size(627, 16);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(594, 0);
            this.toolPanle.Size = new System.Drawing.Size(0, 105);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(627, 105);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Controls.Add(this.loadingCircle);
            this.rightToolPanle.Location = new System.Drawing.Point(527, 0);
            this.rightToolPanle.Size = new System.Drawing.Size(100, 105);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.tipLab);
            this.leftToolPanle.Controls.Add(this.SoftName);
            this.leftToolPanle.Controls.Add(this.pictureBox1);
            this.leftToolPanle.Size = new System.Drawing.Size(594, 105);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(627, 121);
            // 
            // SoftName
            // 
            this.SoftName.AutoSize = true;
            this.SoftName.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.SoftName.ForeColor = System.Drawing.Color.White;
            this.SoftName.Location = new System.Drawing.Point(75, 7);
            this.SoftName.Name = "SoftName";
            this.SoftName.Size = new System.Drawing.Size(323, 30);
            this.SoftName.TabIndex = 4;
            this.SoftName.Text = "正在升级核心组件,请不要关机...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(13, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(46, 46);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle.Dock = System.Windows.Forms.DockStyle.Left;
            this.loadingCircle.InnerCircleRadius = 19;
            this.loadingCircle.Location = new System.Drawing.Point(0, 0);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 24;
            this.loadingCircle.OuterCircleRadius = 20;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.Size = new System.Drawing.Size(57, 105);
            this.loadingCircle.SpokeThickness = 4;
            this.loadingCircle.StylePreset = SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle.StylePresets.IE7;
            this.loadingCircle.TabIndex = 2;
            this.loadingCircle.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            // 
            // progressBarEx1
            // 
            this.progressBarEx1.BackgroundPainter = this.plainBackgroundPainter1;
            this.progressBarEx1.BorderPainter = this.plainBorderPainter1;
            this.progressBarEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarEx1.Location = new System.Drawing.Point(0, 0);
            this.progressBarEx1.Size = new System.Drawing.Size(625, 17);
            this.progressBarEx1.MarqueePercentage = 25;
            this.progressBarEx1.MarqueeSpeed = 10;
            this.progressBarEx1.MarqueeStep = 1;
            this.progressBarEx1.Maximum = 100;
            this.progressBarEx1.Minimum = 0;
            this.progressBarEx1.Name = "progressBarEx1";
            this.progressBarEx1.ProgressPadding = 0;
            this.progressBarEx1.ProgressPainter = this.stripedProgressPainter1;
            this.progressBarEx1.ProgressType = SellaVia.GDISkin.Controls.ProgressControl.ProgressType.Normal;
            this.progressBarEx1.ShowPercentage = false;
            this.progressBarEx1.TabIndex = 2;
            this.progressBarEx1.Value = 100;
            // 
            // plainBackgroundPainter1
            // 
            this.plainBackgroundPainter1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(249)))), ((int)(((byte)(238)))));
            this.plainBackgroundPainter1.GlossPainter = this.gradientGlossPainter1;
            // 
            // gradientGlossPainter1
            // 
            this.gradientGlossPainter1.AlphaHigh = 240;
            this.gradientGlossPainter1.AlphaLow = 0;
            this.gradientGlossPainter1.Angle = 90F;
            this.gradientGlossPainter1.Color = System.Drawing.Color.White;
            this.gradientGlossPainter1.PercentageCovered = 50;
            this.gradientGlossPainter1.Style = SellaVia.GDISkin.Controls.ProgressControl.GlossStyle.Bottom;
            this.gradientGlossPainter1.Successor = null;
            // 
            // plainBorderPainter1
            // 
            this.plainBorderPainter1.Color = System.Drawing.Color.Black;
            this.plainBorderPainter1.RoundedCorners = false;
            this.plainBorderPainter1.Style = SellaVia.GDISkin.Controls.ProgressControl.PlainBorderPainter.PlainBorderStyle.Rounded;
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
            this.roundGlossPainter1.AlphaHigh = 240;
            this.roundGlossPainter1.AlphaLow = 0;
            this.roundGlossPainter1.Color = System.Drawing.Color.Transparent;
            this.roundGlossPainter1.Style = SellaVia.GDISkin.Controls.ProgressControl.GlossStyle.Both;
            this.roundGlossPainter1.Successor = null;
            this.roundGlossPainter1.TaperHeight = 4;
            // 
            // tipLab
            // 
            this.tipLab.AutoSize = true;
            this.tipLab.ForeColor = System.Drawing.Color.White;
            this.tipLab.Location = new System.Drawing.Point(65, 46);
            this.tipLab.Name = "tipLab";
            this.tipLab.Size = new System.Drawing.Size(377, 24);
            this.tipLab.TabIndex = 31;
            this.tipLab.Text = "    为了避免程序的文件被错误删除，我们强烈建议将程序安装根目录\r\n加入杀毒软件,安全" +
    "卫士,电脑管家信任目录。\r\n";
            // 
            // BaseUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CloseBox = false;
            this.ClientSize = new System.Drawing.Size(627, 121);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "BaseUpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "更新服务";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdaterForm_FormClosing);
            this.Load += new System.EventHandler(this.UpdaterForm_Load);
            this.Shown += new System.EventHandler(this.UpdaterForm_Shown);
            this.PuginPanle.ResumeLayout(false);
            this.topFormPanle.ResumeLayout(false);
            this.rightToolPanle.ResumeLayout(false);
            this.rightToolPanle.PerformLayout();
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label SoftName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private GDISkin.Controls.LoadingControl.LoadingCircle loadingCircle;
        private System.Windows.Forms.Timer timer1;
        private GDISkin.Controls.ProgressControl.ProgressBarEx progressBarEx1;
        private GDISkin.Controls.ProgressControl.PlainBackgroundPainter plainBackgroundPainter1;
        private GDISkin.Controls.ProgressControl.PlainBorderPainter plainBorderPainter1;
        private GDISkin.Controls.ProgressControl.StripedProgressPainter stripedProgressPainter1;
        private GDISkin.Controls.ProgressControl.RoundGlossPainter roundGlossPainter1;
        private GDISkin.Controls.ProgressControl.GradientGlossPainter gradientGlossPainter1;
        private System.Windows.Forms.Label tipLab;
    }
}
