/*
 * Binds one checkbox to SystemConfigMode.IsFullScreenShow. LoadConfig copies the flag into the box
 * and SaveConfig copies it back. Changes land only in the config object passed to the constructor.
 */
using System.Drawing;
using System.Windows.Forms;
using SellaVia.CommonApp.CommonApp;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.GDISkin.Controls.PanelControl;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.BaseSeting
{
    /// <summary>
    /// 全屏显示主窗口
    /// </summary>
    public class FullScreenSetControl : SetItemBaseControl, ISetGroup
    {
        /// <summary>
        /// This is the caller's instance, not a copy. SaveConfig changes it directly, and saving it
        /// elsewhere is left to its owner.
        /// </summary>
        private SystemConfigMode _systemConfig;
        private SetGroup _setGrouper;
        private Grouper grouper = new Grouper { Dock = DockStyle.Fill, BackgroundColor = Color.White, BorderColor = Color.Silver, Padding = new Padding(20) };
        private CheckBox fullScreenCk = new CheckBox { Text = "启动时全屏显示主窗口", AutoSize = true, Location = new Point(25, 35) };

        public FullScreenSetControl(SystemConfigMode systemConfig)
        {
            this.Name = "窗口显示";
            grouper.GroupTitle = this.Name;
            grouper.Controls.Add(fullScreenCk);
            setContentPanle.Controls.Add(grouper);
            setContentPanle.Size = new Size(504, 75);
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
            // Reflects the config's current value each time it is called, so calling it again
            // discards unsaved checkbox changes.
            fullScreenCk.Checked = _systemConfig.IsFullScreenShow;
        }

        public void CloseGroup()
        {
        }

        public void SaveConfig()
        {
            _systemConfig.IsFullScreenShow = fullScreenCk.Checked;
        }

        public void LoadKpSetRollBuck()
        {
        }
    }
}
