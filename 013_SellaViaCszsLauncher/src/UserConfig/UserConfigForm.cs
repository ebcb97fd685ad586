/*
 * Builds a settings window out of groups of setting panels, shows them in a scrollable content
 * area, and saves or restores them together. The constructor always adds the basic group and, when
 * isLogin is true, five more user groups. It then builds the navigation toolbox from
 * _userSetGroups and calls LoadConfig on every panel. The toolbox and the panel's scroll position
 * stay in step through the select handlers and contentPanle_Scroll. Saving checks every panel
 * before writing any of them, persists the config files, then disables the form and lets
 * closeFormTimer close it and raise RequestSaveUserSetingEvent. Closing unregisters the message
 * filter and calls CloseGroup on each panel.
 */
using SellaVia.Cszs.Launcher.UserConfig.ChildControl.BaseSeting;
using SellaVia.Cszs.Launcher.UserConfig.ChildControl.FileManager;
using SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting;
using SellaVia.Cszs.Launcher.UserConfig.ChildControl.SystemMaintenance;
using SellaVia.Cszs.Launcher.UserConfig.ChildControl.TaxpayerDeclare;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Business.UserConfig;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NLog;
using System.IO;
using SellaVia.CommonApp.CommonControl;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.GDISkin.Helper;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.Launcher.UserConfig {
    public partial class UserConfigForm : UserLoginCloseForm, IMessageFilter, SellaVia.Cszs.SdkCore.PubSubEvent.IPublisherSaveUserSeting, IRegisterEvent {

        private UserLoginMode _userLogin;
        private SystemConfigMode _systemConfig;       
        private UserSetMode _userSetMode;        
        /// <summary>
        /// Holds every group in the order it was added; the save, restore, load and close loops
        /// walk it in that order, and index 0 is always the basic group.
        /// </summary>
        private List<SellaVia.CommonApp.CommonApp.UserSetGroupMode> _userSetGroups = new List<SellaVia.CommonApp.CommonApp.UserSetGroupMode>();
        private List<CommonPrinterParameterMode> _commonPrinterParameters=null;
        private string kpSysteminiFilePath = "";
        private KpAddParamMode _userAddParamMode = null;


        public UserConfigForm(bool isLogin) {
            InitializeComponent();
            _systemConfig = StartFormPluginHost.GetSingleton().SystemConfig;
            _userAddParamMode = KpAddParamMode.LoadFile();
            kpSysteminiFilePath = CszsParamConfig.KpAppDir + "\\system.ini";
    
            // The filter is registered for the whole application, so it stays active until
            // FormClosing removes it.
            Application.AddMessageFilter(this);     
            _userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            SetLocationCenter();
            CheckPrintHelper.GetCheckWaitTaskForm();
            #region 基本设置
            SellaVia.CommonApp.CommonApp.UserSetGroupMode systemSetGroup = new SellaVia.CommonApp.CommonApp.UserSetGroupMode();
            systemSetGroup.GroupName = "基本设置";
            systemSetGroup.SetGroups.Add(new SellaVia.Cszs.Launcher.UserConfig.ChildControl.SystemMaintenance.SystemMaintenanceControl(_systemConfig));
            systemSetGroup.SetGroups.Add(new SellaVia.Cszs.Launcher.UserConfig.ChildControl.BaseSeting.FullScreenSetControl(_systemConfig));
            systemSetGroup.SetGroups.Add(new SellaVia.Cszs.Launcher.UserConfig.ChildControl.BaseSeting.AuotStartSetingControl());
            systemSetGroup.SetGroups.Add(new KpFileManagerControl(_systemConfig));                      
            _userSetGroups.Add(systemSetGroup);
            // Shows the basic group at once; toolbox selections later replace it via
            // LoadGroupControl.
            LoadGroupControl(systemSetGroup);
            #endregion
            #region 已经登录，加载用户个性化设置
            if (isLogin) {
                // _userSetMode is only assigned on this branch, so the declare and file panels
                // share the logged-in user's settings object and edit it in place.
                _userSetMode = _userLogin.UserSetMode;
                #region 纳税申报
                SellaVia.CommonApp.CommonApp.UserSetGroupMode declareGroup = new SellaVia.CommonApp.CommonApp.UserSetGroupMode();
                declareGroup.GroupName = "纳税申报";
                declareGroup.SetGroups.Add(new TaxpayerDeclareTypeControl(_userSetMode));
                _userSetGroups.Add(declareGroup);
                #endregion

                #region 个性化文件管理
                SellaVia.CommonApp.CommonApp.UserSetGroupMode taxFileGroup = new SellaVia.CommonApp.CommonApp.UserSetGroupMode();
                taxFileGroup.GroupName = "个人文件管理";
                taxFileGroup.SetGroups.Add(new FileManagerControl(_userSetMode));
                _userSetGroups.Add(taxFileGroup);
                #endregion

                #region 税控盘
                SellaVia.CommonApp.CommonApp.UserSetGroupMode skpGroup = new SellaVia.CommonApp.CommonApp.UserSetGroupMode();
                skpGroup.GroupName = "税控盘";
                skpGroup.SetGroups.Add(new SkpKeySetingControl(_userLogin,_systemConfig));         
                _userSetGroups.Add(skpGroup);
                #endregion
                // The printer parameter list is loaded once and passed to all three print panels.
                _commonPrinterParameters = UserConfigBusiness.LoadCommonPrinterParameter();
                #region 开票抄报网络参数
                SellaVia.CommonApp.CommonApp.UserSetGroupMode netGroup = new SellaVia.CommonApp.CommonApp.UserSetGroupMode();
                netGroup.GroupName = "开票抄报网络参数";
                netGroup.SetGroups.Add(new KpNetSetControl(kpSysteminiFilePath));
                _userSetGroups.Add(netGroup);
                #endregion

                #region 开票打印
                SellaVia.CommonApp.CommonApp.UserSetGroupMode printeGroup = new SellaVia.CommonApp.CommonApp.UserSetGroupMode();
                printeGroup.GroupName = "开票打印";
                // The three print panels differ only in their type code, section key and caption;
                // all write to the same ini path and the same _userAddParamMode.
                printeGroup.SetGroups.Add(new KpPrinteControl(_userAddParamMode, kpSysteminiFilePath, "004", "004_ZYFP0001", "专用发票打印", _commonPrinterParameters));
                printeGroup.SetGroups.Add(new KpPrinteControl(_userAddParamMode, kpSysteminiFilePath, "007", "007_PTFP0001", "普通发票打印", _commonPrinterParameters));
                printeGroup.SetGroups.Add(new KpPrinteControl(_userAddParamMode, kpSysteminiFilePath, "005", "005_JDCFP002", "机动车发票打印", _commonPrinterParameters));
                _userSetGroups.Add(printeGroup);
                #endregion


                setDefLab.Visible = true;
                tetleLab.Text = "财税助手设置中心-(已登录)";
            } else {
                setDefLab.Visible = false;
                tetleLab.Text = "财税助手设置中心-(未登录)";
            }
            #endregion
            SellaVia.CommonApp.CommonApp.SetingToolBoxControl toolBoxControl1=new SellaVia.CommonApp.CommonApp.SetingToolBoxControl(_userSetGroups);
            toolPanel.Controls.Add(toolBoxControl1);
            // Passing false highlights the last panel of the basic group in the navigation without
            // scrolling, since that group is the one now shown. This cast assumes every ISetGroup
            // in a group is also a Control.
            SetScrollControlIntoView((Control)_userSetGroups[0].SetGroups[_userSetGroups[0].SetGroups.Count-1], false);
            toolBoxControl1.SelectItemHandler += new EventHandler(ToolBoxControl1_SelectItemHandler);
            toolBoxControl1.SelectGroupHandler += new EventHandler(ToolBoxControl1_SelectGroupHandler);
            // LoadConfig runs only after every panel exists and the toolbox is built, so all
            // panels fill in their values before the form is shown.
            foreach (SellaVia.CommonApp.CommonApp.UserSetGroupMode groupMode in _userSetGroups) {
                foreach (SellaVia.CommonApp.CommonApp.ISetGroup setGroup in groupMode.SetGroups) {
                    setGroup.LoadConfig();
                }
            }
        }

        /// <summary>
        /// Remembers which group's panels are in contentPanle; it starts null so the first
        /// LoadGroupControl call always fills the panel.
        /// </summary>
        private SellaVia.CommonApp.CommonApp.UserSetGroupMode currentGroupMode=null;
        /// <summary>
        /// 装载配置组
        /// </summary>
        /// <param name="group"></param>
        public void LoadGroupControl(SellaVia.CommonApp.CommonApp.UserSetGroupMode group ) {
            // Re-selecting the shown group returns early, so its controls are not removed and
            // re-added and the scroll position is kept.
            if (group == currentGroupMode) return;
            currentGroupMode = group;
            // Controls.Clear only detaches the old panels without disposing them, so switching
            // back to a group reuses the same panel instances and their edited values.
            contentPanle.Controls.Clear();
            foreach(Control control in group.SetGroups){
                contentPanle.Controls.Add(control);
            }
        }

        /// <summary>
        /// 设置某个控制显示在其滚动容器的可视范围之内
        /// </summary>
        /// <param name="selectCtl">滚动的目标，滚动的源为其所属的父容器</param>
        public void SetScrollControlIntoView(Control  selectCtl,bool scrollControlIntoView = true) {
            
            if (scrollControlIntoView) {  //表示滚动
                // Scrolling only happens when selectCtl is a direct child of contentPanle; a
                // control from a group not currently loaded is not scrolled to.
                foreach (Control ctl in contentPanle.Controls) {
                    if (ctl == selectCtl) {
                        contentPanle.ScrollControlIntoView(selectCtl);
                    }
                }
            }

            // Throws InvalidCastException if selectCtl does not implement ISetGroup.
            SellaVia.CommonApp.CommonApp.ISetGroup  iSetGroup=(SellaVia.CommonApp.CommonApp.ISetGroup)selectCtl;
            iSetGroup.SetGrouper.SetSelectGroup();
            //设置其他菜单子项为未被选中状态
            foreach (Control ctl in contentPanle.Controls) {
                if (ctl is SellaVia.CommonApp.CommonApp.ISetGroup) {
                    SellaVia.CommonApp.CommonApp.ISetGroup group = (SellaVia.CommonApp.CommonApp.ISetGroup)ctl;
                    // A reference comparison, so every other panel in the shown group is
                    // unselected and only selectCtl stays highlighted.
                    if (ctl != iSetGroup) {
                        group.SetGrouper.SetUnSelectGroup();
                    }
                }
            }
        }
        /// <summary>
        /// 用户菜单子项选项改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolBoxControl1_SelectGroupHandler(object sender, EventArgs e) {
            SellaVia.GDISkin.Controls.NavigationControl.ToolboxGroup toolboxGroup = (SellaVia.GDISkin.Controls.NavigationControl.ToolboxGroup)sender;
            foreach (SellaVia.CommonApp.CommonApp.UserSetGroupMode groupMode in _userSetGroups) {
                // Groups are matched by display text, so group names must be unique; two groups
                // with the same name would both be loaded in turn and the last one would win.
                if (groupMode.GroupName == toolboxGroup.Showtext) {
                    //装载子项组
                    LoadGroupControl(groupMode);
                }
            }
        }

        /// <summary>
        /// 用户菜单设置选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolBoxControl1_SelectItemHandler(object sender, EventArgs e) {
            // Items and groups raise separate events, so each handler can cast sender to its own
            // toolbox type.
            SellaVia.GDISkin.Controls.NavigationControl.ToolboxItem selectItem = (SellaVia.GDISkin.Controls.NavigationControl.ToolboxItem)sender;
            if (selectItem.IsSelect) {
                // Relies on each item's Tag holding its UserSetGroupMode and its Showtext equal to
                // the Name of a panel in that group. Find with false searches only direct
                // children, and cts[0] throws if no panel has that name.
                SellaVia.CommonApp.CommonApp.UserSetGroupMode groupMode= (SellaVia.CommonApp.CommonApp.UserSetGroupMode)selectItem.Tag;
                //装载子项组
                LoadGroupControl(groupMode);        
                Control[] cts= contentPanle.Controls.Find(selectItem.Showtext, false);                    
                //设置滚动区可见
                SetScrollControlIntoView(cts[0]);
            }

            // Repaints even when the item was deselected, so the content area matches the toolbox.
            contentPanle.Refresh();
        }

        private void sureBtn_Click(object sender, EventArgs e) {
            try {
                // Validation failures return normally from SaveConfig with a message box; only
                // exceptions thrown while writing reach this catch.
                SaveConfig();
            } catch (Exception ex) {
                LogManager.GetCurrentClassLogger().Warn("保存失败：" + ex.ToString());
                NotifacionHelper.SellaViaMessageWarningBox(this, "保存失败:" + ex.Message);
            }
        }


        /// <summary>
        /// 保存配置
        /// </summary>
        public void SaveConfig() {

            // Held in a local because ShowCszsToast takes the control by ref.
            Control sourceCtl = this;
            string errMsg = "";

            #region 检验配置是否通过校验
            // Every panel is checked before any is saved, so a single failure leaves every file
            // unwritten. The failing panel writes its reason into errMsg, and the first failure
            // stops the check.
            foreach (SellaVia.CommonApp.CommonApp.UserSetGroupMode groupMode in _userSetGroups) {
                foreach (SellaVia.CommonApp.CommonApp.ISetGroup setGroup in groupMode.SetGroups) {
                    if (!setGroup.CheckSaveConfig(ref errMsg)) {
                        NotifacionHelper.SellaViaMessageBox(this, errMsg);
                        return;
                    }
                }
            }
            #endregion

            #region 通过校验，保存设置
            // Panels write their values into the shared config objects and ini file; the objects
            // are persisted to disk below.
            foreach (SellaVia.CommonApp.CommonApp.UserSetGroupMode groupMode in _userSetGroups) {
                foreach (SellaVia.CommonApp.CommonApp.ISetGroup setGroup in groupMode.SetGroups) {
                    setGroup.SaveConfig();
                }
            }
            #endregion

            #region
            // Saved and applied to printing whether or not a user is logged in.
            _userAddParamMode.SaveFile();
            UserConfigBusiness.SetZyfpPrint(_userAddParamMode);
            #endregion

            _systemConfig.SaveFile();
            // The per-user settings file is written only for key logins, and the saved object is
            // handed back to the login so later readers see it.
            if (_userLogin != null && _userLogin.LoginType == LoginTypeEnum.SkpKeyLogin) {
                _userSetMode.SaveFile(_userLogin.GetUserSetFile());
                _userLogin.UserSetMode = _userSetMode;
            }

            // Publishes the saved config back to the host singleton so the rest of the program
            // reads the updated values.
            StartFormPluginHost.GetSingleton().SystemConfig = _systemConfig;

            if (_userLogin != null) {
                // A backup of the ini file is made on each save whenever a login object exists.
                _userLogin.BuckUpKpSystemIniFile(kpSysteminiFilePath);
            }

            // The form is disabled so nothing can be edited or saved twice while the toast shows.
            // The timer's 1400 ms interval matches the toast duration, so the form closes as the
            // message ends.
            closeFormTimer.Enabled = true;
            this.Enabled = false;
            NotifacionHelper.ShowCszsToast(ref sourceCtl, "已经完成备份，保存成功，你可以重启动开票软件", NotifacionMessage.NorlColor, GDISkin.Enum.DirectionEnum.Center, 1400);
            
        }

        private void UserConfigForm_Load(object sender, EventArgs e) {            
        
        }

        private void setDefLab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                RollBuckSet();
            } catch (Exception ex) {
                LogManager.GetCurrentClassLogger().Warn("还源失败：" + ex.ToString());
                NotifacionHelper.SellaViaMessageWarningBox(this, "还源失败:" + ex.Message);
            }
        }


        /// <summary>
        /// 还源设置
        /// </summary>
        public void RollBuckSet() {
            Control sourceCtl = this;
            // Restore needs both the live ini file and a backup; if either is missing, a warning
            // toast is shown and no panel is touched.
            if (!File.Exists(kpSysteminiFilePath)) {             
                NotifacionHelper.ShowCszsToast(ref sourceCtl, "您尚未在财税助手中配开票软件！", NotifacionMessage.WarColor, GDISkin.Enum.DirectionEnum.Center, 2000);
                return;
            }
            if (!File.Exists(CszsParamConfig.KpSysteminiBuckFilePath)) {             
                NotifacionHelper.ShowCszsToast(ref sourceCtl, "您尚未在“财税助手-系统设置”中配置过，暂不能还原备份！", NotifacionMessage.WarColor, GDISkin.Enum.DirectionEnum.Center, 2000);
                return;
            }

            // Each panel reloads its values from the backup, but nothing is written to disk until
            // the user saves.
            foreach (SellaVia.CommonApp.CommonApp.UserSetGroupMode groupMode in _userSetGroups) {
                foreach (SellaVia.CommonApp.CommonApp.ISetGroup setGroup in groupMode.SetGroups) {
                    setGroup.LoadKpSetRollBuck();
                }
            }

            NotifacionHelper.ShowCszsToast(ref sourceCtl, string.Format("已经为你加载了上次备份的软件{0}备份\r\n请仔细核对后点“保存”，更新开票软件参数！", "开票软件网络参数与打印机参数设置"), NotifacionMessage.NorlColor, GDISkin.Enum.DirectionEnum.Center, 1000);
           
        }

        private void CancleBtn_Click(object sender, EventArgs e) {
            this.Close();
            DialogResult = DialogResult.Cancel;
        }


     

        /// <summary>
        /// The timer is turned off first so this tick runs only once. Subscribers are told after
        /// the form has closed, with a payload of true.
        /// </summary>
        private void closeFormTimer_Tick(object sender, EventArgs e) {
            closeFormTimer.Enabled = false;
            this.Close();
            DialogResult = DialogResult.OK;
            if (RequestSaveUserSetingEvent != null) {
                RequestSaveUserSetingEvent(this, new EventBrokerArgs<Boolean>(new MessageData<Boolean>(true)));
            }
        }
        private void UserConfigForm_Shown(object sender, EventArgs e) {
            // Covers both having no login object and a login made without a key, the cases where
            // no user groups were added.
            if (_userLogin == null || _userLogin.LoginType == LoginTypeEnum.NoneKey) {
                Control sourceCtl = actionPanel;
                NotifacionHelper.ShowCszsToast(ref sourceCtl, "未插盘登录，暂未加载用户设置", NotifacionMessage.NorlColor, GDISkin.Enum.DirectionEnum.Center, 4000);
            }
        }

        /// <summary>
        /// 触发一个事件  保存用户系统设置
        /// </summary>
        public event EventHandler<SellaVia.CommonPluginCore.Event.EventBrokerArgs<bool>> RequestSaveUserSetingEvent;




        /// <summary>
        /// 过滤信息
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public bool PreFilterMessage(ref Message m) {
            // Returning true drops message 0x020A before any control in the application receives
            // it; every other message passes through.
            if (m.Msg == 0x020A) {
                return true;
            } else {
                return false;
            }
        }


        private void UserConfigForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Removing the filter here stops it outliving the form; each panel then gets
            // CloseGroup in the same group order used for saving.
            Application.RemoveMessageFilter(this);
            foreach (SellaVia.CommonApp.CommonApp.UserSetGroupMode groupMode in _userSetGroups) {
                foreach (SellaVia.CommonApp.CommonApp.ISetGroup setGroup in groupMode.SetGroups) {
                    setGroup.CloseGroup();
                }
            }
        }

        private void contentPanle_Scroll(object sender, ScrollEventArgs e) {
            // Only vertical scrolling moves the navigation highlight.
            if(e.ScrollOrientation!=ScrollOrientation.VerticalScroll){
                return ;
            }
            foreach(Control control in contentPanle.Controls){
                // Picks the first panel whose vertical span contains the new scroll offset. With
                // NewValue 120, a panel at Y 0 and height 300 matches (0 ≤ 120 and 300 ≥ 120),
                // while one at Y 300 does not.
                if (control.Location.Y <= e.NewValue && !(control.Location.Y + control.Height < e.NewValue)) {
                    // Assumes each panel's Tag holds its ToolboxItem; a panel without one throws
                    // here.
                    SellaVia.GDISkin.Controls.NavigationControl.ToolboxItem selectItem = (SellaVia.GDISkin.Controls.NavigationControl.ToolboxItem)control.Tag;
                    // Stops when the panel under the offset is already highlighted, so scrolling
                    // inside one panel does not reselect it.
                    if (selectItem.IsSelect) {
                        return;
                    }
                    selectItem.IsSelect = true;
                    // Passing false updates the highlight without scrolling again, which would
                    // fight the user's own scroll.
                    SetScrollControlIntoView(control, false);
                    break;
                }
            }
        }
    }
}
