/*
 * Lets the user bind the folder of the invoicing program, then points that program's system.ini at
 * import folders. LoadConfig and SaveConfig move the folder between the box and a shared
 * configuration object. The select button fills the box from a chosen executable's directory.
 * CheckSaveConfig rejects an empty folder or one without system.ini, while SaveConfig writes into
 * that file without checking it.
 */
using SellaVia.CommonApp.CommonApp;
using SellaVia.GDISkin.Controls.PanelControl;
using SellaVia.ImportInvoiceLauncher.Config;
using System;
using System.Windows.Forms;
using SellaVia.SkpSdkApi.kp;
using SellaVia.Common.Util.Helpers;
using System.IO;

namespace SellaVia.ImportInvoiceLauncher.UserConfig.ChildControl
{
    public partial class KpPathSetingControl : SetItemBaseControl, ISetGroup
    {
        private SetGroup _setGrouper;
        private ImportInvoiceConfigMode _importInvoiceConfig = null;

        public KpPathSetingControl(ImportInvoiceConfigMode systemConfig)
        {
            InitializeComponent();

            this.Name = "开票参数";
            this.grouper.GroupTitle = this.Name;
            this.Dock = DockStyle.Top;
            _importInvoiceConfig = systemConfig;

            //桌面版不显示
            string selfAppName = System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            // The path box is disabled, so when the executable is not named MelvaVo the button is
            // hidden and the folder can only come from the loaded configuration.
            if (selfAppName != "MelvaVo")
            {
                this.selectBtn.Visible = false;
            }
        }

        public SetGroup SetGrouper
        {
            get
            {
                if (_setGrouper == null)
                {
                    _setGrouper = new SetGroup(this.grouper);
                }
                return _setGrouper;
            }
        }

        public bool CheckSaveConfig(ref string error)
        {
            // An empty path fails first, so the file check below never runs on a bare \system.ini.
            if (string.IsNullOrEmpty(this.kpPathWTb.Text))
            {
                error = "未绑定开票软件路径";
                return false;
            }
            else
            {
                //检查
                string kpPath = this.kpPathWTb.Text;
                // Plain concatenation: a folder of C:\Kp gives C:\Kp\system.ini.
                string systemIniFilePath = kpPath + @"\system.ini";
                if (!System.IO.File.Exists(systemIniFilePath))
                {
                    error = @"system.ini文件缺失！";
                    return false;
                }
            }
            return true;
        }

        public void LoadConfig()
        {
            this.kpPathWTb.Text = _importInvoiceConfig.KpDirPath;
        }

        public void CloseGroup()
        {
        }

        public void SaveConfig()
        {
            _importInvoiceConfig.KpDirPath = this.kpPathWTb.Text;

            //保存system.ini   
            string inportDir = IskpParamConfig.InportDir;
            string kpIniFilePath = this.kpPathWTb.Text + @"\system.ini";
            // Three folders are built under IskpParamConfig.InportDir and handed with the ini path
            // to be saved. For example, D:\imp gives D:\imp\filedir_imp, D:\imp\Kpfiledir_bak and
            // D:\imp\Kpfiledir_rul.
            KpSystemBusiness.SaveAppSetingDzfpExportPath(kpIniFilePath, inportDir + "\\filedir_imp", inportDir + "\\Kpfiledir_bak", inportDir + "\\Kpfiledir_rul");
        }

        public void LoadKpSetRollBuck()
        {
        }

        private void selectBtn_Click(object sender, EventArgs e)
        {
            // Only the picked file's directory is kept, so choosing C:\Kp\kp.exe stores C:\Kp. A
            // null or empty result leaves the box unchanged.
            string filePath = FolderHelper.OpenFileDialog("kp.exe", "开票软件", "*.exe", Environment.SpecialFolder.Desktop);
            if (!string.IsNullOrEmpty(filePath))
            {
                this.kpPathWTb.Text = Path.GetDirectoryName(filePath);
            }
        }
    }
}
