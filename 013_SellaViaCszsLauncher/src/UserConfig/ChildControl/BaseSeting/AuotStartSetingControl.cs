/*
 * Turns start-at-logon on or off by adding or removing a value under the current user's Run
 * registry key. The value name comes from the tray executable's file name. The value data is the
 * quoted DownloaderFilePath. LoadConfig checks the checkbox when that value exists, and SaveConfig
 * writes or deletes it. The remaining group members do nothing or report success.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.CommonApp.CommonApp;
using SellaVia.GDISkin.Controls.PanelControl;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.BaseSeting
{
    /// <summary>
    /// 开机自动启动：当前用户 Run 键下登记托盘程序
    /// </summary>
    public class AuotStartSetingControl : SetItemBaseControl, ISetGroup
    {
        /// <summary>
        /// This path is relative to HKEY_CURRENT_USER, so only the current user's logon is
        /// affected.
        /// </summary>
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private SetGroup _setGrouper;
        private Grouper grouper = new Grouper { Dock = DockStyle.Fill, BackgroundColor = Color.White, BorderColor = Color.Silver, Padding = new Padding(20) };
        private CheckBox autoStartCk = new CheckBox { Text = "开机时自动启动" + UpdateParamConfig.SystemNameChs, AutoSize = true, Location = new Point(25, 35) };

        public AuotStartSetingControl()
        {
            this.Name = "开机启动";
            grouper.GroupTitle = this.Name;
            grouper.Controls.Add(autoStartCk);
            setContentPanle.Controls.Add(grouper);
            setContentPanle.Size = new Size(504, 75);
            this.Dock = DockStyle.Top;
        }

        private static string ValueName
        {
            // The extension is stripped, so a tray file named "Tray.exe" gives the value name
            // "Tray".
            get { return Path.GetFileNameWithoutExtension(UpdateParamConfig.CszsTrayExeName); }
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
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                // OpenSubKey returns null when the key is missing, which leaves the box unchecked.
                // Any existing value counts as enabled, whatever its data.
                autoStartCk.Checked = key != null && key.GetValue(ValueName) != null;
            }
        }

        public void CloseGroup()
        {
        }

        public void SaveConfig()
        {
            // CreateSubKey opens the key for writing, creating it if needed, so SaveConfig also
            // works on a profile that has no Run key yet.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                if (autoStartCk.Checked)
                    key.SetValue(ValueName, "\"" + UpdateParamConfig.DownloaderFilePath + "\"");
                else
                    key.DeleteValue(ValueName, false);
            }
        }

        public void LoadKpSetRollBuck()
        {
        }
    }
}
