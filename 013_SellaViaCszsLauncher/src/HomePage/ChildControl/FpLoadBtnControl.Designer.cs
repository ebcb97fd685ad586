namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    partial class FpLoadBtnControl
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
            this.fpglBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.fpNameLab = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.fpglBtn)).BeginInit();
            this.SuspendLayout();
            // 
            // fpglBtn
            // 
            this.fpglBtn.BackColor = System.Drawing.Color.Transparent;
            this.fpglBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.fpglBtn.Dock = System.Windows.Forms.DockStyle.Left;
            this.fpglBtn.DownImage = global::SellaVia.Cszs.Launcher.Properties.Resources.刷新1;
            this.fpglBtn.HoverImage = global::SellaVia.Cszs.Launcher.Properties.Resources.刷新_获取焦点;
            this.fpglBtn.Location = new System.Drawing.Point(20, 0);
            this.fpglBtn.Name = "fpglBtn";
            this.fpglBtn.NormalImage = global::SellaVia.Cszs.Launcher.Properties.Resources.刷新;
            this.fpglBtn.Size = new System.Drawing.Size(70, 67);
            this.fpglBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.fpglBtn.TabIndex = 42;
            this.fpglBtn.TabStop = false;
            this.fpglBtn.TextColor = System.Drawing.Color.White;
            this.fpglBtn.ToolTipText = null;
            this.fpglBtn.Click += new System.EventHandler(this.fpglBtn_Click);
            // 
            // fpNameLab
            // 
            this.fpNameLab.AutoSize = true;
            this.fpNameLab.BackColor = System.Drawing.Color.Transparent;
            this.fpNameLab.ForeColor = System.Drawing.Color.White;
            this.fpNameLab.Location = new System.Drawing.Point(96, 36);
            this.fpNameLab.Name = "fpNameLab";
            this.fpNameLab.Size = new System.Drawing.Size(29, 12);
            this.fpNameLab.TabIndex = 43;
            this.fpNameLab.Text = "刷新";
            // 
            // FpLoadBtnControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.fpNameLab);
            this.Controls.Add(this.fpglBtn);
            this.Name = "FpLoadBtnControl";
            this.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.Size = new System.Drawing.Size(189, 67);
            ((System.ComponentModel.ISupportInitialize)(this.fpglBtn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Action LoadAction {  get; set; }
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton fpglBtn;
        private System.Windows.Forms.Label fpNameLab;
    }
}
