/*
 * Dialog that lets the user pick a region and start one of the launch paths saved for it. The
 * constructor loads every entry from the same spreadsheet sheet, narrows the list with
 * UserConfigBusiness.GetPersionAddress and binds it to the combo. Each change of selection calls
 * ShowAppList, which refills the list box with the saved paths for the region's SiteCode. The tip
 * text then depends on whether regions and paths were found. Confirm starts the selected path and
 * closes, and if nothing is selected it just closes.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Mode.Config;
using SellaVia.GDISkin.Controls.ButtonControl;
using SellaVia.GDISkin.Forms.CommForm;
using SellaVia.SkpSdkApi.Config;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.MyShortcut.ChildControl
{
    public class ShenBaoSelectForm : BaseDialogForm
    {
        private ComboBox AddressComb;
        private Label label4;
        private GDISkin.Controls.ButtonControl.ColorBtn DonotPustBtn;
        private GDISkin.Controls.ButtonControl.ColorBtn pushBtn;
        private Panel panel1;
        private ListBox listBox;
        private Label tipLab;

        /// <summary>
        /// Holds the full loaded list, while only the narrowed copy from GetPersionAddress is bound
        /// to the combo.
        /// </summary>
        List<KpNetSetMode> kpNetSets = null;

        #region 窗体设计器生成代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;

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

        #endregion

        public ShenBaoSelectForm()
        {
            InitializeComponent();
            // Centering runs before the file checks, so it happens even when the constructor then
            // throws.
            this.SetLocationCenter();
            if (!File.Exists(CszsParamConfig.KpCbdzFilePath))
            {
                throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            DataTable dt1 = SellaVia.Common.Util.Helpers.ExcleHelper.ExcelToDataTable(CszsParamConfig.KpCbdzFilePath, "升级版开票软件抄报地址", true);

            if (dt1 == null)
            {
                throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            kpNetSets = KpNetSetHelper.LoadKpCbdz(dt1);
            List<KpNetSetMode> kpNetSetModes = UserConfigBusiness.GetPersionAddress(kpNetSets);
            AddressComb.DataSource = kpNetSetModes;
            AddressComb.DisplayMember = "SiteName";
            AddressComb.ValueMember = "RzptUrl";
            // With an empty list SelectedIndex is not set, and the second tip is shown below.
            if (kpNetSetModes.Count > 0)
            {
                AddressComb.SelectedIndex = 0;
                // Relies on SelectedIndexChanged having run ShowAppList during binding or
                // selection, so listBox already holds the paths for the first region.
                if (listBox.Items.Count > 0)
                {
                    tipLab.Text = "提示：未插入税控盘，请选择启动路径！";
                    return;
                }
            }
            // Reached when there are no regions, or when the first region has no saved paths.
            tipLab.Text = "提示：未检测到当前系统有设置过申报的启动路径,请插入税控盘进行设置！";
        }
        public void ShowAppList()
        {
            listBox.Items.Clear();
            // The bound items are KpNetSetMode entries, so the cast gets the region whose SiteCode
            // is looked up.
            KpNetSetMode kpNetSetMode = (KpNetSetMode)this.AddressComb.SelectedItem;
            // The fixed identifier string goes to the lookup unchanged, and each returned string
            // is later passed to StartExtApp when selected.
            List<string> shortcutNames = UserConfigBusiness.GetShortcutWarpers(kpNetSetMode.SiteCode, "cbe3beed-ddd6-43a3-9193-7c2a905e6761");
            foreach (var item in shortcutNames)
            {
                listBox.Items.Add(item);
            }
        }
        private void AddressComb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowAppList();
        }
        private void pushBtn_Click(object sender, EventArgs e)
        {
            // With no path selected, confirm behaves like cancel.
            if (listBox.SelectedItem == null)
            {
                this.Close();
                return;
            }
            // Launch failures are swallowed, and the form closes either way.
            try
            {
                ProcessHelper.StartExtApp(this.listBox.SelectedItem.ToString());
            }
            catch (Exception)
            {
            }
            this.Close();
        }
        private void DonotPustBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
        #region 窗体设计器生成代码

        private void InitializeComponent()
        {
            this.AddressComb = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DonotPustBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.pushBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listBox = new System.Windows.Forms.ListBox();
            this.tipLab = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLab
            // 
            this.titleLab.Size = new System.Drawing.Size(102, 22);
            this.titleLab.Text = "申报启动";
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.label1);
            this.PuginPanle.Controls.Add(this.tipLab);
            this.PuginPanle.Controls.Add(this.listBox);
            this.PuginPanle.Controls.Add(this.panel1);
            this.PuginPanle.Controls.Add(this.DonotPustBtn);
            this.PuginPanle.Controls.Add(this.pushBtn);
            this.PuginPanle.Size = new System.Drawing.Size(673, 253);
            this.PuginPanle.Controls.SetChildIndex(this.pushBtn, 0);
            this.PuginPanle.Controls.SetChildIndex(this.DonotPustBtn, 0);
            this.PuginPanle.Controls.SetChildIndex(this.panel1, 0);
            this.PuginPanle.Controls.SetChildIndex(this.listBox, 0);
            this.PuginPanle.Controls.SetChildIndex(this.tipLab, 0);
            this.PuginPanle.Controls.SetChildIndex(this.label1, 0);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(673, 301);
            // 
            // AddressComb
            // 
            this.AddressComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AddressComb.FormattingEnabled = true;
            this.AddressComb.Items.AddRange(new object[] {
            "全部"});
            this.AddressComb.Location = new System.Drawing.Point(75, 12);
            this.AddressComb.Name = "AddressComb";
            this.AddressComb.Size = new System.Drawing.Size(194, 20);
            this.AddressComb.TabIndex = 44;
            this.AddressComb.SelectedIndexChanged += new System.EventHandler(this.AddressComb_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.label4.Location = new System.Drawing.Point(4, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 43;
            this.label4.Text = "申报地区：";
            // 
            // DonotPustBtn
            // 
            this.DonotPustBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.DonotPustBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DonotPustBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.DonotPustBtn.ForeColor = System.Drawing.Color.White;
            this.DonotPustBtn.Location = new System.Drawing.Point(559, 215);
            this.DonotPustBtn.Name = "DonotPustBtn";
            this.DonotPustBtn.Size = new System.Drawing.Size(74, 26);
            this.DonotPustBtn.TabIndex = 42;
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
            this.pushBtn.Location = new System.Drawing.Point(467, 215);
            this.pushBtn.Name = "pushBtn";
            this.pushBtn.Size = new System.Drawing.Size(74, 26);
            this.pushBtn.TabIndex = 41;
            this.pushBtn.Text = "确定";
            this.pushBtn.UseVisualStyleBackColor = false;
            this.pushBtn.Click += new System.EventHandler(this.pushBtn_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.AddressComb);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(653, 42);
            this.panel1.TabIndex = 45;
            // 
            // listBox
            // 
            this.listBox.FormattingEnabled = true;
            this.listBox.ItemHeight = 12;
            this.listBox.Location = new System.Drawing.Point(10, 94);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(650, 100);
            this.listBox.TabIndex = 46;
            // 
            // tipLab
            // 
            this.tipLab.AutoSize = true;
            this.tipLab.ForeColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.tipLab.Location = new System.Drawing.Point(14, 215);
            this.tipLab.Name = "tipLab";
            this.tipLab.Size = new System.Drawing.Size(41, 12);
            this.tipLab.TabIndex = 47;
            this.tipLab.Text = "提示：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.label1.Location = new System.Drawing.Point(8, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 48;
            this.label1.Text = "请选择启动路径：";
            // 
            // ShenBaoSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 301);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ShenBaoSelectForm";
            this.Text = "申报启动";
            this.PuginPanle.ResumeLayout(false);
            this.PuginPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
