namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
	partial class SkpInforControl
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

		private void InitializeComponent()
		{
			this.bfkhsPcb = new System.Windows.Forms.PictureBox();
			this.complyLab = new System.Windows.Forms.Label();
			this.khsLab = new System.Windows.Forms.Label();
			this.loadingCircle = new SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle();
			this.peoplePb = new System.Windows.Forms.PictureBox();
			this.kpPbBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
			this.fpglBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
			this.fwffphqLab = new System.Windows.Forms.Label();
			this.clearLab = new System.Windows.Forms.Label();
			this.qkPanle = new System.Windows.Forms.Panel();
			this.badyPanle = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.payQueryLab = new System.Windows.Forms.Label();
			this.payQueryPb = new System.Windows.Forms.PictureBox();
			this.payLab = new System.Windows.Forms.Label();
			this.payPb = new System.Windows.Forms.PictureBox();
			this.fwffphqPcb = new System.Windows.Forms.PictureBox();
			this.skpFpInfromControl = new SkpFpInfromControl();
			this.topPanle = new System.Windows.Forms.Panel();
			this.lookWeixinQrcodeLab = new System.Windows.Forms.LinkLabel();
			this.titlePanle = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.bfkhsPcb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.peoplePb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kpPbBtn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fpglBtn)).BeginInit();
			this.qkPanle.SuspendLayout();
			this.badyPanle.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.payQueryPb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.payPb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fwffphqPcb)).BeginInit();
			this.topPanle.SuspendLayout();
			this.titlePanle.SuspendLayout();
			this.SuspendLayout();
			// 
			// bfkhsPcb
			// 
			this.bfkhsPcb.BackColor = System.Drawing.Color.Transparent;
			this.bfkhsPcb.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.矩形;
			this.bfkhsPcb.Location = new System.Drawing.Point(156, 12);
			this.bfkhsPcb.Name = "bfkhsPcb";
			this.bfkhsPcb.Size = new System.Drawing.Size(111, 31);
			this.bfkhsPcb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.bfkhsPcb.TabIndex = 4;
			this.bfkhsPcb.TabStop = false;
			// 
			// complyLab
			// 
			this.complyLab.BackColor = System.Drawing.Color.Transparent;
			this.complyLab.ForeColor = System.Drawing.Color.White;
			this.complyLab.Location = new System.Drawing.Point(121, 14);
			this.complyLab.Name = "complyLab";
			this.complyLab.Size = new System.Drawing.Size(149, 12);
			this.complyLab.TabIndex = 14;
			this.complyLab.Text = "示例商贸企业";
			// 
			// khsLab
			// 
			this.khsLab.AutoSize = true;
			this.khsLab.BackColor = System.Drawing.Color.Transparent;
			this.khsLab.ForeColor = System.Drawing.Color.White;
			this.khsLab.Location = new System.Drawing.Point(163, 21);
			this.khsLab.Name = "khsLab";
			this.khsLab.Size = new System.Drawing.Size(77, 12);
			this.khsLab.TabIndex = 15;
			this.khsLab.Text = "备份客户数：";
			// 
			// loadingCircle
			// 
			this.loadingCircle.Active = false;
			this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
			this.loadingCircle.Color = System.Drawing.Color.DarkGray;
			this.loadingCircle.InnerCircleRadius = 19;
			this.loadingCircle.Location = new System.Drawing.Point(117, 214);
			this.loadingCircle.Name = "loadingCircle";
			this.loadingCircle.NumberSpoke = 100;
			this.loadingCircle.OuterCircleRadius = 20;
			this.loadingCircle.RotationSpeed = 100;
			this.loadingCircle.Size = new System.Drawing.Size(99, 93);
			this.loadingCircle.SpokeThickness = 4;
			this.loadingCircle.StylePreset = SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle.StylePresets.IE7;
			this.loadingCircle.TabIndex = 19;
			this.loadingCircle.Text = "loadingCircle1";
			this.loadingCircle.Visible = false;
			// 
			// peoplePb
			// 
			this.peoplePb.BackColor = System.Drawing.Color.Transparent;
			this.peoplePb.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.头像1;
			this.peoplePb.Location = new System.Drawing.Point(46, 5);
			this.peoplePb.Name = "peoplePb";
			this.peoplePb.Size = new System.Drawing.Size(68, 68);
			this.peoplePb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.peoplePb.TabIndex = 20;
			this.peoplePb.TabStop = false;
			// 
			// kpPbBtn
			// 
			this.kpPbBtn.BackColor = System.Drawing.Color.Transparent;
			this.kpPbBtn.DialogResult = System.Windows.Forms.DialogResult.None;
			this.kpPbBtn.DownImage = global::SellaVia.Cszs.Launcher.Properties.Resources.立即开票按钮_获取焦点;
			this.kpPbBtn.HoverImage = global::SellaVia.Cszs.Launcher.Properties.Resources.立即开票按钮_获取焦点1;
			this.kpPbBtn.Location = new System.Drawing.Point(24, 0);
			this.kpPbBtn.Name = "kpPbBtn";
			this.kpPbBtn.NormalImage = global::SellaVia.Cszs.Launcher.Properties.Resources.立即开票按钮;
			this.kpPbBtn.Size = new System.Drawing.Size(261, 101);
			this.kpPbBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.kpPbBtn.TabIndex = 21;
			this.kpPbBtn.TabStop = false;
			this.kpPbBtn.TextColor = System.Drawing.Color.White;
			this.kpPbBtn.ToolTipText = null;
			this.kpPbBtn.Click += new System.EventHandler(this.kpPb_Click);
			// 
			// fpglBtn
			// 
			this.fpglBtn.BackColor = System.Drawing.Color.Transparent;
			this.fpglBtn.DialogResult = System.Windows.Forms.DialogResult.None;
			this.fpglBtn.DownImage = global::SellaVia.Cszs.Launcher.Properties.Resources.发票管理_获取焦点1;
			this.fpglBtn.HoverImage = global::SellaVia.Cszs.Launcher.Properties.Resources.发票管理_获取焦点1;
			this.fpglBtn.Location = new System.Drawing.Point(43, 107);
			this.fpglBtn.Name = "fpglBtn";
			this.fpglBtn.NormalImage = global::SellaVia.Cszs.Launcher.Properties.Resources.发票管理;
			this.fpglBtn.Size = new System.Drawing.Size(227, 55);
			this.fpglBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.fpglBtn.TabIndex = 22;
			this.fpglBtn.TabStop = false;
			this.fpglBtn.TextColor = System.Drawing.Color.White;
			this.fpglBtn.ToolTipText = null;
			this.fpglBtn.Click += new System.EventHandler(this.fpglBtn_Click);
			// 
			// fwffphqLab
			// 
			this.fwffphqLab.AutoSize = true;
			this.fwffphqLab.BackColor = System.Drawing.Color.Transparent;
			this.fwffphqLab.ForeColor = System.Drawing.Color.White;
			this.fwffphqLab.Location = new System.Drawing.Point(175, 67);
			this.fwffphqLab.Name = "fwffphqLab";
			this.fwffphqLab.Size = new System.Drawing.Size(65, 12);
			this.fwffphqLab.TabIndex = 23;
			this.fwffphqLab.Text = "服务费发票";
			this.fwffphqLab.Click += new System.EventHandler(this.fp026PayBtn_Click);
			// 
			// clearLab
			// 
			this.clearLab.AutoSize = true;
			this.clearLab.BackColor = System.Drawing.Color.Transparent;
			this.clearLab.ForeColor = System.Drawing.Color.White;
			this.clearLab.Location = new System.Drawing.Point(23, 6);
			this.clearLab.Name = "clearLab";
			this.clearLab.Size = new System.Drawing.Size(41, 12);
			this.clearLab.TabIndex = 24;
			this.clearLab.Text = "已清卡";
			// 
			// qkPanle
			// 
			this.qkPanle.BackColor = System.Drawing.Color.Transparent;
			this.qkPanle.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.未清卡;
			this.qkPanle.Controls.Add(this.clearLab);
			this.qkPanle.Location = new System.Drawing.Point(123, 29);
			this.qkPanle.Name = "qkPanle";
			this.qkPanle.Size = new System.Drawing.Size(68, 25);
			this.qkPanle.TabIndex = 25;
			// 
			// badyPanle
			// 
			this.badyPanle.BackColor = System.Drawing.Color.Transparent;
			this.badyPanle.Controls.Add(this.panel2);
			this.badyPanle.Controls.Add(this.skpFpInfromControl);
			this.badyPanle.Controls.Add(this.topPanle);
			this.badyPanle.Controls.Add(this.loadingCircle);
			this.badyPanle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.badyPanle.Location = new System.Drawing.Point(0, 127);
			this.badyPanle.Name = "badyPanle";
			this.badyPanle.Size = new System.Drawing.Size(307, 511);
			this.badyPanle.TabIndex = 26;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.payQueryLab);
			this.panel2.Controls.Add(this.payQueryPb);
			this.panel2.Controls.Add(this.payLab);
			this.panel2.Controls.Add(this.payPb);
			this.panel2.Controls.Add(this.fwffphqLab);
			this.panel2.Controls.Add(this.fwffphqPcb);
			this.panel2.Controls.Add(this.khsLab);
			this.panel2.Controls.Add(this.bfkhsPcb);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 382);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(307, 129);
			this.panel2.TabIndex = 25;
			// 
			// payQueryLab
			// 
			this.payQueryLab.AutoSize = true;
			this.payQueryLab.BackColor = System.Drawing.Color.Transparent;
			this.payQueryLab.ForeColor = System.Drawing.Color.White;
			this.payQueryLab.Location = new System.Drawing.Point(41, 67);
			this.payQueryLab.Name = "payQueryLab";
			this.payQueryLab.Size = new System.Drawing.Size(77, 12);
			this.payQueryLab.TabIndex = 30;
			this.payQueryLab.Text = "在线支付查询";
			this.payQueryLab.Click += new System.EventHandler(this.payQueryLab_Click);
			// 
			// payQueryPb
			// 
			this.payQueryPb.BackColor = System.Drawing.Color.Transparent;
			this.payQueryPb.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.矩形;
			this.payQueryPb.Location = new System.Drawing.Point(24, 58);
			this.payQueryPb.Name = "payQueryPb";
			this.payQueryPb.Size = new System.Drawing.Size(111, 31);
			this.payQueryPb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.payQueryPb.TabIndex = 29;
			this.payQueryPb.TabStop = false;
			this.payQueryPb.Click += new System.EventHandler(this.payQueryLab_Click);
			// 
			// payLab
			// 
			this.payLab.AutoSize = true;
			this.payLab.BackColor = System.Drawing.Color.Transparent;
			this.payLab.ForeColor = System.Drawing.Color.White;
			this.payLab.Location = new System.Drawing.Point(57, 21);
			this.payLab.Name = "payLab";
			this.payLab.Size = new System.Drawing.Size(53, 12);
			this.payLab.TabIndex = 28;
			this.payLab.Text = "在线缴费";
			this.payLab.Click += new System.EventHandler(this.payLab_Click);
			// 
			// payPb
			// 
			this.payPb.BackColor = System.Drawing.Color.Transparent;
			this.payPb.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.矩形;
			this.payPb.Location = new System.Drawing.Point(24, 12);
			this.payPb.Name = "payPb";
			this.payPb.Size = new System.Drawing.Size(111, 31);
			this.payPb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.payPb.TabIndex = 27;
			this.payPb.TabStop = false;
			this.payPb.Click += new System.EventHandler(this.payLab_Click);
			// 
			// fwffphqPcb
			// 
			this.fwffphqPcb.BackColor = System.Drawing.Color.Transparent;
			this.fwffphqPcb.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.矩形;
			this.fwffphqPcb.Location = new System.Drawing.Point(156, 58);
			this.fwffphqPcb.Name = "fwffphqPcb";
			this.fwffphqPcb.Size = new System.Drawing.Size(111, 31);
			this.fwffphqPcb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.fwffphqPcb.TabIndex = 24;
			this.fwffphqPcb.TabStop = false;
			this.fwffphqPcb.Click += new System.EventHandler(this.fp026PayBtn_Click);
			// 
			// skpFpInfromControl
			// 
			this.skpFpInfromControl.BackColor = System.Drawing.Color.Transparent;
			this.skpFpInfromControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.skpFpInfromControl.Location = new System.Drawing.Point(0, 171);
			this.skpFpInfromControl.Name = "skpFpInfromControl";
			this.skpFpInfromControl.Size = new System.Drawing.Size(307, 211);
			this.skpFpInfromControl.TabIndex = 18;
			// 
			// topPanle
			// 
			this.topPanle.Controls.Add(this.fpglBtn);
			this.topPanle.Controls.Add(this.kpPbBtn);
			this.topPanle.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanle.Location = new System.Drawing.Point(0, 0);
			this.topPanle.Name = "topPanle";
			this.topPanle.Size = new System.Drawing.Size(307, 171);
			this.topPanle.TabIndex = 24;
			// 
			// lookWeixinQrcodeLab
			// 
			this.lookWeixinQrcodeLab.AutoSize = true;
			this.lookWeixinQrcodeLab.LinkColor = System.Drawing.Color.White;
			this.lookWeixinQrcodeLab.Location = new System.Drawing.Point(121, 57);
			this.lookWeixinQrcodeLab.Name = "lookWeixinQrcodeLab";
			this.lookWeixinQrcodeLab.Size = new System.Drawing.Size(89, 12);
			this.lookWeixinQrcodeLab.TabIndex = 24;
			this.lookWeixinQrcodeLab.TabStop = true;
			this.lookWeixinQrcodeLab.Text = "关注微信公众号";
			this.lookWeixinQrcodeLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lookWeixinQrcodeLab_LinkClicked);
			this.lookWeixinQrcodeLab.MouseEnter += new System.EventHandler(this.lookWeixinQrcodeLab_MouseEnter);
			this.lookWeixinQrcodeLab.MouseLeave += new System.EventHandler(this.lookWeixinQrcodeLab_MouseLeave);
			// 
			// titlePanle
			// 
			this.titlePanle.BackColor = System.Drawing.Color.Transparent;
			this.titlePanle.Controls.Add(this.lookWeixinQrcodeLab);
			this.titlePanle.Controls.Add(this.peoplePb);
			this.titlePanle.Controls.Add(this.qkPanle);
			this.titlePanle.Controls.Add(this.complyLab);
			this.titlePanle.Dock = System.Windows.Forms.DockStyle.Top;
			this.titlePanle.Location = new System.Drawing.Point(0, 0);
			this.titlePanle.Name = "titlePanle";
			this.titlePanle.Size = new System.Drawing.Size(307, 127);
			this.titlePanle.TabIndex = 27;
			// 
			// SkpInforControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::SellaVia.Cszs.Launcher.Properties.Resources.left;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Controls.Add(this.badyPanle);
			this.Controls.Add(this.titlePanle);
			this.DoubleBuffered = true;
			this.Name = "SkpInforControl";
			this.Size = new System.Drawing.Size(307, 638);
			((System.ComponentModel.ISupportInitialize)(this.bfkhsPcb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.peoplePb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.kpPbBtn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fpglBtn)).EndInit();
			this.qkPanle.ResumeLayout(false);
			this.qkPanle.PerformLayout();
			this.badyPanle.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.payQueryPb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.payPb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fwffphqPcb)).EndInit();
			this.topPanle.ResumeLayout(false);
			this.topPanle.PerformLayout();
			this.titlePanle.ResumeLayout(false);
			this.titlePanle.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.PictureBox bfkhsPcb;
		private System.Windows.Forms.Label complyLab;
		private System.Windows.Forms.Label khsLab;
		private SkpFpInfromControl skpFpInfromControl;
		private SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle loadingCircle;
		private System.Windows.Forms.PictureBox peoplePb;
		private SellaVia.GDISkin.Controls.ButtonControl.ImageButton kpPbBtn;
		private SellaVia.GDISkin.Controls.ButtonControl.ImageButton fpglBtn;
		private System.Windows.Forms.Label fwffphqLab;
		private System.Windows.Forms.Label clearLab;
		private System.Windows.Forms.Panel qkPanle;
		private System.Windows.Forms.Panel badyPanle;
		private System.Windows.Forms.Panel titlePanle;
		private System.Windows.Forms.Panel topPanle;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.LinkLabel lookWeixinQrcodeLab;
		private System.Windows.Forms.PictureBox fwffphqPcb;
		private System.Windows.Forms.Label payLab;
		private System.Windows.Forms.PictureBox payPb;
		private System.Windows.Forms.Label payQueryLab;
		private System.Windows.Forms.PictureBox payQueryPb;
	}
}
