namespace SellaVia.ImportInvoiceLauncher.UserConfig.ChildControl
{
    partial class BasicSetingControl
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
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.KeepDayNud = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.setContentPanle.SuspendLayout();
            this.grouper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeepDayNud)).BeginInit();
            this.SuspendLayout();
            // 
            // setContentPanle
            // 
            this.setContentPanle.Controls.Add(this.grouper);
            this.setContentPanle.Size = new System.Drawing.Size(504, 168);
            // 
            // grouper
            // 
            this.grouper.BackgroundColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientMode = SellaVia.GDISkin.Controls.PanelControl.Grouper.GroupBoxGradientMode.None;
            this.grouper.BorderColor = System.Drawing.Color.Silver;
            this.grouper.BorderThickness = 1F;
            this.grouper.Controls.Add(this.label2);
            this.grouper.Controls.Add(this.label1);
            this.grouper.Controls.Add(this.label5);
            this.grouper.Controls.Add(this.KeepDayNud);
            this.grouper.Controls.Add(this.label4);
            this.grouper.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouper.GroupImage = null;
            this.grouper.GroupTitle = "开票服务参数";
            this.grouper.Location = new System.Drawing.Point(0, 0);
            this.grouper.Name = "grouper";
            this.grouper.Padding = new System.Windows.Forms.Padding(20);
            this.grouper.PaintGroupBox = false;
            this.grouper.RoundCorners = 10;
            this.grouper.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper.ShadowControl = false;
            this.grouper.ShadowThickness = 3;
            this.grouper.Size = new System.Drawing.Size(504, 168);
            this.grouper.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(23, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 16);
            this.label2.TabIndex = 66;
            this.label2.Text = "数据保留天数";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 126);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(305, 12);
            this.label1.TabIndex = 25;
            this.label1.Text = "提示，超过设置的天数的开票请求日志数据将会被删除。";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(223, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "（60天~395天）";
            // 
            // KeepDayNud
            // 
            this.KeepDayNud.Enabled = false;
            this.KeepDayNud.Location = new System.Drawing.Point(161, 71);
            this.KeepDayNud.Maximum = new decimal(new int[] {
            395,
            0,
            0,
            0});
            this.KeepDayNud.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.KeepDayNud.Name = "KeepDayNud";
            this.KeepDayNud.Size = new System.Drawing.Size(56, 21);
            this.KeepDayNud.TabIndex = 23;
            this.KeepDayNud.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "数据保留最大天数：";
            // 
            // BasicSetingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BasicSetingControl";
            this.Size = new System.Drawing.Size(504, 188);
            this.setContentPanle.ResumeLayout(false);
            this.grouper.ResumeLayout(false);
            this.grouper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeepDayNud)).EndInit();
            this.ResumeLayout(false);
        }

        private SellaVia.GDISkin.Controls.PanelControl.Grouper grouper;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown KeepDayNud;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
