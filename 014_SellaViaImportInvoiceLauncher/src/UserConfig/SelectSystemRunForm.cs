/*
 * A small run-mode picker dialog: the user chooses an entry in the drop-down and presses the
 * button, and the chosen value is cast to AppRunModEnum and stored in the public SystemRunMode
 * field. The dialog then closes with DialogResult.OK. A caller reads SystemRunMode after
 * ShowDialog returns OK; otherwise the field keeps its default.
 */
namespace SellaVia.ImportInvoiceLauncher.UserConfig
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using SellaVia.Common.Util.Helpers;
    using SellaVia.GDISkin.Forms.GdiForm;
    using SellaVia.ImportInvoiceLauncher.Config;
    
    
    /// <summary>
    /// SelectSystemRunForm 的摘要说明
    /// </summary>
    public class SelectSystemRunForm : BaseForm
    {
        
        private System.Windows.Forms.Label titleLab;
        
        private System.Windows.Forms.Label label1;
        
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn colorBtn1;
        
        private System.Windows.Forms.ComboBox appRunModesComb;
        
        /// <summary>
        /// Stays UnKnow0 until a confirmed selection overwrites it, so a caller can tell "no choice
        /// made" from a real mode.
        /// </summary>
        public AppRunModEnum SystemRunMode = AppRunModEnum.UnKnow0;
        
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        public SelectSystemRunForm()
        {
            this.InitializeComponent();
            // Centering runs after InitializeComponent so that it uses the final designed size.
            this.SetLocationCenter();
        }
        
        private void colorBtn1_Click(object sender, EventArgs e)
        {
            var selectedMode = ComBoxHelper.GetSelectComBoxMode(this.appRunModesComb);
            // With nothing selected, the click is ignored and the dialog stays open rather than
            // closing with an unset mode.
            if (selectedMode == null)
            {
                return;
            }
            // The selected entry's Value is cast directly to the enum, so the combo box entries
            // must carry values that are valid AppRunModEnum members.
            this.SystemRunMode = (AppRunModEnum)selectedMode.Value;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        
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
        
        #region Windows 窗体设计器生成的代码
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.titleLab = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.colorBtn1 = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.appRunModesComb = new System.Windows.Forms.ComboBox();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.appRunModesComb);
            this.PuginPanle.Controls.Add(this.colorBtn1);
            this.PuginPanle.Controls.Add(this.label1);
            this.PuginPanle.Size = new System.Drawing.Size(404, 186);
            // 
            // toolPanle
            // 
            this.toolPanle.Size = new System.Drawing.Size(0, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(404, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(257, 0);
            this.rightToolPanle.Size = new System.Drawing.Size(147, 46);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.titleLab);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(404, 232);
            // 
            // titleLab
            // 
            this.titleLab.AutoSize = true;
            this.titleLab.Font = new System.Drawing.Font("宋体", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.titleLab.ForeColor = System.Drawing.Color.White;
            this.titleLab.Location = new System.Drawing.Point(12, 9);
            this.titleLab.Name = "titleLab";
            this.titleLab.Size = new System.Drawing.Size(56, 22);
            this.titleLab.TabIndex = 6;
            this.titleLab.Text = "设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "首次配置，请选择您的配置类型";
            // 
            // colorBtn1
            // 
            this.colorBtn1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.colorBtn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colorBtn1.ForeColor = System.Drawing.Color.White;
            this.colorBtn1.Location = new System.Drawing.Point(256, 116);
            this.colorBtn1.Name = "colorBtn1";
            this.colorBtn1.Size = new System.Drawing.Size(91, 31);
            this.colorBtn1.TabIndex = 4;
            this.colorBtn1.Text = "确定";
            this.colorBtn1.UseVisualStyleBackColor = false;
            this.colorBtn1.Click += new System.EventHandler(this.colorBtn1_Click);
            // 
            // appRunModesComb
            // 
            this.appRunModesComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.appRunModesComb.FormattingEnabled = true;
            this.appRunModesComb.Items.AddRange(new object[] {
            "全部"});
            this.appRunModesComb.Location = new System.Drawing.Point(71, 59);
            this.appRunModesComb.Name = "appRunModesComb";
            this.appRunModesComb.Size = new System.Drawing.Size(276, 20);
            this.appRunModesComb.TabIndex = 70;
            // 
            // SelectSystemRunForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 232);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectSystemRunForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SelectSystemRunForm";
            this.PuginPanle.ResumeLayout(false);
            this.PuginPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
