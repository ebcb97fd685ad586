namespace SellaVia.ImportInvoiceLauncher.UserConfig.ChildControl
{
    partial class KpPathSetingControl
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
            this.grouper = new SellaVia.GDISkin.Controls.PanelControl.Grouper();
            this.label1 = new System.Windows.Forms.Label();
            this.kpPathWTb = new SellaVia.GDISkin.Controls.TextBoxControl.WaterMarkTextBox();
            this.selectBtn = new System.Windows.Forms.Button();
            this.setContentPanle.SuspendLayout();
            this.grouper.SuspendLayout();
            this.SuspendLayout();
            // 
            // setContentPanle
            // 
            this.setContentPanle.Controls.Add(this.grouper);
            this.setContentPanle.Size = new System.Drawing.Size(663, 100);
            // 
            // grouper
            // 
            this.grouper.BackgroundColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientMode = SellaVia.GDISkin.Controls.PanelControl.Grouper.GroupBoxGradientMode.None;
            this.grouper.BorderColor = System.Drawing.Color.Silver;
            this.grouper.BorderThickness = 1F;
            this.grouper.Controls.Add(this.label1);
            this.grouper.Controls.Add(this.kpPathWTb);
            this.grouper.Controls.Add(this.selectBtn);
            this.grouper.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouper.GroupImage = null;
            this.grouper.GroupTitle = "开票软件路径";
            this.grouper.Location = new System.Drawing.Point(0, 0);
            this.grouper.Name = "grouper";
            this.grouper.Padding = new System.Windows.Forms.Padding(20);
            this.grouper.PaintGroupBox = false;
            this.grouper.RoundCorners = 10;
            this.grouper.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper.ShadowControl = false;
            this.grouper.ShadowThickness = 3;
            this.grouper.Size = new System.Drawing.Size(663, 100);
            this.grouper.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 12);
            this.label1.TabIndex = 70;
            this.label1.Text = "提示：请配制开票软件kp.exe或选择桌面开票软件快捷图标";
            // 
            // kpPathWTb
            // 
            this.kpPathWTb.Enabled = false;
            this.kpPathWTb.Location = new System.Drawing.Point(12, 33);
            this.kpPathWTb.Name = "kpPathWTb";
            this.kpPathWTb.Size = new System.Drawing.Size(550, 21);
            this.kpPathWTb.TabIndex = 69;
            this.kpPathWTb.WaterMark = "";
            this.kpPathWTb.WaterMarkActiveForeColor = System.Drawing.Color.Gray;
            this.kpPathWTb.WaterMarkFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.kpPathWTb.WaterMarkForeColor = System.Drawing.Color.LightGray;
            // 
            // selectBtn
            // 
            this.selectBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.selectBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.selectBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.selectBtn.ForeColor = System.Drawing.Color.White;
            this.selectBtn.Location = new System.Drawing.Point(488, 62);
            this.selectBtn.Name = "selectBtn";
            this.selectBtn.Size = new System.Drawing.Size(74, 25);
            this.selectBtn.TabIndex = 68;
            this.selectBtn.Text = "选择路径";
            this.selectBtn.UseVisualStyleBackColor = false;
            this.selectBtn.Click += new System.EventHandler(this.selectBtn_Click);
            // 
            // KpPathSetingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "KpPathSetingControl";
            this.Size = new System.Drawing.Size(663, 120);
            this.setContentPanle.ResumeLayout(false);
            this.grouper.ResumeLayout(false);
            this.grouper.PerformLayout();
            this.ResumeLayout(false);
        }

        private SellaVia.GDISkin.Controls.PanelControl.Grouper grouper;
        public System.Windows.Forms.Button selectBtn;
        private SellaVia.GDISkin.Controls.TextBoxControl.WaterMarkTextBox kpPathWTb;
        private System.Windows.Forms.Label label1;
    }
}
