/*
 * Edits two SystemConfigMode values: the invoice stock warning count, held in a 0 to 1000 spinner,
 * and the service staff number. LoadConfig clamps the stored count into the spinner's range.
 * SaveConfig writes both values back to the shared config object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonApp.CommonApp;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.GDISkin.Controls.PanelControl;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.SystemMaintenance
{
    /// <summary>
    /// 系统维护：库存发票预警份数与服务人员工号
    /// </summary>
    public class SystemMaintenanceControl : SetItemBaseControl, ISetGroup
    {
        private SystemConfigMode _systemConfig;
        private SetGroup _setGrouper;
        private Grouper grouper = new Grouper { Dock = DockStyle.Fill, BackgroundColor = Color.White, BorderColor = Color.Silver, Padding = new Padding(20) };
        /// <summary>
        /// This range is also the clamp range used in LoadConfig.
        /// </summary>
        private NumericUpDown warnFpCountNud = new NumericUpDown { Location = new Point(170, 35), Minimum = 0, Maximum = 1000 };
        private TextBox serverWorkNumTb = new TextBox { Location = new Point(170, 68), Width = 120 };

        public SystemMaintenanceControl(SystemConfigMode systemConfig)
        {
            this.Name = "系统维护";
            grouper.GroupTitle = this.Name;
            grouper.Controls.AddRange(new Control[] { new Label { Text = "库存发票预警份数", AutoSize = true, Location = new Point(25, 38) }, warnFpCountNud,
                new Label { Text = "服务人员工号", AutoSize = true, Location = new Point(25, 71) }, serverWorkNumTb });
            setContentPanle.Controls.Add(grouper);
            setContentPanle.Size = new Size(504, 110);
            this.Dock = DockStyle.Top;
            _systemConfig = systemConfig;
        }

        public SetGroup SetGrouper
        {
            // Created on first access and reused after that.
            get { return _setGrouper ?? (_setGrouper = new SetGroup(grouper)); }
        }

        public bool CheckSaveConfig(ref string error)
        {
            return true;
        }

        public void LoadConfig()
        {
            // NumericUpDown throws ArgumentOutOfRangeException for a Value outside
            // Minimum..Maximum, so the stored count is clamped first. For example, 1500 shows as
            // 1000 and -5 shows as 0. Saving then writes the clamped number back.
            warnFpCountNud.Value = Math.Max(0, Math.Min(1000, _systemConfig.WarnFpCount));
            serverWorkNumTb.Text = _systemConfig.ServerWorkNum;
        }

        public void CloseGroup()
        {
        }

        public void SaveConfig()
        {
            // With the default of zero decimal places, the spinner holds whole numbers, so the
            // conversion does not round.
            _systemConfig.WarnFpCount = Convert.ToInt32(warnFpCountNud.Value);
            // Trimmed and passed through StringHelper.ToDBC before storing.
            _systemConfig.ServerWorkNum = StringHelper.ToDBC(serverWorkNumTb.Text.Trim());
        }

        public void LoadKpSetRollBuck()
        {
        }
    }
}
