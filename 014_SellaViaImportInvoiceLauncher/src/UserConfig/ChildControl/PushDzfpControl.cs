/*
 * Settings group for pushing electronic invoices. The constructor lays out a checkbox, a folder
 * text box and two timeout spinners inside a titled grouper, and keeps the config object it was
 * given. LoadConfig copies that object's values into the controls. CheckSaveConfig rejects a blank
 * folder, and SaveConfig writes the control values back onto the same object. Nothing reaches the
 * config until SaveConfig runs, and SaveConfig does no checking of its own.
 */
using SellaVia.CommonApp.CommonApp;
using SellaVia.GDISkin.Controls.PanelControl;
using SellaVia.ImportInvoiceLauncher.Config;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.ImportInvoiceLauncher.UserConfig.ChildControl
{
    /// <summary>
    /// 电子发票推送设置
    /// </summary>
    public class PushDzfpControl : SetItemBaseControl, ISetGroup
    {
        private ImportInvoiceConfigMode _systemConfig;
        private SetGroup _setGrouper;
        private Grouper grouper = new Grouper { Dock = DockStyle.Fill, BackgroundColor = Color.White, BorderColor = Color.Silver, Padding = new Padding(20) };
        private CheckBox pushCk = new CheckBox { Text = "允许推送电子发票", AutoSize = true, Location = new Point(25, 35) };
        private TextBox dzfpDirTb = new TextBox { Location = new Point(130, 65), Width = 300 };
        private NumericUpDown viewTimeOutNud = new NumericUpDown { Location = new Point(210, 95), Minimum = 1, Maximum = 600 };
        private NumericUpDown timeOutNud = new NumericUpDown { Location = new Point(210, 125), Minimum = 1, Maximum = 600 };

        public PushDzfpControl(ImportInvoiceConfigMode systemConfig)
        {
            this.Name = "电子发票推送";
            grouper.GroupTitle = this.Name;
            grouper.Controls.AddRange(new Control[] { pushCk, new Label { Text = "电子发票文件夹", AutoSize = true, Location = new Point(25, 68) }, dzfpDirTb,
                new Label { Text = "客户端接口访问时间(秒)", AutoSize = true, Location = new Point(25, 98) }, viewTimeOutNud,
                new Label { Text = "接口最长执行时间(秒)", AutoSize = true, Location = new Point(25, 128) }, timeOutNud });
            setContentPanle.Controls.Add(grouper);
            setContentPanle.Size = new Size(504, 168);
            this.Dock = DockStyle.Top;
            _systemConfig = systemConfig;
        }

        public SetGroup SetGrouper
        {
            // Created from the grouper on the first read and reused on every later read.
            get { return _setGrouper ?? (_setGrouper = new SetGroup(grouper)); }
        }

        public bool CheckSaveConfig(ref string error)
        {
            if (string.IsNullOrWhiteSpace(dzfpDirTb.Text))
            {
                error = "电子发票文件夹不能为空";
                return false;
            }
            return true;
        }

        public void LoadConfig()
        {
            pushCk.Checked = _systemConfig.IsCanPushDzfp;
            dzfpDirTb.Text = _systemConfig.DzfpDir;
            // NumericUpDown.Value throws when set outside Minimum..Maximum, so each stored value
            // is first clamped into 1..600: a stored 0 shows as 1, and 900 shows as 600.
            viewTimeOutNud.Value = Math.Max(1, Math.Min(600, _systemConfig.Kp026MaxViewTimeOut));
            timeOutNud.Value = Math.Max(1, Math.Min(600, _systemConfig.Kp026MaxTimeOut));
        }

        public void CloseGroup()
        {
        }

        public void SaveConfig()
        {
            _systemConfig.IsCanPushDzfp = pushCk.Checked;
            // Surrounding blanks and trailing backslashes are dropped, so a folder typed as "
            // C:\Out\ " is stored as "C:\Out".
            _systemConfig.DzfpDir = dzfpDirTb.Text.Trim().TrimEnd('\\');
            // The spinners hold values in 1..600 only, so the int conversion cannot overflow.
            _systemConfig.Kp026MaxViewTimeOut = Convert.ToInt32(viewTimeOutNud.Value);
            _systemConfig.Kp026MaxTimeOut = Convert.ToInt32(timeOutNud.Value);
        }

        public void LoadKpSetRollBuck()
        {
        }
    }
}
