/*
 * Lets the user pick the old invoicing program's executable, measures that program's folder, and
 * moves its data into the configured app directory. LoadSourceSize stores the folder size in
 * _sourceSize. sureBtn_Click validates the path and the free space, stops the running app, and
 * runs the move behind an opaque layer. During the move, folderHelper raises one event per file;
 * the handler adds that file's length to sendBytes and shows progress through InvokeAction. After
 * a successful move, the export paths in system.ini are rewritten and NISECInstaller is launched.
 * The progress handler is subscribed in the constructor and removed in FormClosed.
 */
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Launcher.MyShortcut;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.UpdateCore;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.NetSocket;
using SellaVia.SkpSdkApi;
using SellaVia.SkpSdkApi.kp;
using NLog;
using System;
using System.Collections.Generic;

using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.MyShortcut.ChildControl
{
    public partial class MoveKpDataForm : SellaVia.GDISkin.Forms.CommForm.BaseDialogForm
    {
        public MoveKpDataForm()
        {
            InitializeComponent();
            this.SetLocationCenter();
            //将配置的旧的开票软件目录信息，获取出来
            string oldKpPath = ConfigBusiness.GetOldKpRunPath();
            this.pathLab.Text = oldKpPath;
            // Measures the configured path at once, so the size label and _sourceSize are ready
            // before the first click.
            this.LoadSourceSize(oldKpPath);
            this.label2.Text = CszsParamConfig.KpAppDir;

            this.progressBarEx2.Visible = false;
            this.folderHelper.FileOpEventHandler += FileFolderHelper_FileCopyProgressChanged;
        }

        void FileFolderHelper_FileCopyProgressChanged(object sender, SellaVia.Common.Util.Event.OpFileEventArgs e)
        {
            string fileName = "";
            // A path that is not an existing file adds no bytes and leaves the label text empty.
            if (File.Exists(e.FilePath))
            {
                FileInfo info = new FileInfo(e.FilePath);
                fileName = info.Name;
                sendBytes += info.Length;
            }
            Action act = () =>
            {
                processLab.Text = fileName;
                // The percentage is cumulative sendBytes against _sourceSize. That size leaves out
                // the ignored log and backup folders.
                progressBarEx2.Value = (int)ProcentHelper.GetProcent(sendBytes, this._sourceSize);
            };
            ///执行异步处理代码；
            this.InvokeAction(act);
        }

        private void cancleBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 迁移开票软件数据到财税助手本地目录
        /// 文件夹递归处理，
        /// </summary>
        private void sureBtn_Click(object sender, EventArgs e)
        {
            // Resets the counters so a second attempt starts from zero and does not add to the
            // totals of an earlier run.
            progressBarEx2.Value = 0;
            this.sendBytes = 0;
            processLab.Text = "";
            // pathLab holds the executable's path, not a folder, so it is checked with
            // File.Exists.
            if (string.IsNullOrEmpty(this.pathLab.Text) || !File.Exists(this.pathLab.Text))
            {
                NotifacionHelper.SellaViaMessageBox(this, "路径无效！请选择要执行迁移开票软件目录");
                return;
            }
            string oldKpPath = Path.GetDirectoryName(this.pathLab.Text);
            // The case-insensitive comparison rejects a source folder that is already the target
            // app directory.
            if (oldKpPath.ToUpper() == CszsParamConfig.KpAppDir.ToUpper())
            {
                NotifacionHelper.SellaViaMessageBox(this, "路径无效！请选择要执行迁移开票软件目录");
                return;
            }
            long availableFreeSpace = 0;
            string disTip = "";
            // Takes the drive root, for example "C:\", which is used only in the messages.
            string drive = CszsParamConfig.KpAppDir.Substring(0,3);
            // Requires the source size plus a 10 MB margin (10 * 1024 * 1024 = 10,485,760 bytes)
            // on the target drive.
            bool bl = CheckHelper.CheckAvailableFreeSpace(CszsParamConfig.KpAppDir, this._sourceSize + 10 * 1024 * 1024, out availableFreeSpace);
            if (bl)
            {
                disTip = "实际需要：" + FileHelper.GetDisFileSize(this._sourceSize) + "," + drive + "盘还有多余空间：" + FileHelper.GetDisFileSize(availableFreeSpace);
            }
            else
            {
                NotifacionHelper.SellaViaMessageBox(this, "可用空间不足," + drive + "盘还需要：" + FileHelper.GetDisFileSize(availableFreeSpace));
                return;
            }

            this.progressBarEx2.Visible = true;
            // Stops the app before any file is moved, as the tip text asks that it be closed
            // during migration.
            KpAppBussiness.StopKpApp();
            Action action11 = () =>
            {
                try
                {
                    // Passing folderHelper ties the move to
                    // FileFolderHelper_FileCopyProgressChanged, which drives the progress bar.
                    KpBuckUpBusiness.MoveDataToCszs(oldKpPath, CszsParamConfig.KpAppDir, folderHelper);
                    LogManager.GetCurrentClassLogger().Info("迁移文件成功!" + oldKpPath);
                    KpAppBussiness.FixKpReg(true);

                    //配置开票软件的参数
                    string exportDir = IskpParamConfig.InportDir;
                    //文件导出从开票软件“开设置开票软件配置导出目录，指向到“C:\财税助手本地安装目录\SellaViaImportInvoice”

                    //修改新开票软件的基础参数：文件导出，备份导出到【导入目录】,目的：让新开票软件(package)所有的导入目录直接指向财税助手的配置目录
                    string appFilePath = CszsParamConfig.KpAppDir + "\\system.ini";
                    // Points the three export folders of the new app's system.ini at subfolders of
                    // the import directory.
                    KpSystemBusiness.SaveAppSetingDzfpExportPath(appFilePath, exportDir + "\\filedir_imp", exportDir + "\\Kpfiledir_bak", exportDir + "\\Kpfiledir_rul");

                    NotifacionHelper.SellaViaMessageBox(this, "执行迁移成功，启动NISECInstaller税控盘访问驱动安装，完成后，您可以执行“立即开票”了");

                    //启动Nise程序
                    string nisePath = CszsParamConfig.KpAppDir + "/NISECInstaller.exe";
                    // A missing installer only brings a warning; the dialog still closes with OK.
                    if (!File.Exists(nisePath))
                    {
                        NotifacionHelper.SellaViaMessageWarningBox(this, "启动NISECInstaller税控盘访问驱动失败，未找到该文件！建议您考虑重装或进行迁移操作，恢复缺失的文件");
                    }
                    else
                    {
                        ProcessHelper.StartExtApp(nisePath);
                    }
                    //关闭对话框
                    Action action1 = () =>
                    {
                        // Like the progress updates, the close goes through InvokeAction.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    };
                    ///执行异步处理代码；
                    this.InvokeAction(action1);

                }
                catch (Exception ex)
                {
                    // Any failure leaves the dialog open, so the user can close the app and try
                    // again.
                    string tip = "迁移失败,请检查是否未关闭开票软件,错误原因：" + ex.Message;
                    LogManager.GetCurrentClassLogger().Warn(oldKpPath + tip + "," + ex.ToString());
                    NotifacionHelper.SellaViaMessageBox(this, tip);
                }
            };
            this.DoActionWithOpaqueLayer(this, action11, "正在处理,请耐心等待......",rightToolPanle);
            
        }

        private void selectBtn_Click(object sender, EventArgs e)
        {
            // Whatever this returns replaces the shown path, and the label is recomputed for the
            // new value.
            string path = FolderHelper.OpenFileDialog("kp.exe", "开票软件", "*.exe", System.Environment.SpecialFolder.Desktop);
            this.pathLab.Text = path;
            this.LoadSourceSize(path);
        }

        public void LoadSourceSize(string path)
        {
            // These folder names are excluded from the size, so they do not count towards the
            // space check or the progress total.
            List<string> ignoreDirlist = new List<string>
            {
                "_skplog",
                "log",
                "SignLog",
                "SellaViaBuckUpSeting",
            };
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                string dir = Path.GetDirectoryName(path);
                _sourceSize = FolderHelper.GetDirectoryLength(dir, ignoreDirlist);
                string dis = SellaVia.Common.Util.Helpers.FileHelper.GetDisFileSize(_sourceSize);
                label1.Text = "从旧安装开票软件的路径（请确认路径是否正确）：" + "(待迁移文件大小" + dis + ")：";
            }
            else
            {
                label1.Text = "从旧安装开票软件的路径（请确认路径是否正确）：";
            }
        }

        /// <summary>
        /// Shared by the move and the progress handler; its event carries the path of each file
        /// processed.
        /// </summary>
        SellaVia.Common.Util.CreateHelper.FolderOpHelper folderHelper = new Common.Util.CreateHelper.FolderOpHelper();
        long sendBytes = 0;
        long _sourceSize = 0;
        private void MoveKpDataForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribes the handler that was attached in the constructor.
            this.folderHelper.FileOpEventHandler -= FileFolderHelper_FileCopyProgressChanged;
        }
    }
}
