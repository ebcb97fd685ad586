/*
 * Builds publish output for a set of applications. The constructor loads the FTP targets into
 * PubtypeCmb, whose selection fills the read-only connection fields, and LoadConfig loads the app
 * configuration keeping only apps flagged for update. When the form is shown, LoadApp turns the
 * matching app folders into one tab and one AppPublishHelper each, collected in PublishApps.
 * CopyCreatBtn writes the serialized publish settings into each app's SystemFolder and rebuilds
 * each app's output folder on a worker thread. compublishBtn, which the designer starts disabled,
 * is enabled only after that, and saves each app's edited version data with one shared timestamp.
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.CreateHelper;
using SellaVia.Common.Util.Mode;
using SellaVia.CommonApp.SellaViaToolControl;
using SellaVia.GDISkin.Controls.NotificationControl;
using SellaVia.GDISkin.Controls.OpaqueLayer;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.GDISkin.Helper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FileHelper = SellaVia.Common.Util.Helpers.FileHelper;
using ComBoxHelper = SellaVia.Common.Util.Helpers.ComBoxHelper;

namespace SellaVia.CommonApp.ParkageApp
{
    public partial class MainForm : BaseForm
    {
        public MainForm()
        {
            InitializeComponent();

            SetLocationCenter();
            _publishftp = PublishFtpMode.LoadFile(UpdateParamConfig.PublishFtpCofigListPath);


            // Setting SelectedIndex to 0 raises PubtypeCmb_SelectedIndexChanged, so the host,
            // port, user, password and site fields show the first FTP target before the form
            // appears; the loaded FTP list must therefore hold at least one entry.
            PubtypeCmb.DataSource = _publishftp;
            PubtypeCmb.DisplayMember = "DisName";
            PubtypeCmb.ValueMember = "HostName";
            PubtypeCmb.SelectedIndex = 0;

        

            LoadConfig();

            if (string.IsNullOrEmpty(UpdateParamConfig.AppCode))
            {
                label8.Text = "未开通获取升级地址！";
            }
            else
            {
                label8.Text = "已经开通在线获取升级地址！";
            }
        }

        /// <summary>
        /// Shared by LoadApp, CopyCreatBtn and loadBtn; LoadApp replaces its UpdateAppConfigs with
        /// the chosen subset, and that subset is what CreateConfig later receives.
        /// </summary>
        private PublishAppConfig publishAppConfig = null;
        private List<PublishFtpMode> _publishftp = new List<PublishFtpMode>();


        public void LoadConfig()
        {
            // Appends to the existing title text, so every call, including each reload from
            // loadBtn, adds the version and system name again.
            label3.Text += Assembly.GetExecutingAssembly().GetName().Version + "_" +
                           UpdateParamConfig.SystemNameChs;

            publishAppConfig = PublishAppConfig.LoadAllAppConfig(true);

            // Keeps only entries with IsNeedDoUpdate set; for example, 5 configured apps with 3
            // flagged leave 3 entries.
            publishAppConfig.UpdateAppConfigs =
              publishAppConfig.UpdateAppConfigs.FindAll(p => p.IsNeedDoUpdate);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
          

            // Scans the folders beside the tool's own folder: running from X\Tool, the folders X\A
            // and X\B are checked. A folder is kept only if its name equals some FolderName, in
            // the order GetDirectories returns them.
            List<UpdateAppConfigMode> selectApps=new List<UpdateAppConfigMode>();
            foreach (var appFolder in Directory.GetDirectories(Directory.GetParent(Application.StartupPath).FullName))
            {
                var dirinfo = new DirectoryInfo(appFolder);
                UpdateAppConfigMode updateAppConfigMode =
                   publishAppConfig.UpdateAppConfigs.Find(p => p.FolderName == dirinfo.Name);
                if (updateAppConfigMode != null)
                    selectApps.Add(updateAppConfigMode);
            }

            LoadApp(selectApps);
        }

        /// <summary>
        /// The queued work item immediately marshals back to the UI thread with BeginInvoke, so all
        /// tabs and controls are created on the UI thread while the overlay covers PuginPanle;
        /// PublishApps is replaced before the work is queued.
        /// </summary>
        public void LoadApp(List<UpdateAppConfigMode> selectApps)
        {
            secondUpdatControl.TabPages.Clear();


            publishAppConfig.UpdateAppConfigs = selectApps;
            var m_OpaqueLayer = OpaqueCommand.ShowOpaqueLayer(PuginPanle, true);
            PublishApps = new List<AppPublishHelper>();
            ThreadPool.QueueUserWorkItem(a =>
            {
                this.BeginInvoke(
                    new MethodInvoker(new Action(() =>
                    {
                        for (int index = 0; index < publishAppConfig.UpdateAppConfigs.Count; index++)
                        {
                            UpdateInfoControl updateInfoControl = new UpdateInfoControl();
                            var ah = new AppPublishHelper(publishAppConfig.UpdateAppConfigs[index], updateInfoControl);
                            // Stamps this tool's assembly version into each app's version data
                            // before it is shown in the tab.
                            ah.PublishFileVses.PublishToolVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                            // Tag links the tab's control back to its helper, while the helper
                            // keeps the control as UpdateInfoCtl for later SetToControl and
                            // GetFromControl calls.
                            updateInfoControl.Tag = ah;
                            updateInfoControl.SetToControl(ah.PublishFileVses);
                            var tabPage = new TabPage();
                            updateInfoControl.Dock = DockStyle.Fill;
                            tabPage.Controls.Add(updateInfoControl);
                            tabPage.Text = ah.SoftName;
                            secondUpdatControl.TabPages.Add(tabPage);

                            PublishApps.Add(ah);
                        }

                        OpaqueCommand.RemoveOpaqueLayer(m_OpaqueLayer);
                    })));
            });
        }

        private void CopyCreatBtn_Click(object sender, EventArgs e)
        {
            FolderOpHelper folderHelper = new FolderOpHelper();

           // Settings are reloaded from PublishAppFilePath on every click and then overwritten
           // with the current form fields; VersionName comes from the FTP entry at the selected
           // combo index.
           PublishAppConfig publishConfig = PublishAppConfig.LoadFile(UpdateParamConfig.PublishAppFilePath, false);
            publishConfig.FtpSiteFolder = siteComb.Text;
            publishConfig.IP = ipTextBox.Text;
            publishConfig.Port = Convert.ToInt32(portNumbDown.Value);
            publishConfig.Password = pwtb.Text;
            publishConfig.UserName = userNameTb.Text;
            publishConfig.FtpBaseFolder = ftpfolder.Text;
            publishConfig.UsePassive = UsePassiveCb.Checked;
            publishConfig.VersionName = _publishftp[PubtypeCmb.SelectedIndex].VersionName;
            // Both the installer root and the patch root lose the current site's folder, whichever
            // mode is chosen, so a run leaves output for only one mode.
            folderHelper.DeleteDir(
                Directory.GetParent(Application.StartupPath).FullName + "\\升级布署目录-安装包\\" + siteComb.Text);
            folderHelper.DeleteDir(
                Directory.GetParent(Application.StartupPath).FullName + "\\升级布署目录-升级补丁\\" + siteComb.Text);

            // bdCkbtn picks the patch root, otherwise the installer root is used; with parent X,
            // site S and app folder A, PublishTempFolder becomes X\<root>\S\A.
            foreach (var ph in PublishApps)
            {
                if (!bdCkbtn.Checked)
                {
                    ph.PublishBaseFolder = Directory.GetParent(Application.StartupPath).FullName + "\\升级布署目录-安装包\\";
                    ph.PublishTempFolder =
                        Directory.GetParent(Application.StartupPath).FullName + "\\升级布署目录-安装包\\" + siteComb.Text +
                        "\\" + ph.AppFolder;
                }
                else
                {
                    ph.PublishBaseFolder = Directory.GetParent(Application.StartupPath).FullName + "\\升级布署目录-升级补丁\\";
                    ph.PublishTempFolder =
                        Directory.GetParent(Application.StartupPath).FullName + "\\升级布署目录-升级补丁\\" + siteComb.Text +
                        "\\" + ph.AppFolder;
                }
            }

            //拷贝
            string str = JsonConvert.SerializeObject(publishConfig);
            // The JSON is serialized once and written only for apps with
            // IsCreatePublishAppCfgFile; SystemFolder is copied first so the target directory
            // normally exists before the write.
            foreach (var ph in PublishApps)
            {
                if (ph.UpdateAppConfig.IsCreatePublishAppCfgFile)
                {
                    string systemfolderpath =
                       Directory.GetParent(Application.StartupPath).FullName + "\\" +
                       ph.AppFolder +
                       "\\SystemFolder\\";
                    folderHelper.CopyFolder(UpdateParamConfig.SystemFolder,
                        systemfolderpath);
                    string publishapppathfile = systemfolderpath + "PublishApp.pubApp";
                    if (File.Exists(publishapppathfile))
                    {
                        File.Delete(publishapppathfile);
                    }
                    if (Directory.Exists(Path.GetDirectoryName(publishapppathfile)))
                        FileHelper.WriteAllText(publishapppathfile, str, Encoding.UTF8, true);
                }
            }

            // Disabling panel2 blocks repeated clicks while the worker runs; the UI callback
            // re-enables it.
            panel2.Enabled = false;

            var m_OpaqueLayer = OpaqueCommand.ShowOpaqueLayer(PuginPanle, true);
            ThreadPool.QueueUserWorkItem(a =>
            {
                //删除文件

                foreach (var tph in PublishApps)
                {
                    // Each app's output folder is emptied before CreateConfig rebuilds it, so
                    // stale files from an earlier run are not kept.
                    if (Directory.Exists(tph.PublishTempFolder))
                    {
                        folderHelper.DeleteDir(tph.PublishTempFolder);

                    }
                }
                foreach (var ph in PublishApps)
                {
                    // Each helper takes the installer-or-patch choice from setupRdbtn and receives
                    // the shared, filtered publishAppConfig.
                    ph.IsPublishSetup = setupRdbtn.Checked;
                    ph.CreateConfig(publishAppConfig);
                }


                this.BeginInvoke(
                    new MethodInvoker(new Action(() =>
                    {
                        // Refreshes each tab from the version data CreateConfig updated, then
                        // enables compublishBtn, which stays disabled until this point.
                        foreach (var ph in PublishApps)
                        {
                            ph.UpdateInfoCtl.SetToControl(ph.PublishFileVses);
                        }
                        panel2.Enabled = true;
                        compublishBtn.Enabled = true;
                        OpaqueCommand.RemoveOpaqueLayer(m_OpaqueLayer);
                        Notification.ShowCszsNotification("提示信息", "完成应用程序拷贝生成！");
                    })));
            });
        }

        private void loadBtn_Click(object sender, EventArgs e)
        {
            // The previous config is kept because LoadConfig replaces it; if the selection dialog
            // is cancelled, the old app set is restored.
            var previousConfig = publishAppConfig;
            LoadConfig();
            using (SelectPublishAppForm selectPublishAppForm = new SelectPublishAppForm(publishAppConfig))
            {
                if (selectPublishAppForm.ShowDialog() != DialogResult.OK)
                {
                    publishAppConfig = previousConfig;
                    return;
                }
                panel2.Enabled = true;
                // A newly chosen app set must be generated again before it can be compressed, so
                // compublishBtn is turned off.
                compublishBtn.Enabled = false;
                secondUpdatControl.TabPages.Clear();
                LoadApp(selectPublishAppForm.SelectApps);
            }
        }

        private List<AppPublishHelper> PublishApps = null;


        private void compublishBtn_Click(object sender, EventArgs e)
        {
            foreach (
                AppPublishHelper ph in PublishApps)
            {
                bool val = true;
                try
                {
                    // The Version constructor throws on null, empty or malformed text: "1.2.3"
                    // passes, "abc" or "" fails and sets val to false.
                    Version v = new Version(ph.PublishFileVses.AppVesion);
                }
                catch (Exception)
                {
                    val = false;
                }
                if (!val)
                {
                    // Answering Yes stops the whole publish; answering No moves on to check the
                    // next app.
                    if (NotifacionHelper.SellaViaMessageBox(this,
                        "无版本信息，请填写版本,点否继续生成（注意发布时不要发布该应用，将发布目录中的该应用移除！！）！", null,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        return;
                    }
                }
            }
            panel2.Enabled = false;
            // One timestamp is taken for all apps, so every file saved in this run carries the
            // same time.
            DateTime serverTime = DateTime.Now;

            var m_OpaqueLayer = OpaqueCommand.ShowOpaqueLayer(PuginPanle, true);
            ThreadPool.QueueUserWorkItem(a =>
            {
                foreach (var ph in PublishApps)
                {
                    // Edits made in each tab are read back into PublishFileVses before SaveFile
                    // writes them.
                    ph.UpdateInfoCtl.GetFromControl(ph.PublishFileVses);
                    ph.SaveFile(serverTime);
                }
                this.BeginInvoke(
                    new MethodInvoker(new Action(() =>
                    {
                        panel2.Enabled = true;
                        compublishBtn.Enabled = true;
                        CopyCreatBtn.Enabled = true;
                        OpaqueCommand.RemoveOpaqueLayer(m_OpaqueLayer);
                        Notification.ShowCszsNotification("提示信息", "完成应用程序压缩成7z升级补丁发布！");
                        NotifacionHelper.SellaViaMessageBox("完成应用程序压缩成7z升级补丁发布！");
                    })));
            });
        }

        /// <summary>
        /// Every field is taken from the same FTP entry. The site combo is rebuilt with a single
        /// item whose value is "000" and then selected by that value, so siteComb.Text becomes the
        /// SiteDirName used in the output paths.
        /// </summary>
        private void PubtypeCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            userNameTb.Text = _publishftp[PubtypeCmb.SelectedIndex].UserName;
            pwtb.Text = _publishftp[PubtypeCmb.SelectedIndex].key;
            portNumbDown.Value = Convert.ToInt32(_publishftp[PubtypeCmb.SelectedIndex].Port);
            ipTextBox.Text = _publishftp[PubtypeCmb.SelectedIndex].HostName;
            ftpfolder.Text = _publishftp[PubtypeCmb.SelectedIndex].FtpBaseDir;


            UsePassiveCb.Checked = _publishftp[PubtypeCmb.SelectedIndex].UsePassive;
            List<ComBoxMode> list = new List<ComBoxMode>();
            list.Add(new ComBoxMode(_publishftp[PubtypeCmb.SelectedIndex].SiteDirName, "000"));
            siteComb.DataSource = list;
            siteComb.DisplayMember = "Name";
            siteComb.ValueMember = "Value";
            ComBoxHelper.SetComboxIndex(siteComb, "000");
        }
    }
}
