/*
 * Loads site entries from a sheet of the spreadsheet at CszsParamConfig.KpCbdzFilePath, keeps only
 * those with a non-empty RzptUrl, and lists them by SiteName in a drop-down. Confirm stores the
 * chosen entry in SelectKpNetSetMode, opens its RzptUrl and closes the form, while cancel only
 * closes it. The constructor throws if the file is missing or the sheet loads as null, so callers
 * must be ready for construction to fail.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Mode.Config;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.SkpSdkApi.Config;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.MyShortcut.ChildControl
{
    public class RenZhenSelectForm : BaseForm
    {
        /// <summary>
        /// Stays null unless the confirm button was clicked, so callers can test it after the form
        /// closes to see whether a site was opened.
        /// </summary>
        public KpNetSetMode SelectKpNetSetMode;
        #region 窗体设计器生成代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label titleLab;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn DonotPustBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn pushBtn;
        private ComboBox AddressComb;
        private Label label4;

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
        public RenZhenSelectForm()
        {
            InitializeComponent();
            if (!File.Exists(CszsParamConfig.KpCbdzFilePath))
            {
                throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            DataTable dt1 = SellaVia.Common.Util.Helpers.ExcleHelper.ExcelToDataTable(CszsParamConfig.KpCbdzFilePath, "升级版开票软件抄报地址", true);

            if (dt1 == null)
            {
                throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            List<KpNetSetMode> kpNetSets = KpNetSetHelper.LoadKpCbdz(dt1);

            // Entries without a URL are dropped here because confirm opens RzptUrl directly, and
            // ValueMember below points at that property.
            kpNetSets = kpNetSets.FindAll(p => !string.IsNullOrEmpty(p.RzptUrl)).ToList();
            AddressComb.DataSource = kpNetSets;
            AddressComb.DisplayMember = "SiteName";
            AddressComb.ValueMember = "RzptUrl";
            // If no entry survives the filter, index 0 is out of range and the constructor throws.
            AddressComb.SelectedIndex = 0;
            // The designer sets StartPosition to Manual, so the form is centered here after
            // layout.
            SetLocationCenter();
        }
        private void pushBtn_Click(object sender, EventArgs e)
        {
            // The combo is bound to KpNetSetMode items, so SelectedItem is the entry itself, not
            // its display text.
            SelectKpNetSetMode = (KpNetSetMode)AddressComb.SelectedItem;
            ProcessHelper.StartOpenUrl(SelectKpNetSetMode.RzptUrl);
            Close();
        }
        private void DonotPustBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void InitializeComponent()
        {
            this.titleLab = new System.Windows.Forms.Label();
            this.DonotPustBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.pushBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.AddressComb = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.AddressComb);
            this.PuginPanle.Controls.Add(this.label4);
            this.PuginPanle.Controls.Add(this.DonotPustBtn);
            this.PuginPanle.Controls.Add(this.pushBtn);
            this.PuginPanle.Size = new System.Drawing.Size(348, 129);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(227, 0);
            this.toolPanle.Size = new System.Drawing.Size(6, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(348, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(233, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.titleLab);
            this.leftToolPanle.Size = new System.Drawing.Size(227, 46);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(348, 175);
            // 
            // titleLab
            // 
            this.titleLab.AutoSize = true;
            this.titleLab.Font = new System.Drawing.Font("宋体", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.titleLab.ForeColor = System.Drawing.Color.White;
            this.titleLab.Location = new System.Drawing.Point(16, 9);
            this.titleLab.Name = "titleLab";
            this.titleLab.Size = new System.Drawing.Size(148, 22);
            this.titleLab.TabIndex = 3;
            this.titleLab.Text = "打开认证网站";
            // 
            // DonotPustBtn
            // 
            this.DonotPustBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.DonotPustBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DonotPustBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.DonotPustBtn.ForeColor = System.Drawing.Color.White;
            this.DonotPustBtn.Location = new System.Drawing.Point(251, 82);
            this.DonotPustBtn.Name = "DonotPustBtn";
            this.DonotPustBtn.Size = new System.Drawing.Size(74, 26);
            this.DonotPustBtn.TabIndex = 38;
            this.DonotPustBtn.Text = "取消";
            this.DonotPustBtn.UseVisualStyleBackColor = false;
            this.DonotPustBtn.Click += new System.EventHandler(this.DonotPustBtn_Click);
            // 
            // pushBtn
            // 
            this.pushBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.pushBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pushBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.pushBtn.ForeColor = System.Drawing.Color.White;
            this.pushBtn.Location = new System.Drawing.Point(130, 82);
            this.pushBtn.Name = "pushBtn";
            this.pushBtn.Size = new System.Drawing.Size(74, 26);
            this.pushBtn.TabIndex = 37;
            this.pushBtn.Text = "确定";
            this.pushBtn.UseVisualStyleBackColor = false;
            this.pushBtn.Click += new System.EventHandler(this.pushBtn_Click);
            // 
            // AddressComb
            // 
            this.AddressComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AddressComb.FormattingEnabled = true;
            this.AddressComb.Items.AddRange(new object[] {
            "全部"});
            this.AddressComb.Location = new System.Drawing.Point(89, 25);
            this.AddressComb.Name = "AddressComb";
            this.AddressComb.Size = new System.Drawing.Size(194, 20);
            this.AddressComb.TabIndex = 40;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 39;
            this.label4.Text = "申报地区：";
            // 
            // RenZhenSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 175);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenZhenSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SelectShenBaoForm";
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
