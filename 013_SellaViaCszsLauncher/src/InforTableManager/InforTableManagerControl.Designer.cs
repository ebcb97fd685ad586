namespace SellaVia.Cszs.Launcher.InforTableManager
{
    partial class InforTableManagerControl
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
            this.ContentPanle = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ContentPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanle
            // 
            this.ContentPanle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.ContentPanle.Controls.Add(this.panel2);
            this.ContentPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanle.Location = new System.Drawing.Point(0, 0);
            this.ContentPanle.Name = "ContentPanle";
            this.ContentPanle.Padding = new System.Windows.Forms.Padding(20);
            this.ContentPanle.Size = new System.Drawing.Size(1107, 600);
            this.ContentPanle.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(20, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1067, 560);
            this.panel2.TabIndex = 1;
            // 
            // InforTableManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.ContentPanle);
            this.Name = "InforTableManagerControl";
            this.Size = new System.Drawing.Size(1107, 600);
            this.ContentPanle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel ContentPanle;
        private System.Windows.Forms.Panel panel2;
    }
}
