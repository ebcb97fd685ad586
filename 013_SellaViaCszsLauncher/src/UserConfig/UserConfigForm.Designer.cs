namespace SellaVia.Cszs.Launcher.UserConfig {
    partial class UserConfigForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserConfigForm));
            this.tetleLab = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.contentPanle = new System.Windows.Forms.Panel();
            this.bevelLine2 = new SellaVia.GDISkin.Controls.LinePanleControl.BevelLine();
            this.toolPanel = new System.Windows.Forms.Panel();
            this.actionPanel = new System.Windows.Forms.Panel();
            this.sureBtn = new System.Windows.Forms.Button();
            this.CancleBtn = new System.Windows.Forms.Button();
            this.bevelLine1 = new SellaVia.GDISkin.Controls.LinePanleControl.BevelLine();
            this.setDefLab = new System.Windows.Forms.LinkLabel();
            this.closeFormTimer = new System.Windows.Forms.Timer(this.components);
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.panel2.SuspendLayout();
            this.actionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PuginPanle.Controls.Add(this.panel2);
            this.PuginPanle.Controls.Add(this.actionPanel);
            this.PuginPanle.Size = new System.Drawing.Size(797, 452);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(678, 0);
            this.toolPanle.Size = new System.Drawing.Size(4, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(797, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(682, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.tetleLab);
            this.leftToolPanle.Size = new System.Drawing.Size(678, 46);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(799, 500);
            // 
            // tetleLab
            // 
            this.tetleLab.AutoSize = true;
            this.tetleLab.BackColor = System.Drawing.Color.Transparent;
            this.tetleLab.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tetleLab.ForeColor = System.Drawing.Color.White;
            this.tetleLab.Location = new System.Drawing.Point(12, 18);
            this.tetleLab.Name = "tetleLab";
            this.tetleLab.Size = new System.Drawing.Size(136, 16);
            this.tetleLab.TabIndex = 0;
            this.tetleLab.Text = "财税助手设置中心";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.contentPanle);
            this.panel2.Controls.Add(this.bevelLine2);
            this.panel2.Controls.Add(this.toolPanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(795, 388);
            this.panel2.TabIndex = 1;
            // 
            // contentPanle
            // 
            this.contentPanle.AutoScroll = true;
            this.contentPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanle.Location = new System.Drawing.Point(202, 0);
            this.contentPanle.Name = "contentPanle";
            this.contentPanle.Padding = new System.Windows.Forms.Padding(10);
            this.contentPanle.Size = new System.Drawing.Size(593, 388);
            this.contentPanle.TabIndex = 6;
            this.contentPanle.Scroll += new System.Windows.Forms.ScrollEventHandler(this.contentPanle_Scroll);
            // 
            // bevelLine2
            // 
            this.bevelLine2.Angle = 0;
            this.bevelLine2.Dock = System.Windows.Forms.DockStyle.Left;
            this.bevelLine2.Location = new System.Drawing.Point(200, 0);
            this.bevelLine2.Name = "bevelLine2";
            this.bevelLine2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.bevelLine2.Size = new System.Drawing.Size(2, 388);
            this.bevelLine2.TabIndex = 2;
            // 
            // toolPanel
            // 
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolPanel.Location = new System.Drawing.Point(0, 0);
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.Size = new System.Drawing.Size(200, 388);
            this.toolPanel.TabIndex = 1;
            // 
            // actionPanel
            // 
            this.actionPanel.Controls.Add(this.sureBtn);
            this.actionPanel.Controls.Add(this.CancleBtn);
            this.actionPanel.Controls.Add(this.bevelLine1);
            this.actionPanel.Controls.Add(this.setDefLab);
            this.actionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.actionPanel.Location = new System.Drawing.Point(0, 388);
            this.actionPanel.Name = "actionPanel";
            this.actionPanel.Size = new System.Drawing.Size(795, 62);
            this.actionPanel.TabIndex = 0;
            // 
            // sureBtn
            // 
            this.sureBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.sureBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sureBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.sureBtn.ForeColor = System.Drawing.Color.White;
            this.sureBtn.Location = new System.Drawing.Point(583, 19);
            this.sureBtn.Name = "sureBtn";
            this.sureBtn.Size = new System.Drawing.Size(74, 25);
            this.sureBtn.TabIndex = 14;
            this.sureBtn.Text = "保存";
            this.sureBtn.UseVisualStyleBackColor = false;
            this.sureBtn.Click += new System.EventHandler(this.sureBtn_Click);
            // 
            // CancleBtn
            // 
            this.CancleBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.CancleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancleBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.CancleBtn.ForeColor = System.Drawing.Color.White;
            this.CancleBtn.Location = new System.Drawing.Point(681, 19);
            this.CancleBtn.Name = "CancleBtn";
            this.CancleBtn.Size = new System.Drawing.Size(74, 25);
            this.CancleBtn.TabIndex = 15;
            this.CancleBtn.Text = "取消";
            this.CancleBtn.UseVisualStyleBackColor = false;
            this.CancleBtn.Click += new System.EventHandler(this.CancleBtn_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bevelLine1.Location = new System.Drawing.Point(0, 0);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(795, 2);
            this.bevelLine1.TabIndex = 2;
            // 
            // setDefLab
            // 
            this.setDefLab.AutoSize = true;
            this.setDefLab.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.setDefLab.Location = new System.Drawing.Point(12, 19);
            this.setDefLab.Name = "setDefLab";
            this.setDefLab.Size = new System.Drawing.Size(305, 12);
            this.setDefLab.TabIndex = 0;
            this.setDefLab.TabStop = true;
            this.setDefLab.Text = "恢复开票参数上次点保存时的设置（打印机与网络参数）";
            this.setDefLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.setDefLab_LinkClicked);
            // 
            // closeFormTimer
            // 
            this.closeFormTimer.Interval = 1400;
            this.closeFormTimer.Tick += new System.EventHandler(this.closeFormTimer_Tick);
            // 
            // UserConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 500);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "财税助手设置中心";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserConfigForm_FormClosing);
            this.Load += new System.EventHandler(this.UserConfigForm_Load);
            this.Shown += new System.EventHandler(this.UserConfigForm_Shown);
            this.PuginPanle.ResumeLayout(false);
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.actionPanel.ResumeLayout(false);
            this.actionPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label tetleLab;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel actionPanel;
        private System.Windows.Forms.LinkLabel setDefLab;
        private SellaVia.GDISkin.Controls.LinePanleControl.BevelLine bevelLine2;
        private SellaVia.GDISkin.Controls.LinePanleControl.BevelLine bevelLine1;
        private System.Windows.Forms.Panel contentPanle;
        private System.Windows.Forms.Panel toolPanel;
        private System.Windows.Forms.Button CancleBtn;
        private System.Windows.Forms.Button sureBtn;
        private System.Windows.Forms.Timer closeFormTimer;
    }
}
