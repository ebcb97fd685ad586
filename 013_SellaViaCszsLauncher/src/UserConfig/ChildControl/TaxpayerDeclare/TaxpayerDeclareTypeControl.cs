/*
 * Edits the taxpayer type and filing period in UserSetMode through two fixed two-item drop-downs.
 * The stored numbers are simply the selected item indexes. LoadConfig maps 1 to the second item
 * and any other value to the first. SaveConfig writes the indexes back and marks the settings as
 * set up.
 */
using System.Drawing;
using System.Windows.Forms;
using SellaVia.CommonApp.CommonApp;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.GDISkin.Controls.PanelControl;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.TaxpayerDeclare
{
    /// <summary>
    /// 纳税申报：纳税人类型（nsrlx）与申报期（nsrsblx）
    /// </summary>
    public class TaxpayerDeclareTypeControl : SetItemBaseControl, ISetGroup
    {
        private UserSetMode _userSetMode;
        private SetGroup _setGrouper;
        private Grouper grouper = new Grouper { Dock = DockStyle.Fill, BackgroundColor = Color.White, BorderColor = Color.Silver, Padding = new Padding(20) };
        /// <summary>
        /// DropDownList stops typed text, so SelectedIndex is always one of the listed items once
        /// LoadConfig has set it.
        /// </summary>
        private ComboBox nsrlxCb = new ComboBox { Location = new Point(130, 35), Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
        private ComboBox nsrsblxCb = new ComboBox { Location = new Point(130, 68), Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };

        public TaxpayerDeclareTypeControl(UserSetMode userSetMode)
        {
            this.Name = "纳税申报类型";
            grouper.GroupTitle = this.Name;
            nsrlxCb.Items.AddRange(new object[] { "一般纳税人", "小规模纳税人" });
            nsrsblxCb.Items.AddRange(new object[] { "按月申报", "按季申报" });
            grouper.Controls.AddRange(new Control[] { new Label { Text = "纳税人类型", AutoSize = true, Location = new Point(25, 38) }, nsrlxCb,
                new Label { Text = "申报期", AutoSize = true, Location = new Point(25, 71) }, nsrsblxCb });
            setContentPanle.Controls.Add(grouper);
            setContentPanle.Size = new Size(504, 110);
            this.Dock = DockStyle.Top;
            _userSetMode = userSetMode;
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
            // Only 1 selects the second item. A stored 0, 2 or any other value shows the first,
            // and saving then writes 0.
            nsrlxCb.SelectedIndex = _userSetMode.nsrlx == 1 ? 1 : 0;
            nsrsblxCb.SelectedIndex = _userSetMode.nsrsblx == 1 ? 1 : 0;
        }

        public void CloseGroup()
        {
        }

        public void SaveConfig()
        {
            // Item order defines the stored meaning: index 0 is the first item added and index 1
            // is the second.
            _userSetMode.nsrlx = nsrlxCb.SelectedIndex;
            _userSetMode.nsrsblx = nsrsblxCb.SelectedIndex;
            // IsSetUp becomes true on every save, even when nothing changed.
            _userSetMode.IsSetUp = true;
        }

        public void LoadKpSetRollBuck()
        {
        }
    }
}
