/*
 * Printer maintenance window that edits the invoicing software's printer settings for three
 * invoice types and hosts a driver-download control on a second tab. The constructor loads shared
 * parameter objects, creates one KpPrinteControl per invoice type and hands each control the same
 * objects. Each control then loads its values. Saving runs every control's SaveConfig, persists
 * the shared parameters, applies them through UserConfigBusiness and backs up system.ini.
 * Restoring loads the last backup into the controls. Every close saves the controls again, and the
 * driver control is registered with the plugin host's event broker for the form's lifetime.
 */
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.GDISkin.Enum;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.GDISkin.Helper;
using SellaVia.Cszs.Mode.UserConfig;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonApp.CommonControl;
using SellaVia.CommonApp.CommonApp;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Launcher.UserConfig.ChildControl;
using SellaVia.Cszs.Business.UserConfig;
using System.IO;

namespace SellaVia.Cszs.Launcher.UserConfig
{
    public class PrintesListForm : UserLoginCloseForm,IPublisherSaveUserSeting,IRegisterEvent
    {
        UserLoginMode _userLogin;
        private Label titleLab;
        private Panel actionPanel;
        private LinkLabel setDefLab;
        private Button sureBtn;
        private Timer closeFormTimer;
        private SellaVia.GDISkin.Controls.TabPageControl.TabControlEx tabControlEx;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Panel panel1;
        private Button button2;
        UserSetGroupMode userSetGroup = new UserSetGroupMode();
        /// <summary>
        /// 开票打印机驱动下载
        /// </summary>
         DownPrinterDriverControl downPrinterDriver = new DownPrinterDriverControl();

         /// <summary>
         /// Loaded once and passed to all three printer controls.
         /// </summary>
         List<CommonPrinterParameterMode> _commonPrinterParameters = null;
        /// <summary>
        /// Path of system.ini inside the invoicing software's directory; existence is checked
        /// before a restore.
        /// </summary>
        string kpSysteminiFilePath = "";

        /// <summary>
        /// One instance is shared by all three printer controls and written to disk in SaveConfig.
        /// </summary>
        KpAddParamMode _userAddParamMode = null;

        private System.ComponentModel.IContainer components = null;

        public PrintesListForm()
        {
            InitializeComponent();
            _userAddParamMode = KpAddParamMode.LoadFile();
            kpSysteminiFilePath = CszsParamConfig.KpAppDir + @"\system.ini";
            _userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            SetLocationCenter();
            CheckPrintHelper.GetCheckWaitTaskForm();



            _commonPrinterParameters = UserConfigBusiness.LoadCommonPrinterParameter();


            userSetGroup.GroupName = "开票打印机";


            userSetGroup.SetGroups.Add(new KpPrinteControl(_userAddParamMode, kpSysteminiFilePath, "004", "004_ZYFP0001", "专用发票打印", _commonPrinterParameters));
            userSetGroup.SetGroups.Add(new KpPrinteControl(_userAddParamMode, kpSysteminiFilePath, "007", "007_PTFP0001", "普通发票打印", _commonPrinterParameters));
            userSetGroup.SetGroups.Add(new KpPrinteControl(_userAddParamMode, kpSysteminiFilePath, "005", "005_JDCFP002", "机动车发票打印", _commonPrinterParameters));

            
            // Paired with UnRegisterPluginEventBroker in button2_Click_1 and closeFormTimer_Tick.
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(downPrinterDriver);


            
            downPrinterDriver.Dock = DockStyle.Fill;
            tabPage2.Controls.Add(downPrinterDriver);

            Control fCntrol= (Control)userSetGroup.SetGroups[0];

            // The Save button follows only the first control's Enabled state; the other two
            // controls are not consulted.
            sureBtn.Enabled = fCntrol.Enabled;
            // Removing actionPanel and adding it back after the printer controls puts it last in
            // tabPage1.Controls, which sets its docking and z-order relative to them.
            tabPage1.Controls.Remove(actionPanel);
            foreach (Control item in userSetGroup.SetGroups)
            {
                this.tabPage1.Controls.Add(item);
            }
              tabPage1.Controls.Add(actionPanel);
            // LoadConfig runs only after every control has been added to the page.
            foreach (ISetGroup item in userSetGroup.SetGroups)
            {
                item.LoadConfig();
            }

        }



