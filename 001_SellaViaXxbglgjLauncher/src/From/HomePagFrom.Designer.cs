namespace SellaVia.XxbglgjLauncher.From
{
    partial class HomePagFrom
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
            this.homePagControl1 = new SellaVia.XxbglgjLauncher.From.Control.HomePagControl();
            this.SuspendLayout();
            // 
            // homePagControl1
            // 
            this.homePagControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.homePagControl1.Location = new System.Drawing.Point(0, 0);
            this.homePagControl1.Name = "homePagControl1";
            this.homePagControl1.Size = new System.Drawing.Size(726, 604);
            this.homePagControl1.TabIndex = 0;
            // 
            // HomePagFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.ClientSize = new System.Drawing.Size(726, 604);
            this.Controls.Add(this.homePagControl1);
            this.Name = "HomePagFrom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "信息管理工具1.0.0.2";
            this.ResumeLayout(false);
        }

        private SellaVia.XxbglgjLauncher.From.Control.HomePagControl homePagControl1;
    }
}
