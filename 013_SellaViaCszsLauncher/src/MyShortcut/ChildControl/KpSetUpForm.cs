/*
 * Shows a dialog that reinstalls the invoicing software under CszsParamConfig.KpAppDir and
 * registers its controls. The constructor shows the target directory and subscribes to the
 * extractor's per-file events, which write into a status label. The confirm handler refuses to
 * start while any file in the directory is in use. Otherwise it runs one action under
 * DoActionWithOpaqueLayer: stop the app, optionally reinstall, check the required registration
 * files, optionally launch the driver installer, fix the registry, then close. Failures inside
 * that action are logged and shown, and the dialog stays open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NLog;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.CreateHelper;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.Util.Event;
using SellaVia.GDISkin.Forms.CommForm;
using System.Collections.Generic;

namespace SellaVia.Cszs.Launcher.MyShortcut.ChildControl
{
    /// <summary>
    /// 增值税发票开票软件初始化设置窗口
    /// </summary>
    public class KpSetUpForm : BaseDialogForm
    {
        public Button sureBtn;
        public Button cancleBtn;
        private CheckBox regFileCk;
        private Label pathLab;
        private CheckBox SetUpNesicCk;
        private Label tipLab;
        private Label extraLab;
        /// <summary>
        /// The same instance is passed to SetUpKp, so the progress events it raises during the
        /// reinstall reach this form's handler.
        /// </summary>
        CompressorExtractHelper compressorExtract = new CompressorExtractHelper();
        private Panel processPanle;
        private GroupBox groupBox1;
        private RadioButton normalModeRb;
        private RadioButton speedModeRb;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 增值税发票开票软件初始化设置窗口
        /// </summary>
        public KpSetUpForm()
        {
            InitializeComponent();

            this.SetLocationCenter();


            pathLab.Text = "开票软件安装目录：" + CszsParamConfig.KpAppDir;



            // Subscribed once per form, so each extracted file produces exactly one label update.
            compressorExtract.FileOpEventHandler += FileFolderHelper_FileExtractProgressChanged;

        }

        /// <summary>
        /// 进度更新事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FileFolderHelper_FileExtractProgressChanged(object sender, OpFileEventArgs e)
        {
            // Sets extraLab to the last extracted path; each event overwrites the previous text.
            Action action = () =>
            {
                extraLab.Text = "解压完成：" + e.FilePath.ToString();
            };
            // Routed through InvokeAction so the label is changed on the form's thread, whichever
            // thread raised the event.
            this.InvokeAction(action);
        }




        private void cancleBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void sureBtn_Click(object sender, EventArgs e)
        {
            // True when either mode is chosen; with neither checked, the reinstall is skipped and
            // only the file check, optional driver launch and registry fix run.
            bool isNewSetUp = normalModeRb.Checked || speedModeRb.Checked;
            bool isSetUpNesic = SetUpNesicCk.Checked;

            // Checked before the overlay and before StopKpApp, so a locked file aborts with
            // nothing stopped or changed.
            if (FolderHelper.IsDirFileUse(CszsParamConfig.KpAppDir))
            {
                NotifacionHelper.SellaViaMessageBox(this, "目录中存在文件被打开的情况，请尝试关闭已经打开的程序或重启操作系统后再试！");
                return;
            }


            Action action = () =>
            {

                // Runs before any branch, so the app is stopped even when the user later declines
                // the prompt or no reinstall is chosen.
                KpAppBussiness.StopKpApp();

                try
                {

                    #region 解压开票软件包并注册控件
                    if (isNewSetUp)
                    {


                        //获取需要备份得的数据表路径


                        List<string> needBuckDbDirs = KpBuckUpBusiness.GetNeedBuckDbDir(CszsParamConfig.KpAppDir);

                        // The prompt appears only when backup candidates exist; for example, two
                        // folders produce "2个文件夹", and any answer other than Yes returns without
                        // installing.
                        if (needBuckDbDirs.Count > 0)
                        {
                            string needBackStr = "检测到财税助手内置开票软件目录中可能存在" + needBuckDbDirs.Count + "个文件夹需要备份\r\n";


                            if (NotifacionHelper.SellaViaMessageBox(this, needBackStr + "执行全新安装，将会清除开票开票数据库和相关参数设置，建议您先使用“开票软件备份”后再进行操作！\r\n\r\n你确定要全新安装初始化安装开票软件？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                            {
                                return;
                            }
                        }
                        Logger logger = LogManager.GetCurrentClassLogger();
                        logger.Info("开始开装开票软件...");

                        // The third argument is true for speed mode and false for normal mode.
                        KpAppBussiness.SetUpKp(isNewSetUp, compressorExtract, speedModeRb.Checked);

                        logger.Info("完成重新安装开票软件...");

                    }

                    #endregion

                    #region 检查控件注册文件是否存在

                    // All three files must exist; if any one is missing, the driver launch and
                    // registry fix are skipped.
                    if (!File.Exists(CszsParamConfig.KpAppDir + "/skpcx.ocx")
                        || !File.Exists(CszsParamConfig.KpAppDir + "/zlib.dll")
                        || (!File.Exists(CszsParamConfig.KpAppDir + "/NISEC_SKPCX.ocx"))
                        )
                    {
                        NotifacionHelper.SellaViaMessageBox(this, "无法执行操作," + CszsParamConfig.KpAppDir + "目录缺少注册文件！，建议您考虑重装或进行迁移操作，恢复缺失的文件！");

                        return;
                    }


                    string NICECPath = CszsParamConfig.KpAppDir + "/NISECInstaller.exe";


                    if (isSetUpNesic)
                    {
                        // A missing installer only warns, and execution still continues to the
                        // registry fix.
                        if (File.Exists(NICECPath))
                        {
                            ProcessHelper.StartExtApp(NICECPath);
                        }
                        else
                        {
                            NotifacionHelper.SellaViaMessageWarningBox(this, "启动NISECInstaller税控盘访问驱动失败，未找到该文件！建议您考虑重装或进行迁移操作，恢复缺失的文件");
                        }

                    }

                    //注册开票软件的控件及注册表


                    KpAppBussiness.FixKpReg(true);

                    #endregion

                    Logger logger1 = LogManager.GetCurrentClassLogger();
                    logger1.Info("初始化成功!");

                    NotifacionHelper.SellaViaMessageBox(this, "初始化安装成功！");

                    Action action1 = () =>
                    {

                        this.Close();
                    };
                    // Closing goes through InvokeAction because this code runs inside the action
                    // passed to the overlay helper.
                    this.InvokeAction(action1);
                }
                catch (Exception ex)
                {
                    // Only ex.Message reaches the user, while the full exception text goes to the
                    // log.
                    string msg = "执行操作失败,请检查是否未关闭开票软件，错误原因：" + ex.Message;
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Warn("执行安装操作失败" + ex.ToString());
                    NotifacionHelper.SellaViaMessageBox(this, msg);
                }

            };
            // pathLab, tipLab and processPanle are passed with rightToolPanle to the overlay
            // helper; processPanle holds extraLab's progress text.
            List<Control> relativeNotHideControls = new List<Control>();
            relativeNotHideControls.Add(this.pathLab);
            relativeNotHideControls.Add(this.tipLab);
            relativeNotHideControls.Add(this.processPanle);
            this.DoActionWithOpaqueLayer(this.BackgroundPanle, action, "正在处理,请耐心等待,大约需要几秒到3分钟左右......", rightToolPanle, relativeNotHideControls);


        }

        /// <summary>
        /// Disposes the designer container, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout on the base form's panels; processPanle is docked to the bottom of
        /// BackgroundPanle, and regFileCk starts checked and disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.sureBtn = new System.Windows.Forms.Button();
            this.cancleBtn = new System.Windows.Forms.Button();
            this.regFileCk = new System.Windows.Forms.CheckBox();
            this.pathLab = new System.Windows.Forms.Label();
            this.SetUpNesicCk = new System.Windows.Forms.CheckBox();
            this.tipLab = new System.Windows.Forms.Label();
            this.extraLab = new System.Windows.Forms.Label();
            this.processPanle = new System.Windows.Forms.Panel();
            this.normalModeRb = new System.Windows.Forms.RadioButton();
            this.speedModeRb = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.processPanle.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLab
            // 
            this.titleLab.Size = new System.Drawing.Size(148, 22);
            this.titleLab.Text = "开票软件重装";
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.groupBox1);
            this.PuginPanle.Controls.Add(this.tipLab);
            this.PuginPanle.Controls.Add(this.SetUpNesicCk);
            this.PuginPanle.Controls.Add(this.pathLab);
            this.PuginPanle.Controls.Add(this.regFileCk);
            this.PuginPanle.Controls.Add(this.sureBtn);
            this.PuginPanle.Controls.Add(this.cancleBtn);
            this.PuginPanle.Size = new System.Drawing.Size(660, 325);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(572, 0);
            this.toolPanle.Size = new System.Drawing.Size(20, 48);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(660, 48);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(592, 0);
            this.rightToolPanle.Size = new System.Drawing.Size(68, 48);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Size = new System.Drawing.Size(572, 48);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Controls.Add(this.processPanle);
            this.BackgroundPanle.Size = new System.Drawing.Size(660, 394);
            this.BackgroundPanle.Controls.SetChildIndex(this.processPanle, 0);
            this.BackgroundPanle.Controls.SetChildIndex(this.topFormPanle, 0);
            this.BackgroundPanle.Controls.SetChildIndex(this.PuginPanle, 0);
            // 
            // sureBtn
            // 
            this.sureBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.sureBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.sureBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sureBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.sureBtn.ForeColor = System.Drawing.Color.White;
            this.sureBtn.Location = new System.Drawing.Point(405, 201);
            this.sureBtn.Name = "sureBtn";
            this.sureBtn.Size = new System.Drawing.Size(74, 25);
            this.sureBtn.TabIndex = 14;
            this.sureBtn.Text = "确定";
            this.sureBtn.UseVisualStyleBackColor = false;
            this.sureBtn.Click += new System.EventHandler(this.sureBtn_Click);
            // 
            // cancleBtn
            // 
            this.cancleBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cancleBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.cancleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancleBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.cancleBtn.ForeColor = System.Drawing.Color.White;
            this.cancleBtn.Location = new System.Drawing.Point(532, 201);
            this.cancleBtn.Name = "cancleBtn";
            this.cancleBtn.Size = new System.Drawing.Size(74, 25);
            this.cancleBtn.TabIndex = 15;
            this.cancleBtn.Text = "取消";
            this.cancleBtn.UseVisualStyleBackColor = false;
            this.cancleBtn.Click += new System.EventHandler(this.cancleBtn_Click);
            // 
            // regFileCk
            // 
            this.regFileCk.AutoSize = true;
            this.regFileCk.Checked = true;
            this.regFileCk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.regFileCk.Enabled = false;
            this.regFileCk.Location = new System.Drawing.Point(24, 129);
            this.regFileCk.Name = "regFileCk";
            this.regFileCk.Size = new System.Drawing.Size(168, 16);
            this.regFileCk.TabIndex = 17;
            this.regFileCk.Text = "注册开票软件控件及注册表";
            this.regFileCk.UseVisualStyleBackColor = true;
            // 
            // pathLab
            // 
            this.pathLab.AutoSize = true;
            this.pathLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.pathLab.Location = new System.Drawing.Point(22, 160);
            this.pathLab.Name = "pathLab";
            this.pathLab.Size = new System.Drawing.Size(0, 12);
            this.pathLab.TabIndex = 18;
            // 
            // SetUpNesicCk
            // 
            this.SetUpNesicCk.AutoSize = true;
            this.SetUpNesicCk.Location = new System.Drawing.Point(24, 97);
            this.SetUpNesicCk.Name = "SetUpNesicCk";
            this.SetUpNesicCk.Size = new System.Drawing.Size(216, 16);
            this.SetUpNesicCk.TabIndex = 19;
            this.SetUpNesicCk.Text = "安装税控盘驱动NISECInstaller.exe";
            this.SetUpNesicCk.UseVisualStyleBackColor = true;
            // 
            // tipLab
            // 
            this.tipLab.AutoSize = true;
            this.tipLab.ForeColor = System.Drawing.Color.Red;
            this.tipLab.Location = new System.Drawing.Point(13, 241);
            this.tipLab.Name = "tipLab";
            this.tipLab.Size = new System.Drawing.Size(551, 24);
            this.tipLab.TabIndex = 20;
            this.tipLab.Text = "提示：执行重新安装将会清除所有用户数据，包含将会清除开票软件数据库和相关参数设置，强列建\r\n         议您备份后再进行全新初始化安装,如有必要，请到财税助手设置中心-完成相关参数的设置。";
            // 
            // extraLab
            // 
            this.extraLab.AutoSize = true;
            this.extraLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.extraLab.Location = new System.Drawing.Point(22, 3);
            this.extraLab.Name = "extraLab";
            this.extraLab.Size = new System.Drawing.Size(0, 12);
            this.extraLab.TabIndex = 21;
            // 
            // processPanle
            // 
            this.processPanle.BackColor = System.Drawing.Color.White;
            this.processPanle.Controls.Add(this.extraLab);
            this.processPanle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.processPanle.Location = new System.Drawing.Point(0, 373);
            this.processPanle.Name = "processPanle";
            this.processPanle.Size = new System.Drawing.Size(660, 21);
            this.processPanle.TabIndex = 22;
            // 
            // normalModeRb
            // 
            this.normalModeRb.AutoSize = true;
            this.normalModeRb.Location = new System.Drawing.Point(16, 20);
            this.normalModeRb.Name = "normalModeRb";
            this.normalModeRb.Size = new System.Drawing.Size(191, 16);
            this.normalModeRb.TabIndex = 21;
            this.normalModeRb.TabStop = true;
            this.normalModeRb.Text = "常规模式，耗时30秒~2分钟左右";
            this.normalModeRb.UseVisualStyleBackColor = true;
            // 
            // speedModeRb
            // 
            this.speedModeRb.AutoSize = true;
            this.speedModeRb.Location = new System.Drawing.Point(16, 42);
            this.speedModeRb.Name = "speedModeRb";
            this.speedModeRb.Size = new System.Drawing.Size(437, 16);
            this.speedModeRb.TabIndex = 22;
            this.speedModeRb.TabStop = true;
            this.speedModeRb.Text = "极速模式，耗时几秒左右(建议使用，如报错，请尝试关闭360等杀毒软件再试)";
            this.speedModeRb.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.normalModeRb);
            this.groupBox1.Controls.Add(this.speedModeRb);
            this.groupBox1.Location = new System.Drawing.Point(24, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(502, 78);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "重新安装“增值税发票税控开票软件(税控盘版)”";
            // 
            // KpSetUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 394);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "KpSetUpForm";
            this.Text = "开票软件重装";
            this.PuginPanle.ResumeLayout(false);
            this.PuginPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.processPanle.ResumeLayout(false);
            this.processPanle.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