        /// <summary>
        /// SaveConfig steps run in sequence, so a failure partway leaves earlier steps already
        /// applied; the error is logged and shown, and nothing is rolled back.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                SaveConfig();
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Warn("保存失败：" + ex.ToString());
                NotifacionHelper.SellaViaMessageWarningBox(this, "保存失败：" + ex.Message);
            }
        }

        /// <summary>
        /// Each group's SaveConfig runs before _userAddParamMode.SaveFile, so anything the groups
        /// write into the shared parameter object is included in that save. The system.ini backup
        /// and the toast come last.
        /// </summary>
        public void SaveConfig()
        {
            foreach (ISetGroup item in userSetGroup.SetGroups)
            {
                item.SaveConfig();
            }
            _userAddParamMode.SaveFile();
            UserConfigBusiness.SetZyfpPrint(_userAddParamMode);
           
            StartFormPluginHost.GetSingleton().SkpLogin.BuckUpKpSystemIniFile(kpSysteminiFilePath);
          Control tControl= this;
            NotifacionHelper.ShowCszsToast(ref tControl, "已经完成备份，保存成功，你可以重启动开票软件", NotifacionMessage.NorlColor, DirectionEnum.Top, 1400);

        }

        /// <summary>
        /// A restore needs both system.ini and the backup file. If either is missing, a warning
        /// toast is shown and the controls are left untouched.
        /// </summary>
        private void setDefLab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control aa= this.actionPanel;


           if (!File.Exists(kpSysteminiFilePath))
           {
               NotifacionHelper.ShowCszsToast(ref aa, "您尚未在财税助手中配开票软件！", NotifacionMessage.WarColor, DirectionEnum.Top, 2000);
               return;
           }

           if (!File.Exists(CszsParamConfig.KpSysteminiBuckFilePath))
           {
               NotifacionHelper.ShowCszsToast(ref aa, "您尚未在“财税助手-系统设置”中配置过，暂不能还原备份！", NotifacionMessage.WarColor, DirectionEnum.Top, 2000);
               return;
           }
            // Restored values only reach the controls here; they are written out by SaveConfig,
            // which FormClosing also runs for the groups.
            foreach (ISetGroup item in userSetGroup.SetGroups)
            {
                item.LoadKpSetRollBuck();
            }

            NotifacionHelper.ShowCszsToast(ref aa, "已经为你加载了上次备份的软件开票软件打印机参数设置备份\r\n请仔细核对后点“保存”，更新开票软件参数！", NotifacionMessage.NorlColor, DirectionEnum.Top, 1000);



        }

        /// <summary>
        /// Close runs FormClosing, which saves each group, before the event is raised and the
        /// driver control is unregistered.
        /// </summary>
        private void closeFormTimer_Tick(object sender, EventArgs e)
        {
            this.Close();

            // The event is raised only when a handler is attached.
            if (RequestSaveUserSetingEvent != null)
            {
                RequestSaveUserSetingEvent(this,new EventBrokerArgs<bool>(new MessageData<bool>(true)));
            }

            StartFormPluginHost.GetSingleton().UnRegisterPluginEventBroker(downPrinterDriver);
        }

        public event EventHandler<EventBrokerArgs<bool>> RequestSaveUserSetingEvent;

        private void button2_Click_1(object sender, EventArgs e)
        {
            this.Close();
            StartFormPluginHost.GetSingleton().UnRegisterPluginEventBroker(downPrinterDriver);
        }

        /// <summary>
        /// Runs on every close, including those from button2_Click_1 and the timer. A failure is
        /// reported but does not cancel closing, because e.Cancel is never set.
        /// </summary>
        private void PrintesListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                foreach (ISetGroup item in userSetGroup.SetGroups)
                {
                    item.SaveConfig();
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Warn("保存失败：" + ex.ToString());
                NotifacionHelper.SellaViaMessageWarningBox(this, "保存失败：" + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.titleLab = new System.Windows.Forms.Label();
            this.tabControlEx = new SellaVia.GDISkin.Controls.TabPageControl.TabControlEx();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.actionPanel = new System.Windows.Forms.Panel();
            this.sureBtn = new System.Windows.Forms.Button();
            this.setDefLab = new System.Windows.Forms.LinkLabel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.closeFormTimer = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.tabControlEx.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.actionPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.tabControlEx);
            this.PuginPanle.Controls.Add(this.panel1);
            this.PuginPanle.Size = new System.Drawing.Size(710, 544);
            // 
            // toolPanle
            // 
            this.toolPanle.Size = new System.Drawing.Size(433, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(710, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(595, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.titleLab);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(710, 590);
            // 
            // titleLab
            // 
            this.titleLab.AutoSize = true;
            this.titleLab.Font = new System.Drawing.Font("宋体", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.titleLab.ForeColor = System.Drawing.Color.White;
            this.titleLab.Location = new System.Drawing.Point(12, 12);
            this.titleLab.Name = "titleLab";
            this.titleLab.Size = new System.Drawing.Size(125, 22);
            this.titleLab.TabIndex = 3;
            this.titleLab.Text = "打印机维护";
            // 
            // tabControlEx
            // 
            this.tabControlEx.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControlEx.Controls.Add(this.tabPage1);
            this.tabControlEx.Controls.Add(this.tabPage2);
            this.tabControlEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlEx.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(81)))));
            this.tabControlEx.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.tabControlEx.ItemSize = new System.Drawing.Size(40, 100);
            this.tabControlEx.Location = new System.Drawing.Point(0, 0);
            this.tabControlEx.Multiline = true;
            this.tabControlEx.Name = "tabControlEx";
            this.tabControlEx.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.tabControlEx.SelectedIndex = 0;
            this.tabControlEx.SelectFontColor = System.Drawing.Color.White;
            this.tabControlEx.Size = new System.Drawing.Size(710, 486);
            this.tabControlEx.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlEx.StaticColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabControlEx.tabBackground = null;
            this.tabControlEx.TabFont = new System.Drawing.Font("宋体", 10F);
            this.tabControlEx.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.actionPanel);
            this.tabPage1.Location = new System.Drawing.Point(104, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(602, 478);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "打印机参数维护";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // actionPanel
            // 
            this.actionPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.actionPanel.Controls.Add(this.sureBtn);
            this.actionPanel.Controls.Add(this.setDefLab);
            this.actionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionPanel.Location = new System.Drawing.Point(3, 3);
            this.actionPanel.Name = "actionPanel";
            this.actionPanel.Size = new System.Drawing.Size(596, 58);
            this.actionPanel.TabIndex = 6;
            // 
            // sureBtn
            // 
            this.sureBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.sureBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sureBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.sureBtn.ForeColor = System.Drawing.Color.White;
            this.sureBtn.Location = new System.Drawing.Point(488, 12);
            this.sureBtn.Name = "sureBtn";
            this.sureBtn.Size = new System.Drawing.Size(74, 25);
            this.sureBtn.TabIndex = 16;
            this.sureBtn.Text = "保存";
            this.sureBtn.UseVisualStyleBackColor = false;
            this.sureBtn.Click += new System.EventHandler(this.button1_Click);
            // 
            // setDefLab
            // 
            this.setDefLab.AutoSize = true;
            this.setDefLab.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.setDefLab.Location = new System.Drawing.Point(14, 25);
            this.setDefLab.Name = "setDefLab";
            this.setDefLab.Size = new System.Drawing.Size(77, 12);
            this.setDefLab.TabIndex = 3;
            this.setDefLab.TabStop = true;
            this.setDefLab.Text = "恢复上次备份";
            this.setDefLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.setDefLab_LinkClicked);
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Location = new System.Drawing.Point(104, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(602, 478);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "打印机驱动下载";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // closeFormTimer
            // 
            this.closeFormTimer.Interval = 1400;
            this.closeFormTimer.Tick += new System.EventHandler(this.closeFormTimer_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 486);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(710, 58);
            this.panel1.TabIndex = 7;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("宋体", 9F);
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(606, 21);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(74, 25);
            this.button2.TabIndex = 16;
            this.button2.Text = "关闭";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // PrintesListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 590);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintesListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "打印定位";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintesListForm_FormClosing);
            this.PuginPanle.ResumeLayout(false);
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.tabControlEx.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.actionPanel.ResumeLayout(false);
            this.actionPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
