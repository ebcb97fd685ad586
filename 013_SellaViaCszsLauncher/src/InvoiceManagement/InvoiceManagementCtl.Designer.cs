namespace SellaVia.Cszs.Launcher.InvoiceManagement
{
    partial class InvoiceManagementCtl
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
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
            this.tabControlEx1.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(81)))));
            this.tabControlEx1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.tabControlEx1.ItemSize = new System.Drawing.Size(45, 220);
            this.tabControlEx1.Location = new System.Drawing.Point(0, 0);
            this.tabControlEx1.Multiline = true;
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.Padding = new System.Drawing.Point(0, 0);
            this.tabControlEx1.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.tabControlEx1.SelectedIndex = 0;
            this.tabControlEx1.SelectFontColor = System.Drawing.Color.White;
            this.tabControlEx1.Size = new System.Drawing.Size(1144, 576);
            this.tabControlEx1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlEx1.StaticColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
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
