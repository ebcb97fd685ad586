/*
 * Shows the folders under the system root's KpBuckUp directory that hold .kp7z files, and runs a
 * manual backup or a restore of the invoicing software directory (CszsParamConfig.KpAppDir).
 * filePathLab.Text is the shared restore source. The constructor sets it from the first listed
 * folder, a grid click or the folder picker can change it, and RestoreBtn_Click reads it. Backup
 * and restore run inside DoActionWithOpaqueLayer. While they run, the business object's
 * FileCopyProgressChanged event rewrites the overlay text after each processed file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.GDISkin.Helper;
using System.IO;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.Event;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.Config;
using NLog;


namespace SellaVia.Cszs.Launcher.MyShortcut.ChildControl
{
    public class BackupRestoreForm : BaseForm
    {
        /// <summary>
        /// One instance serves both backup and restore, so the progress handler attached in the
        /// constructor reports for both.
        /// </summary>
        KpBuckUpBusiness _kpBuckUpBusiness = new KpBuckUpBusiness();

        public BackupRestoreForm()
        {
            InitializeComponent();
            // The three pipe-separated lists line up by position as header text, bound property
            // and width. The fourth column binds FileNames, not Files.
            dataGridView.CreateColumn("文件备份时间|文件名|备份文件夹路径|文件集合", "BuckTime|FileBuckFolder|FolderPath|FileNames", "120|165|100|200");

            Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView.AddCheckFieldOrSetProcessField(false, "IsCheck");

            //查找所有的文件
            List<BuckUpFileMode> list = new List<BuckUpFileMode>();

            List<string> dirs = new List<string>();
            // If this directory does not exist, dirs stays empty and the grid is bound to an empty
            // list.
            string buckUpDir = StartFormPluginHost.GetSingleton().SystemConfig.SystemRootFolder + "\\KpBuckUp";
            if (Directory.Exists(buckUpDir))
            {
                dirs = Directory.GetDirectories(buckUpDir).ToList();
            }

            foreach (string dir in dirs)
            {
                var tempDir = new DirectoryInfo(dir);
                BuckUpFileMode buk = new BuckUpFileMode();
                // CreationTime is formatted with the current culture's default date-time pattern.
                buk.BuckTime = tempDir.CreationTime.ToString();
                buk.FileBuckFolder = tempDir.Name;
                buk.FolderPath = dir;
                buk.Files = Directory.GetFiles(dir, "*.kp7z").ToList();

                foreach (var file in buk.Files)
                {
                    FileInfo info = new FileInfo(file);
                    // Each name is prepended to whatever FileNames holds, so the list comes out
                    // reversed. For example, a.kp7z then b.kp7z gives "b.kp7z,a.kp7z,".
                    buk.FileNames = info.Name + "," + buk.FileNames;
                }

                // Folders with no .kp7z file are left out of the grid. The trailing comma is
                // trimmed only for folders that are kept.
                if (buk.Files.Count > 0)
                {
                    buk.FileNames = buk.FileNames.TrimEnd(new char[] { ',' });
                    list.Add(buk);
                }


            }

            dataGridView.DataSource = list;

            // The first listed folder is preselected as the restore source.
            if (list.Count > 0)
            {
                filePathLab.Text = list[0].FolderPath;
            }

            _kpBuckUpBusiness.FileCopyProgressChanged += _kpBuckUpBusiness_FileCopyProgressChanged;

            SetLocationCenter();
        }

        /// <summary>
        /// If the reported file no longer exists, the tip shows an empty name and a size of 0.
        /// </summary>
        void _kpBuckUpBusiness_FileCopyProgressChanged(object sender, OpFileEventArgs e)
        {
            string fileName = "";
            long size = 0;
            if (File.Exists(e.FilePath))
            {
                FileInfo file = new FileInfo(e.FilePath);
                fileName = file.Name;
                size = file.Length;
            }

            UpdateOpaqueLayerTipMsg("处理文件：" + fileName + "(" + FileHelper.GetDisFileSize(size) + ")完成....");
        }

        private void selectPathBtn_Click(object sender, EventArgs e)
        {
            string filePath = FolderHelper.ChoseFolderPath();

            // Only an exact case-insensitive match of the install directory is refused here. A
            // subfolder of it is still accepted as a restore source.
            if (filePath.ToUpper() == CszsParamConfig.KpAppDir.ToUpper())
            {
                NotifacionHelper.SellaViaMessageBox(this, "路径非法" + filePath);
                return;
            }

            // Cancelling the picker leaves the current restore source unchanged.
            if (!string.IsNullOrEmpty(filePath))
            {
                filePathLab.Text = filePath;
            }
        }

        private void buckUpBtn_Click(object sender, EventArgs e)
        {
            string path = FolderHelper.ChoseFolderPath();

            if (string.IsNullOrEmpty(path))
            {
                return;
            } else if (path.ToUpper().IndexOf(CszsParamConfig.KpAppDir.ToUpper()) >= 0)
            {
                NotifacionHelper.SellaViaMessageBox(this, "备份目录不建议选择在开票软件下！");

                return;
            }

            // Exceptions are caught inside the action. The log gets the full exception text and
            // the user sees only the message.
            Action action = () =>
                {
                    try
                    {
                        string fileName = _kpBuckUpBusiness.StartBuckUpKp(CszsParamConfig.KpAppDir, path, false);

                        NotifacionHelper.SellaViaMessageBox(this, "备份成功！" + fileName);
                    }
                    catch (Exception ex)
                    {
                        LogManager.GetCurrentClassLogger().Warn(path + "备份开票软件错误" + ex.ToString());
                        NotifacionHelper.SellaViaMessageBox(this, "备份失败：" + ex.Message);
                    }
                };

            // The overlay covers the whole form here, while a restore puts it on BackgroundPanle.
            DoActionWithOpaqueLayer(this, action, "正在处理,请耐心等待......", rightToolPanle, new List<Control>());
        }

        private void RestoreBtn_Click(object sender, EventArgs e)
        {
            // This holds whatever the constructor, a grid click or the folder picker last set.
            string dir = filePathLab.Text;

            if (string.IsNullOrEmpty(dir))
            {
                NotifacionHelper.SellaViaMessageBox(this, "未检测到备份文件！");

                return;
            }

            string[] files = Directory.GetFiles(dir, "*.kp7z");

            if (files.Length == 0)
            {
                NotifacionHelper.SellaViaMessageBox(this, "未检测到备份文件！");

                return;
            }

            long lastFreeLength = 0;
            string tipFreeMsg = "";

            // The estimate uses the size of the whole directory, not just the .kp7z files.
            long fileSize = FolderHelper.GetDirectoryLength(dir);

            //需要为7Z文件解压需要空间数据库内容很少不用计算范围：10倍
            fileSize = fileSize * 10;

            // Takes the first three characters as the drive root; for example "D:\Kp\App" becomes
            // "D:\". KpAppDir must be at least three characters long.
            string appDiskInfo = CszsParamConfig.KpAppDir.Substring(0, 3);

            bool isFree = CheckHelper.CheckAvailableFreeSpace(CszsParamConfig.KpAppDir, fileSize, out lastFreeLength);

            if (isFree)
            {
                tipFreeMsg = "实际需要：" + FileHelper.GetDisFileSize(fileSize) + "," + appDiskInfo + "盘还有多余空间：" + FileHelper.GetDisFileSize(lastFreeLength);
            }
            else
            {
                // A shortfall only produces a warning. The user can still confirm the restore
                // below.
                NotifacionHelper.SellaViaMessageBox(this, "可用空间不足," + appDiskInfo + "盘大约还需要：" + FileHelper.GetDisFileSize(lastFreeLength));
            }

            if (NotifacionHelper.SellaViaMessageBox(this, "你确定要将目录：" + dir + ",中的扩展名为kp7z的文件进行还原到新开票软件安装目录：" + CszsParamConfig.KpAppDir + "\r\n为避免冲突，将要关闭开票软件，还原期间请不要启动开票软件！", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            //之前可能开启开票软件，这里要关闭开票软件
            KpAppBussiness.StopKpApp();

            Action action = () =>
                {
                    string fileName = "";
                    try
                    {
                        // fileName is filled by StartRestore and is used only in the success log
                        // entry.
                        _kpBuckUpBusiness.StartRestore(CszsParamConfig.KpAppDir, dir, out fileName);
                        LogManager.GetCurrentClassLogger().Info(dir + "还原成功:" + fileName);
                        NotifacionHelper.SellaViaMessageBox(this, "还原成功");
                    }
                    catch (Exception ex)
                    {
                        string msg = "还原失败" + ex.Message + ",请检查是否未关闭开票软件，或安装目录空间不足!" + ex.Message;
                        LogManager.GetCurrentClassLogger().Warn("还原失败" + ex.Message + ",请检查是否未关闭开票软件，或安装目录空间不足!" + ex.ToString());
                        NotifacionHelper.SellaViaMessageBox(this, msg);
                    }
                };

            DoActionWithOpaqueLayer(BackgroundPanle, action, "正在处理,请耐心等待......", rightToolPanle, new List<Control>());
        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on headers report an index of -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            else
            {
                // Clicking any cell of a row selects that row's folder as the restore source.
                BuckUpFileMode buk = (BuckUpFileMode)dataGridView.Rows[e.RowIndex].DataBoundItem;

                filePathLab.Text = buk.FolderPath;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places controls onto panels inherited from BaseForm. The grid fills the grouper above
        /// panel1, which holds the backup button. processPanle is docked at the bottom of
        /// BackgroundPanle.
        /// </summary>
        private void InitializeComponent()
        {
            this.RestoreBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView = new SellaVia.GDISkin.Controls.DataGrid.DataGridViewEx();
            this.grouper = new SellaVia.GDISkin.Controls.PanelControl.Grouper();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buckUpBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.filePathLab = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.selectPathBtn = new System.Windows.Forms.Button();
            this.titleLab = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.processPanle = new System.Windows.Forms.Panel();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.grouper.SuspendLayout();
            this.panel1.SuspendLayout();
            this.processPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.selectPathBtn);
            this.PuginPanle.Controls.Add(this.label2);
            this.PuginPanle.Controls.Add(this.RestoreBtn);
            this.PuginPanle.Controls.Add(this.label1);
            this.PuginPanle.Controls.Add(this.button2);
            this.PuginPanle.Controls.Add(this.filePathLab);
            this.PuginPanle.Controls.Add(this.grouper);
            this.PuginPanle.Location = new System.Drawing.Point(0, 34);
            this.PuginPanle.Padding = new System.Windows.Forms.Padding(10);
            this.PuginPanle.Size = new System.Drawing.Size(740, 442);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(631, 0);
            this.toolPanle.Size = new System.Drawing.Size(0, 34);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(740, 34);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(625, 0);
            this.rightToolPanle.Size = new System.Drawing.Size(115, 34);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.titleLab);
            this.leftToolPanle.Size = new System.Drawing.Size(631, 34);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Controls.Add(this.processPanle);
            this.BackgroundPanle.Size = new System.Drawing.Size(742, 506);
            this.BackgroundPanle.Controls.SetChildIndex(this.processPanle, 0);
            this.BackgroundPanle.Controls.SetChildIndex(this.topFormPanle, 0);
            this.BackgroundPanle.Controls.SetChildIndex(this.PuginPanle, 0);
            // 
            // RestoreBtn
            // 
            this.RestoreBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.RestoreBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.RestoreBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RestoreBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.RestoreBtn.ForeColor = System.Drawing.Color.White;
            this.RestoreBtn.Location = new System.Drawing.Point(512, 400);
            this.RestoreBtn.Name = "RestoreBtn";
            this.RestoreBtn.Size = new System.Drawing.Size(95, 25);
            this.RestoreBtn.TabIndex = 19;
            this.RestoreBtn.Text = "还原备份";
            this.RestoreBtn.UseVisualStyleBackColor = false;
            this.RestoreBtn.Click += new System.EventHandler(this.RestoreBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 331);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "还原文件夹目录：";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(10, 27);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(700, 212);
            this.dataGridView.TabIndex = 5;
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            // 
            // grouper
            // 
            this.grouper.BackgroundColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper.BackgroundGradientMode = SellaVia.GDISkin.Controls.PanelControl.Grouper.GroupBoxGradientMode.None;
            this.grouper.BorderColor = System.Drawing.Color.Silver;
            this.grouper.BorderThickness = 1F;
            this.grouper.Controls.Add(this.dataGridView);
            this.grouper.Controls.Add(this.panel1);
            this.grouper.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper.Dock = System.Windows.Forms.DockStyle.Top;
            this.grouper.GroupImage = null;
            this.grouper.GroupTitle = "系统自动备份文件(保持5个最新版本)";
            this.grouper.Location = new System.Drawing.Point(10, 10);
            this.grouper.Name = "grouper";
            this.grouper.Padding = new System.Windows.Forms.Padding(10, 27, 10, 10);
            this.grouper.PaintGroupBox = false;
            this.grouper.RoundCorners = 10;
            this.grouper.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper.ShadowControl = false;
            this.grouper.ShadowThickness = 3;
            this.grouper.Size = new System.Drawing.Size(720, 308);
            this.grouper.TabIndex = 17;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buckUpBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(10, 239);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 59);
            this.panel1.TabIndex = 6;
            // 
            // buckUpBtn
            // 
            this.buckUpBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buckUpBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.buckUpBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buckUpBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.buckUpBtn.ForeColor = System.Drawing.Color.White;
            this.buckUpBtn.Location = new System.Drawing.Point(591, 17);
            this.buckUpBtn.Name = "buckUpBtn";
            this.buckUpBtn.Size = new System.Drawing.Size(101, 25);
            this.buckUpBtn.TabIndex = 20;
            this.buckUpBtn.Text = "手动备份数据";
            this.buckUpBtn.UseVisualStyleBackColor = false;
            this.buckUpBtn.Click += new System.EventHandler(this.buckUpBtn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.label2.Location = new System.Drawing.Point(13, 420);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(341, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "提示：备份与还原针对所有开票企业的数据库与开票软件的参数";
            // 
            // filePathLab
            // 
            this.filePathLab.AutoSize = true;
            this.filePathLab.Location = new System.Drawing.Point(110, 331);
            this.filePathLab.Name = "filePathLab";
            this.filePathLab.Size = new System.Drawing.Size(0, 12);
            this.filePathLab.TabIndex = 20;
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button2.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("宋体", 9F);
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(613, 400);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(99, 25);
            this.button2.TabIndex = 21;
            this.button2.Text = "关闭";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // selectPathBtn
            // 
            this.selectPathBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.selectPathBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.selectPathBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectPathBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.selectPathBtn.ForeColor = System.Drawing.Color.White;
            this.selectPathBtn.Location = new System.Drawing.Point(611, 357);
            this.selectPathBtn.Name = "selectPathBtn";
            this.selectPathBtn.Size = new System.Drawing.Size(101, 25);
            this.selectPathBtn.TabIndex = 22;
            this.selectPathBtn.Text = "选择还原文件夹";
            this.selectPathBtn.UseVisualStyleBackColor = false;
            this.selectPathBtn.Click += new System.EventHandler(this.selectPathBtn_Click);
            // 
            // titleLab
            // 
            this.titleLab.AutoSize = true;
            this.titleLab.BackColor = System.Drawing.Color.Transparent;
            this.titleLab.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.titleLab.ForeColor = System.Drawing.Color.White;
            this.titleLab.Location = new System.Drawing.Point(17, 9);
            this.titleLab.Name = "titleLab";
            this.titleLab.Size = new System.Drawing.Size(152, 16);
            this.titleLab.TabIndex = 2;
            this.titleLab.Text = "开票软件备份与还原";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.label3.Location = new System.Drawing.Point(18, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 12);
            this.label3.TabIndex = 23;
            // 
            // processPanle
            // 
            this.processPanle.BackColor = System.Drawing.Color.White;
            this.processPanle.Controls.Add(this.label3);
            this.processPanle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.processPanle.Location = new System.Drawing.Point(0, 476);
            this.processPanle.Name = "processPanle";
            this.processPanle.Size = new System.Drawing.Size(740, 28);
            this.processPanle.TabIndex = 24;
            // 
            // BackupRestoreForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 506);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupRestoreForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "开票软件备份与还原";
            this.PuginPanle.ResumeLayout(false);
            this.PuginPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.grouper.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.processPanle.ResumeLayout(false);
            this.processPanle.PerformLayout();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Button RestoreBtn;
        private System.Windows.Forms.Label label1;
        private SellaVia.GDISkin.Controls.PanelControl.Grouper grouper;
        private SellaVia.GDISkin.Controls.DataGrid.DataGridViewEx dataGridView;
        private System.Windows.Forms.Label filePathLab;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Button buckUpBtn;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button selectPathBtn;
        private System.Windows.Forms.Label titleLab;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel processPanle;

        #endregion
    }
}
