namespace SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement
{
    partial class InvoiceManagementCtl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.tabControlEx1 = new SellaVia.GDISkin.Controls.TabPageControl.TabControlEx();
            this.SuspendLayout();
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControlEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlEx1.Font = new System.Drawing.Font("宋体", 9F);
            this.tabControlEx1.FontColor = System.Drawing.Color.FromArgb(66, 66, 81);
            this.tabControlEx1.HoverColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.tabControlEx1.ItemSize = new System.Drawing.Size(45, 220);
            this.tabControlEx1.Location = new System.Drawing.Point(0, 0);
            this.tabControlEx1.Multiline = true;
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.Padding = new System.Drawing.Point(0, 0);
            this.tabControlEx1.SelectColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.tabControlEx1.SelectedIndex = 0;
            this.tabControlEx1.SelectFontColor = System.Drawing.Color.White;
            this.tabControlEx1.Size = new System.Drawing.Size(1144, 576);
            this.tabControlEx1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlEx1.StaticColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.tabControlEx1.tabBackground = null;
            this.tabControlEx1.TabFont = new System.Drawing.Font("宋体", 10F);
            this.tabControlEx1.TabIndex = 1;
            this.tabControlEx1.SelectedIndexChanged += new System.EventHandler(this.tabControlEx1_SelectedIndexChanged);
            // 
            // InvoiceManagementCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlEx1);
            this.Name = "InvoiceManagementCtl";
            this.Size = new System.Drawing.Size(1144, 576);
            this.ResumeLayout(false);
        }

        #endregion

        private SellaVia.GDISkin.Controls.TabPageControl.TabControlEx tabControlEx1;
    }
}
