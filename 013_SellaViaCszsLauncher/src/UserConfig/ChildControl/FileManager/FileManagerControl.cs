/*
 * Edits the personal download folder stored in UserSetMode.PersionFileDownPath. The path box is
 * read-only, so it changes only through the folder chooser or LoadConfig. CheckSaveConfig rejects
 * a blank path before SaveConfig writes the text back to the shared settings object.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonApp.CommonApp;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.GDISkin.Controls.PanelControl;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.FileManager
{
    /// <summary>
    /// 个人文件管理：个人下载文件夹
    /// </summary>
    public class FileManagerControl : SetItemBaseControl, ISetGroup
    {
        private UserSetMode _userSetMode;
        private SetGroup _setGrouper;
        private Grouper grouper = new Grouper { Dock = DockStyle.Fill, BackgroundColor = Color.White, BorderColor = Color.Silver, Padding = new Padding(20) };
        /// <summary>
        /// Read-only, so users cannot type a path and every change goes through the chooser.
        /// </summary>
        private TextBox persionFileDownPathTb = new TextBox { Location = new Point(110, 35), Width = 280, ReadOnly = true };

        public FileManagerControl(UserSetMode userSetMode)
        {
            this.Name = "个人下载文件夹";
            grouper.GroupTitle = this.Name;
            Button choseBtn = new Button { Text = "选择", Location = new Point(400, 33), Width = 60 };
            choseBtn.Click += (s, e) =>
            {
                // The chooser opens at the current folder when it exists on disk. Otherwise the
                // no-argument overload is used.
                string path = Directory.Exists(persionFileDownPathTb.Text) ? FolderHelper.ChoseFolderPath(persionFileDownPathTb.Text) : FolderHelper.ChoseFolderPath();
                // A null or empty result, such as a cancelled chooser, leaves the current path in
                // place.
                if (!string.IsNullOrEmpty(path)) persionFileDownPathTb.Text = path;
            };
            grouper.Controls.AddRange(new Control[] { new Label { Text = "下载文件夹", AutoSize = true, Location = new Point(25, 38) }, persionFileDownPathTb, choseBtn });
            setContentPanle.Controls.Add(grouper);
            setContentPanle.Size = new Size(504, 80);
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
            // Whitespace-only counts as blank. The message goes back through the ref parameter and
            // false blocks the save.
            if (string.IsNullOrWhiteSpace(persionFileDownPathTb.Text))
            {
                error = "个人下载文件夹不能为空";
                return false;
            }
            return true;
        }

        public void LoadConfig()
        {
            persionFileDownPathTb.Text = _userSetMode.PersionFileDownPath;
        }

        public void CloseGroup()
        {
        }

        public void SaveConfig()
        {
            // Stored as shown. It is not trimmed, and whether the folder exists is not checked
            // here.
            _userSetMode.PersionFileDownPath = persionFileDownPathTb.Text;
        }

        public void LoadKpSetRollBuck()
        {
        }
    }
}
