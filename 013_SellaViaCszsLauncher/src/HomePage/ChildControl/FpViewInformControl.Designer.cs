namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    partial class FpViewInformControl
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
            this.zpLab = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.fpNameLab = new System.Windows.Forms.Label();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            this.SuspendLayout();
            // 
            // zpLab
            // 
            this.zpLab.AutoSize = true;
            this.zpLab.BackColor = System.Drawing.Color.Transparent;
            this.zpLab.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.zpLab.ForeColor = System.Drawing.Color.White;
            this.zpLab.Location = new System.Drawing.Point(78, 12);
            this.zpLab.Name = "zpLab";
            this.zpLab.Size = new System.Drawing.Size(24, 16);
            this.zpLab.TabIndex = 40;
            this.zpLab.Text = "10";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(115, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 39;
            this.label10.Text = "张";
            // 
            // fpNameLab
            // 
            this.fpNameLab.AutoSize = true;
            this.fpNameLab.BackColor = System.Drawing.Color.Transparent;
            this.fpNameLab.ForeColor = System.Drawing.Color.White;
            this.fpNameLab.Location = new System.Drawing.Point(79, 38);
            this.fpNameLab.Name = "fpNameLab";
            this.fpNameLab.Size = new System.Drawing.Size(53, 12);
            this.fpNameLab.TabIndex = 38;
            this.fpNameLab.Text = "专票剩余";
            // 
            // pictureBox13
            // 
            this.pictureBox13.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox13.Image = global::SellaVia.Cszs.Launcher.Properties.Resources.专票;
            this.pictureBox13.Location = new System.Drawing.Point(23, 5);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(50, 50);
            this.pictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox13.TabIndex = 37;
            this.pictureBox13.TabStop = false;
            // 
            // FpViewInformControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.zpLab);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.fpNameLab);
            this.Controls.Add(this.pictureBox13);
            this.Name = "FpViewInformControl";
            this.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.Size = new System.Drawing.Size(153, 58);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label zpLab;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label fpNameLab;
        private System.Windows.Forms.PictureBox pictureBox13;
    }
}
