/*
 * Lets the user view and change the root folder for system output files, which is held in the
 * SystemConfigMode object passed to the constructor. LoadConfig copies SystemRootFolder into a
 * disabled text box, so the folder can only be changed through the button's folder picker.
 * SaveConfig writes the text back into that same shared object.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SellaVia.CommonApp.CommonApp;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.FileManager
{
    public partial class KpFileManagerControl : SetItemBaseControl, ISetGroup
    {
        /// <summary>
        /// 系统配置
        /// </summary>
        private SystemConfigMode _systemConfig;

        private SetGroup _setGrouper = null;
        public KpFileManagerControl(SystemConfigMode systemConfig)
        {
            InitializeComponent();
            this.Name = "系统文件管理";
            this.Dock = System.Windows.Forms.DockStyle.Top;
            _systemConfig = systemConfig;

        }

        #region ISetGroup 成员

        public void CloseGroup()
        {
        }

        public SetGroup SetGrouper
        {
            get
            {
                // The SetGroup wrapper around the grouper panel is created on first access and
                // then reused.
                if (_setGrouper == null) _setGrouper = new SetGroup(this.grouper);
                return _setGrouper;
            }
        }

        #endregion

        #region ISetConfig 成员

        public bool CheckSaveConfig(ref string error)
        {
            return true;
        }

        public void LoadConfig()
        {
            this.PersionFileDownPathTb.Text = _systemConfig.SystemRootFolder;
        }

        public void SaveConfig()
        {
            // This writes into the object the caller owns, so the caller sees the change without a
            // copy being returned. CheckSaveConfig returns true, so the path is never validated.
            _systemConfig.SystemRootFolder = this.PersionFileDownPathTb.Text;
        }
        #endregion

       public void LoadKpSetRollBuck()
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            string oldPath = "";
            // If the box is empty or names a folder that no longer exists, the picker opens
            // without a start path.
            if (Directory.Exists(this.PersionFileDownPathTb.Text))
            {
                oldPath = FolderHelper.ChoseFolderPath(PersionFileDownPathTb.Text);
            }
            else
            {
                oldPath = FolderHelper.ChoseFolderPath();
            }

            // An empty or null result from the picker leaves the current path unchanged.
            if (!string.IsNullOrEmpty(oldPath))
            {
                PersionFileDownPathTb.Text = oldPath;
            }
        }

    }

}
