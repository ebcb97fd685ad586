/*
 * Shows the data-retention day count of a shared configuration object in a number box inside a
 * grouped panel. LoadConfig copies the configured value into the box and SaveConfig writes it back
 * as an int. Changes reach the object only through SaveConfig, and CheckSaveConfig always passes.
 */
using SellaVia.CommonApp.CommonApp;
using SellaVia.GDISkin.Controls.PanelControl;
using SellaVia.ImportInvoiceLauncher.Config;
using System;
using System.Windows.Forms;

namespace SellaVia.ImportInvoiceLauncher.UserConfig.ChildControl
{
    public partial class BasicSetingControl : SetItemBaseControl, ISetGroup
    {
        private ImportInvoiceConfigMode _systemConfig;

        private SetGroup _setGrouper;

        public BasicSetingControl(ImportInvoiceConfigMode systemConfig)
        {
            InitializeComponent();

            // The control's Name is reused as the visible group title.
            this.Name = "基本参数";
            this.grouper.GroupTitle = this.Name;
            this.Dock = DockStyle.Top;
            _systemConfig = systemConfig;
        }

        public SetGroup SetGrouper
        {
            get
            {
                // Built on first access and then reused, so every caller gets the same wrapper
                // around this grouper.
                if (_setGrouper == null)
                {
                    _setGrouper = new SetGroup(this.grouper);
                }
                return _setGrouper;
            }
        }

        public bool CheckSaveConfig(ref string error)
        {
            return true;
        }

        public void LoadConfig()
        {
            // The box only accepts 60 to 395, so a stored day count outside that range throws here
            // instead of being clamped.
            this.KeepDayNud.Value = _systemConfig.KeepDataMaxDay;
        }

        public void CloseGroup()
        {
        }

        public void SaveConfig()
        {
            _systemConfig.KeepDataMaxDay = Convert.ToInt32(this.KeepDayNud.Value);
        }

        public void LoadKpSetRollBuck()
        {
        }
    }
}
