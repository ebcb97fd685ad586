namespace SellaVia.CommonApp.TrayApp.UI
{
    partial class AgrentSetForm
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
            this.button2 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.softNameLab = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dzfpPrintComb = new System.Windows.Forms.ComboBox();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            ((System.Windows.Forms.Control)this.BackgroundPanle).SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.dzfpPrintComb);
            this.PuginPanle.Controls.Add(this.label6);
            this.PuginPanle.Controls.Add(this.button2);
            this.PuginPanle.Controls.Add(this.label4);
            this.PuginPanle.Size = new System.Drawing.Size(501, 113);
            this.PuginPanle.Paint += new System.Windows.Forms.PaintEventHandler(this.PuginPanle_Paint);
            // 
            // toolPanle
            // 
            this.toolPanle.Size = new System.Drawing.Size(0, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(501, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(386, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.softNameLab);
            // 
            // BackgroundPanle
            // 
            ((System.Windows.Forms.Control)this.BackgroundPanle).Size = new System.Drawing.Size(501, 159);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("宋体", 9F);
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(403, 70);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(83, 25);
            this.button2.TabIndex = 147;
            this.button2.Text = "保存";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(209, 12);
            this.label4.TabIndex = 140;
            this.label4.Text = "公网Http,FPT访问代理（系统通信）：";
            // 
            // softNameLab
            // 
            this.softNameLab.AutoSize = true;
            this.softNameLab.Font = new System.Drawing.Font("宋体", 15F);
            this.softNameLab.ForeColor = System.Drawing.Color.White;
            this.softNameLab.Location = new System.Drawing.Point(12, 9);
            this.softNameLab.Name = "softNameLab";
            this.softNameLab.Size = new System.Drawing.Size(189, 20);
            this.softNameLab.TabIndex = 3;
            this.softNameLab.Text = "公网代理服务器设置";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(40, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(221, 12);
            this.label6.TabIndex = 148;
            this.label6.Text = "提示：修改后，您将需要重启程序后生效";
            // 
            // dzfpPrintComb
            // 
            this.dzfpPrintComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dzfpPrintComb.FormattingEnabled = true;
            this.dzfpPrintComb.Location = new System.Drawing.Point(230, 25);
            this.dzfpPrintComb.Name = "dzfpPrintComb";
            this.dzfpPrintComb.Size = new System.Drawing.Size(138, 20);
            this.dzfpPrintComb.TabIndex = 150;
            // 
            // AgrentSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 159);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgrentSetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "公网代理服务器设置";
            this.PuginPanle.ResumeLayout(false);
            this.PuginPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            ((System.Windows.Forms.Control)this.BackgroundPanle).ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label softNameLab;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox dzfpPrintComb;
    }
}
