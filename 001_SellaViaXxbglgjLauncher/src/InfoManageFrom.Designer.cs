namespace SellaVia.XxbglgjLauncher
{
    partial class InfoManageFrom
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
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.printControl1 = new SellaVia.XxbglgjLauncher.From.PrintControl();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.printControl1);
            this.PuginPanle.Size = new System.Drawing.Size(776, 758);
            this.PuginPanle.Paint += new System.Windows.Forms.PaintEventHandler(this.PuginPanle_Paint);
            // 
            // toolPanle
            // 
            this.toolPanle.Size = new System.Drawing.Size(174, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(776, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(661, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.label1);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(776, 804);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(19, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "红字发票信息导入";
            // 
            // printControl1
            // 
            this.printControl1.BackColor = System.Drawing.Color.White;
            this.printControl1.Location = new System.Drawing.Point(11, 5);
            this.printControl1.Name = "printControl1";
            this.printControl1.Size = new System.Drawing.Size(745, 804);
            this.printControl1.TabIndex = 0;
            // 
            // InfoManageFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.ClientSize = new System.Drawing.Size(776, 804);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoManageFrom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XML导入";
            this.PuginPanle.ResumeLayout(false);
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PrintDialog printDialog1;
        private SellaVia.XxbglgjLauncher.From.PrintControl printControl1;
        private System.Windows.Forms.Label label1;
    }
}
