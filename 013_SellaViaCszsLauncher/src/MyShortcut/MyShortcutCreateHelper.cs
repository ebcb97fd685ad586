/*
 * Builds the buttons of a launcher shortcut panel, wires their click handlers and carries out what
 * each click asks for. A main-button click either opens a built-in form or module chosen by a
 * fixed AppGuid, or goes through ConfigApp to run, reconfigure or navigate to the app. A click on
 * the small config button is split by which half was hit: the left half edits or configures, and
 * the right half downloads or deletes. All methods share the current login from
 * StartFormPluginHost, whose MyShortcutwarper list is changed and then written out by
 * MyShortcutUpdateHelper.SaveAllApp. After an add, edit or delete, MyShortCutEditEvent is raised
 * so subscribers can refresh, and a missing web icon raises RequestMyShortcutWebIcoDownEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Cszs.Business.MyShortcut;
using SellaVia.Cszs.Business.RunCheckUpdate;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Launcher.MyShortcut.ChildControl;
using SellaVia.Cszs.Launcher.UserConfig;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Helpers;
using System.IO;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.GDISkin.Helper;
using SellaVia.GDISkin.CommonCtl;
using SellaVia.GDISkin.Controls.ButtonControl;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using System.Threading;

namespace SellaVia.Cszs.Launcher.MyShortcut {
    /// <summary>
    /// Carries the two public events declared below. Subscribers get edit notices and icon-download
    /// requests from this single shared instance.
    /// </summary>
    public class MyShortcutCreateHelper : IPublisherRequestMyShortcutWebIcoDown,
        IRegisterEvent,
        IPublisherMyShortCutEdit {

        #region 单列模式
        /// <summary>
        /// Created once by the static initializer, so every wired button, both events and the
        /// systemDownForm field share one object.
        /// </summary>
        private static MyShortcutCreateHelper _myShortcutCreateHelper = new MyShortcutCreateHelper();
        public static MyShortcutCreateHelper GetSingleton() {
            return _myShortcutCreateHelper;
        }
        #endregion
        /// <summary>
        /// Uses two separate anonymous checks. The loginType argument clears IsCanConfig on each
        /// passed model itself. The session's own LoginType disables each button whose
        /// IsAnonymousLoginEnable is false. The add button appears only for a JZLogin session on
        /// the 专项应用 or 用户自定义 panels.
        /// </summary>
        public void CreateMyShortcutBtns(ShortcutBtnFlowLayoutPanel buttonListControl, List<MyShortcutMode> myShortcuts, AppTaxType appTaxType, LoginTypeEnum loginType) {
            UserLoginMode loginMode = StartFormPluginHost.GetSingleton().SkpLogin;
            //创建用户默认应用
            for (int i = 0; i < myShortcuts.Count; i++) {
                if (loginType == LoginTypeEnum.Anonymous) {
                    //如果是匿名用户 就都是不让配置的
                    myShortcuts[i].IsCanConfig = false;
                }
                // Each new button gets both handlers here. AddUserCreateShortCut repeats the same
                // wiring, so the two places must stay in step.
                var appButton = buttonListControl.AddAppButton(myShortcuts[i]);
                appButton.ShortcutBtn.Click += new EventHandler(ShortcutBtn_Click);
                appButton.ConfigBtn.MouseClick += new MouseEventHandler(ConfigBtnMouseClick);
                if (loginMode.LoginType == LoginTypeEnum.Anonymous) {
                    appButton.Enabled = myShortcuts[i].IsAnonymousLoginEnable;
                }
            }
            //机主登录显示添加按钮
            if (loginMode.LoginType == LoginTypeEnum.JZLogin && (appTaxType == AppTaxType.专项应用 || appTaxType == AppTaxType.用户自定义)) {
                // The panel is stored in Tag so that EditAppBtn_Click knows which panel receives
                // the new shortcut.
                OfficeButton addAppBtn = buttonListControl.AddEditBtn();
                addAppBtn.Tag = buttonListControl;
                addAppBtn.Click += new EventHandler(EditAppBtn_Click);
            }
        }
        /// <summary>
        /// Handler for the add button made in CreateMyShortcutBtns. It opens the add form for the
        /// panel kept in the button's Tag.
        /// </summary>
        void EditAppBtn_Click(object sender, EventArgs e) {
            OfficeButton clickBtn = sender as OfficeButton;
            ShortcutBtnFlowLayoutPanel buttonListControl = clickBtn.Tag as ShortcutBtnFlowLayoutPanel;
            AddUserCreateShortCut(buttonListControl);
        }

        #region 快捷方式按钮右上角按钮的事件处理
        /// <summary>
        /// The config button's Tag holds the MyShortcutMode. Its parent is the AppButtonControl,
        /// and that control's parent is the ShortcutBtnFlowLayoutPanel; the casts below depend on
        /// this nesting.
        /// </summary>
        void ConfigBtnMouseClick(object sender, MouseEventArgs e) {
            ConfigPicBoxBtn clickBtn = sender as ConfigPicBoxBtn;//配置按钮 
            MyShortcutMode shortcutMode = (MyShortcutMode)clickBtn.Tag;
            //如果不可用就返回
            if (!clickBtn.Enabled) {
                return;
            }
            //点击按钮左半边
            var totalRect = clickBtn.RectangleToScreen(clickBtn.Parent.ClientRectangle);
            var leftRect = new Rectangle(totalRect.Location, new Size(totalRect.Width / 2, totalRect.Height));
            if (leftRect.Contains(clickBtn.GetMousePoint())) {
                //判断左边按钮是否没肯点击
                if (clickBtn.LeftBtnName == "") {
                    return;
                }
                //对于用户创建的应用和系统创建的应用
                if (shortcutMode.IsUserCreate | shortcutMode.IsSystemTemplate) {
                    EditUserCreateShortCut(shortcutMode, (AppButtonControl)clickBtn.Parent);
                    return;
                } 
                ConfigSystemCreateShortcut(clickBtn, shortcutMode);
                    //第一步，去配置这个应用
            } else { //点击按钮右半边
                if (clickBtn.RightBtnName == "") {     //判断右边按钮是否合法
                    return;
                }
                // On the right half, a shortcut that is not user-created is downloaded from its
                // URL, while a user-created one is removed.
                if (!shortcutMode.IsUserCreate) {  //对于系统应用，去下载应用
                    DownSystemApp(shortcutMode);
                } else {  //对于用户自己创建的应用，删除之
                    var buttonListControlTemp = (ShortcutBtnFlowLayoutPanel)clickBtn.Parent.Parent;
                    RemoveUserCreateShortCut(clickBtn.Parent, buttonListControlTemp);
                }
            } //end  点击按钮右半边
        }
        /// <summary>
        /// 配置系统应用程序快捷方式
        /// </summary>
        /// <param name="configPicBoxBtn"></param>
        /// <param name="shortcutMode"></param>
        public void ConfigSystemCreateShortcut(ConfigPicBoxBtn configPicBoxBtn, MyShortcutMode shortcutMode) {
            // After the config form, only runVistualApp shortcuts whose ShortcutUrl file now
            // exists get a reloaded icon, a second save and an edit event. Other run types get
            // just the form.
            AppButtonControl clickBtn = (AppButtonControl)configPicBoxBtn.Parent;//配置按钮
            UserLoginMode currentUser = StartFormPluginHost.GetSingleton().SkpLogin;
            //配置该应用
            ShowConfigForm(shortcutMode, clickBtn);
            //如果是运行外部应用， 配置完成后，设置应用的icon
            if (shortcutMode.AppRunConfig.OpenRunType == RunType.runVistualApp) {
                if (configPicBoxBtn.MainBtn != null && File.Exists(shortcutMode.AppRunConfig.ShortcutUrl)) {
                    MyShortcutBussiness.SetAppIcon(
                        currentUser.RegSkpxx.nsrsbh,
                        currentUser.RegSkpxx.skpbh,
                        shortcutMode
                    );
                    configPicBoxBtn.MainBtn.Image = shortcutMode.AppIcon;
                    //在设置完成后保存
                    MyShortcutUpdateHelper.SaveAllApp(
                        currentUser.LoginType,
                        currentUser.MyShortcutwarper,
                        currentUser.GetMyShortcutSavePath()
                   );
                    PublishMyshortCutEditEvent(shortcutMode, EditTypeEnum.AddOrEdit, (ShortcutBtnFlowLayoutPanel)configPicBoxBtn.Parent.Parent);
                }
            }
        }
        /// <summary>
        /// 下载系统应用程序
        /// </summary>
        /// <param name="mode"></param>
        public static void DownSystemApp(MyShortcutMode mode) {
            // Runs only when DownUrl has text, and Process.Start hands that text to the shell. Any
            // exception from the start is swallowed, and the 300 ms sleep blocks the calling UI
            // thread.
            if (!(string.IsNullOrEmpty(mode.AppDownConfig.DownUrl) || mode.AppDownConfig.DownUrl.Length <= 0)) {
                try {
                    System.Diagnostics.Process.Start(mode.AppDownConfig.DownUrl);
                    System.Threading.Thread.Sleep(300);
                } catch {
                }
            }
        }
        #endregion

        #region 配置应用程序快捷方式
        /// <summary>
        /// 配置应用程序
        /// </summary>
        /// <param name="myShortcutMode"></param>
        /// <param name="button"></param>
        public void ConfigApp(MyShortcutMode myShortcutMode, OfficeButton button) {
            // Chooses the action by OpenRunType. For example, runVistualApp with a missing
            // ShortcutUrl file and a null button, as passed by ClickApp, only shows a message.
            UserLoginMode currentUser = StartFormPluginHost.GetSingleton().SkpLogin;
            if (myShortcutMode.AppRunConfig.OpenRunType == RunType.runVistualApp) {
                if (File.Exists(myShortcutMode.AppRunConfig.ShortcutUrl)) {
                    RunApp(myShortcutMode);
                    // Blocks the calling thread for 500 ms after starting the program.
                    System.Threading.Thread.Sleep(500);
                } else if (!File.Exists(myShortcutMode.AppRunConfig.ShortcutUrl)) { //如果为空就重新定位该程序
                    // A null button means there is no control to attach a config dialog to, so the
                    // user is only told to configure the shortcut first.
                    if (button == null) {
                        NotifacionHelper.SellaViaMessageBox("请您先到快捷方式中配置好：" + myShortcutMode.ShortcutName + "后才能使用！");
                    } else if (myShortcutMode.AppSetUpConfig.AppDirType == AppDirType.appDirTypeFixed) {   //对于安装目录固定的应用程序
                        var appButton = (AppButtonControl)button.Parent;
                        ShowConfigForm(myShortcutMode, appButton);
                        // Checked again because the user may close the config form without picking
                        // a valid program, and then the icon is left as it was.
                        if (File.Exists(myShortcutMode.AppRunConfig.ShortcutUrl)) {  //重新配置后判断存在就设置已经配置命令 并赋值图片
                            MyShortcutBussiness.SetAppIcon(
                                currentUser.RegSkpxx.nsrsbh,
                                currentUser.RegSkpxx.skpbh,
                                myShortcutMode
                            );
                            button.Image = myShortcutMode.AppIcon;
                        }
                    } else if (myShortcutMode.AppSetUpConfig.AppDirType == AppDirType.appDirTypeCustom) { //对于安装目录不固定的应用程序
                        NotifacionHelper.SellaViaMessageBox("财税助手暂未检测到该应用...");
                    }
                }// end else
            } else if (myShortcutMode.AppRunConfig.OpenRunType == RunType.setUp || myShortcutMode.AppRunConfig.OpenRunType == RunType.webRun) {
                //如果是设置和引导到互联网就启动插件对应
                myShortcutMode.AppRunConfig.PublishNavigationPluginModule();
            } else { //其他处理方式
                // Any other run type starts the program directly and then blocks for one second.
                RunApp(myShortcutMode);
                System.Threading.Thread.Sleep(1000);  //睡眠1s的时间
            }
        }

        /// <summary>
        /// 运行应用时 对于有顺序的应用执行操作
        /// </summary>
        /// <param name="myShortcutMode"></param>
        public void RunApp(MyShortcutMode myShortcutMode) {
            //对于特定应用的处理 
            if (!string.IsNullOrEmpty(myShortcutMode.AppRunConfig.FirstRunAppGuids) && myShortcutMode.AppRunConfig.FirstRunAppGuids.Length > 0) { //如果有顺序应用 要打开前面的应用
                // FirstRunAppGuids is a '|' separated list of AppGuids. Each one is matched
                // case-insensitively against the current login's shortcuts and is started only if
                // its ShortcutUrl file exists, with a 2 s pause after each. For "A|B" with both
                // present, A starts, then B, then this app, after at least 4 s of blocking;
                // unknown guids are skipped.
                var siblingMyShortcutGuids = myShortcutMode.AppRunConfig.FirstRunAppGuids.Split('|');//获得相关应用guid
                foreach (var app in siblingMyShortcutGuids) {
                    var myshortcuts = StartFormPluginHost.GetSingleton().SkpLogin.MyShortcutwarper;//当前应用shortcut
                    var siblingMyShortcut = myshortcuts.MyShortcuts.Find(p => p.AppGuid.ToLower() == app.ToLower());
                    if (siblingMyShortcut != null) {
                        if (File.Exists(siblingMyShortcut.AppRunConfig.ShortcutUrl)) {
                            siblingMyShortcut.AppRunConfig.StartExtApp(false);
                            System.Threading.Thread.Sleep(2000);//执行app应用
                        }
                    }
                }//end 

            }
            //end
            myShortcutMode.AppRunConfig.StartExtApp(false);
        }

        /// <summary>
        /// 如果配置应用的web网址图片不存在 去的图片，待去的图片成功后 重新配置icon
        /// </summary>
        /// <param name="userLogin"></param>
        /// <param name="myShortcutMode"></param>
        public void RequestDownWebIco(UserLoginMode userLogin, MyShortcutMode myShortcutMode) {
            // The icon path is derived from HostName. This method downloads nothing itself: it
            // raises the request only when that file is missing and someone has subscribed, and
            // the subscriber does the fetch.
            var defaultico = userLogin.GetUserCreateWebIcoFilePath(myShortcutMode.HostName);
            if (!File.Exists(defaultico)) {
                if (RequestMyShortcutWebIcoDownEvent != null) {
                    RequesDownWebIcoMode requestMode = new RequesDownWebIcoMode();
                    requestMode.Skpbh = userLogin.Skpbh;
                    requestMode.FileIco = defaultico;
                    requestMode.MyShortcut = myShortcutMode;
                    RequestMyShortcutWebIcoDownEvent(this, new EventBrokerArgs<RequesDownWebIcoMode>(new MessageData<RequesDownWebIcoMode>(requestMode)));
                }
            }
        }
        /// <summary>
        /// User-created and template shortcuts reuse the edit form. Others get SelectAppForm, and
        /// only an OK result sets the icon and saves. Callers update the button image themselves.
        /// </summary>
        public void ShowConfigForm(MyShortcutMode myShortcutMode, AppButtonControl appButton) {
            UserLoginMode currentUser = StartFormPluginHost.GetSingleton().SkpLogin;
            if (myShortcutMode.IsUserCreate || myShortcutMode.IsSystemTemplate) {
                EditUserCreateShortCut(myShortcutMode, appButton);
            } else {
                string[] searchFiles;
                if (!string.IsNullOrEmpty(myShortcutMode.SearchFiles) && myShortcutMode.SearchFiles.Length > 0) {
                    // SearchFiles is comma separated, so "a.exe,b.exe" gives two names, and an
                    // empty value gives an empty array.
                    searchFiles = myShortcutMode.SearchFiles.Split(',');
                } else {
                    searchFiles = new string[] { };
                }
                using (SelectAppForm selectApp = new SelectAppForm(myShortcutMode, searchFiles)) {
                    if (selectApp.ShowDialog() == DialogResult.OK) {
                        //更新基本信息 title,所在文件夹 完整的应用程序地址
                        //Icon文件夹保存用户图片            
                        MyShortcutBussiness.SetAppIcon(
                            currentUser.RegSkpxx.nsrsbh,
                            currentUser.RegSkpxx.skpbh,
                            myShortcutMode
                        );
                        //在设置完成后保存
                        MyShortcutUpdateHelper.SaveAllApp(
                            currentUser.LoginType,
                            currentUser.MyShortcutwarper,
                            currentUser.GetMyShortcutSavePath()
                       );
                    }
                }
            }
        }
        #endregion
        #region 广告按钮点击事件
        /// <summary>
        /// 各种按钮的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ShortcutBtn_Click(object sender, EventArgs e) {
            // The main button's Tag holds its MyShortcutMode. Matching built-in GUIDs return
            // early; everything else falls through to ConfigApp.
            OfficeButton clickBtn = (OfficeButton)sender;//点击按钮 父容器-AppButtonControl
            MyShortcutMode myShortcutMode = (MyShortcutMode)clickBtn.Tag;
            UserLoginMode currentUser = StartFormPluginHost.GetSingleton().SkpLogin;

            // Built-in tools are matched by fixed AppGuid and open an internal dialog or module
            // instead of an external program.
            if (myShortcutMode.AppGuid == "9fb749b8-0ba7-4878-bb7a-870de44f4f21") {
                StartFormPluginHost.GetSingleton().NavigationToModule("信息表管理", null);
                return;
            }
            else if (myShortcutMode.AppGuid == "d1d6161d-bd74-437f-828a-e90693230d9e") {
                // Keeps a single non-modal list form. It is shown again while it is alive and
                // rebuilt once it is disposed, which happens when a form opened with Show is
                // closed.
                if (systemDownForm == null || systemDownForm.Disposing || systemDownForm.IsDisposed) {//如果已被释放
                    systemDownForm = new PrintesListForm();
                    systemDownForm.Show();
                } else {
                    systemDownForm.Show();
                }
                return;
            }
            //如果应用是一键安装
            else if (myShortcutMode.AppGuid == "d52d28f1-6358-4331-ac0b-6e498cc15338") {
                // The installer is found relative to Application.StartupPath, not to the
                // shortcut's own settings.
                ProcessHelper.StartExtApp(Application.StartupPath + "\\SystemFolder\\AppSetUp\\一键安装.exe");
                return;
            }
            //数据备份启动备份恢复界面
            else if (myShortcutMode.AppGuid == "a878a21d-6aea-4640-94d4-7198ba5f29e8") {
                using (BackupRestoreForm backupForm = new BackupRestoreForm()) {
                    backupForm.ShowDialog();
                }
                return;
            }
            //移动资料
            else if (myShortcutMode.AppGuid == "fa7da51d-c58e-438b-ae5d-4ca9a9996a28") {
                using (MoveKpDataForm moveForm = new MoveKpDataForm()) {
                    moveForm.ShowDialog();
                }
                return;
            } else if (myShortcutMode.AppGuid == "51ed622f-42f8-41b4-9b6a-95deee5e16a6" && currentUser.LoginType == LoginTypeEnum.Anonymous) {
                using (RenZhenSelectForm moveForm = new RenZhenSelectForm()) {
                    moveForm.ShowDialog();
                }
                return;
            } else if (myShortcutMode.AppGuid == "cbe3beed-ddd6-43a3-9193-7c2a905e6761" && currentUser.LoginType == LoginTypeEnum.Anonymous) {
                using (ShenBaoSelectForm moveForm = new ShenBaoSelectForm()) {
                    moveForm.ShowDialog();
                }
                return;
            } else if (myShortcutMode.AppGuid == "ae5820c2-c972-4eee-9a1a-cbd0a7cb3e69") {
                using (KpSetUpForm moveForm = new KpSetUpForm()) {
                    moveForm.ShowDialog();
                }
                return;
            }
            var pluginEvent = new MessageData<MyShortcutMode>();
            pluginEvent.Message = myShortcutMode;
            // Passes the clicked button so that ConfigApp can reopen configuration and refresh the
            // image when a fixed-directory program is missing.
            ConfigApp(myShortcutMode, clickBtn);
        }
        #endregion

        #region 添加编辑删除用户应用快捷方式
        /// <summary>
        /// 1.添加用户应用
        /// 2.添加到用户应用集合
        /// </summary>
        public void AddUserCreateShortCut(ShortcutBtnFlowLayoutPanel buttonListControl) {
            // The form built with null works in add mode. The model is appended to
            // MyShortcutwarper before SaveAllApp, so the saved file includes it. FixButtonLocation
            // runs last so the new button is placed among the others.
            UserLoginMode currentUser = StartFormPluginHost.GetSingleton().SkpLogin;
            using (AddEditShortcutForm addEditShortcutForm = new AddEditShortcutForm(null)) {
                if (addEditShortcutForm.ShowDialog() == DialogResult.OK) {
                    RequestDownWebIco(addEditShortcutForm.UserLogin, addEditShortcutForm.ShortcutMode);
                    MyShortcutBussiness.SetAppIcon(
                          currentUser.RegSkpxx.nsrsbh,
                         currentUser.RegSkpxx.skpbh,
                         addEditShortcutForm.ShortcutMode
                     );
                    var appButton = buttonListControl.AddAppButton(addEditShortcutForm.ShortcutMode);
                    // Wires the same two handlers as CreateMyShortcutBtns, so the added button
                    // behaves like the ones built at start-up.
                    appButton.ShortcutBtn.Click += new EventHandler(ShortcutBtn_Click);
                    appButton.ConfigBtn.MouseClick += new MouseEventHandler(ConfigBtnMouseClick);
                    var myshortcuts = StartFormPluginHost.GetSingleton().SkpLogin.MyShortcutwarper;
                    myshortcuts.MyShortcuts.Add(addEditShortcutForm.ShortcutMode);
                    MyShortcutUpdateHelper.SaveAllApp(
                        currentUser.LoginType,
                        currentUser.MyShortcutwarper,
                        currentUser.GetMyShortcutSavePath()
                   );
                    PublishMyshortCutEditEvent(addEditShortcutForm.ShortcutMode, EditTypeEnum.AddOrEdit, buttonListControl);
                    buttonListControl.FixButtonLocation();
                }
            }
        }
        /// <summary>
        /// 编辑应用快捷方式
        /// </summary>
        /// <param name="shortcutMode"></param>
        /// <param name="appButton"></param>
        public void EditUserCreateShortCut(MyShortcutMode shortcutMode, AppButtonControl appButton) {
            // Only the image and text of the existing button are refreshed. The model stays in the
            // list as it is, and the full list is saved and an edit event published.
            UserLoginMode currentUser = StartFormPluginHost.GetSingleton().SkpLogin;
            using (AddEditShortcutForm addEditShortcutForm = new AddEditShortcutForm(shortcutMode)) {
                if (addEditShortcutForm.ShowDialog() == DialogResult.OK) {
                    MyShortcutBussiness.SetAppIcon(
                          currentUser.RegSkpxx.nsrsbh,
                         currentUser.RegSkpxx.skpbh,
                         addEditShortcutForm.ShortcutMode
                     );
                    //在左边修改的应用只修改图片和文字 
                    appButton.ShortcutBtn.Image = shortcutMode.AppIcon;
                    appButton.ShortcutBtn.Text = shortcutMode.ShortcutName;
                    MyShortcutUpdateHelper.SaveAllApp(
                        currentUser.LoginType,
                        currentUser.MyShortcutwarper,
                        currentUser.GetMyShortcutSavePath()
                   );
                    // The AppButtonControl's parent is taken as the panel, and subscribers receive
                    // it as ButtonList.
                    PublishMyshortCutEditEvent(shortcutMode, EditTypeEnum.AddOrEdit, (ShortcutBtnFlowLayoutPanel)appButton.Parent);
                }
            }
        }

        /// <summary>
        /// 删除用户应用快捷方式
        /// </summary>
        /// <param name="appButton"></param>
        /// <param name="buttonListControl"></param>
        public void RemoveUserCreateShortCut(Control appButton, ShortcutBtnFlowLayoutPanel buttonListControl) {
            // The icon path is built before the control goes away, from the personal icon folder
            // plus ShortcutName plus ".Png". For example, a shortcut named "Tax" gives that folder
            // followed by "Tax.Png".
            UserLoginMode currentUser = StartFormPluginHost.GetSingleton().SkpLogin;
            AppButtonControl appBtn = (AppButtonControl)appButton;
            appBtn.ShortcutBtn.Image = null;
            var shortcutMode = (MyShortcutMode)appButton.Tag;
            var deleteIcoFile = currentUser.GetPersionAppIcoDir() + shortcutMode.ShortcutName + ".Png";
            // The control leaves its parent before the model is removed and saved. Layout is fixed
            // and only then is the control disposed.
            appButton.Parent.Controls.Remove(appButton);
            var myshortcuts = StartFormPluginHost.GetSingleton().SkpLogin.MyShortcutwarper;
            myshortcuts.MyShortcuts.Remove(shortcutMode);
            MyShortcutUpdateHelper.SaveAllApp(
                currentUser.LoginType,
                currentUser.MyShortcutwarper,
                currentUser.GetMyShortcutSavePath()
            );
            buttonListControl.FixButtonLocation();
            appButton.Dispose();
            // The icon file is deleted only if it exists. The delete event still carries the
            // removed model so subscribers can find their own copy.
            if (File.Exists(deleteIcoFile)) {
                File.Delete(deleteIcoFile);
            }
            PublishMyshortCutEditEvent(shortcutMode, EditTypeEnum.Delete, buttonListControl);
        }
        #region 发布应用编辑后事件，便于更新应用
        /// <summary>
        /// Raised by RequestDownWebIco when a shortcut's web icon file is missing.
        /// </summary>
        public event EventHandler<EventBrokerArgs<RequesDownWebIcoMode>> RequestMyShortcutWebIcoDownEvent;
        /// <summary>
        /// Raised after each add, edit or delete, with the model, the kind of change and the panel
        /// it came from.
        /// </summary>
        public event EventHandler<EventBrokerArgs<EditMyShortcutMode>> MyShortCutEditEvent;
        /// <summary>
        /// Packs the model, edit type and panel into one payload. With no subscriber it does
        /// nothing.
        /// </summary>
        public void PublishMyshortCutEditEvent(MyShortcutMode shortcutMode, EditTypeEnum editType, ShortcutBtnFlowLayoutPanel buttonListControl) {
            var editMyShortcutMode = new EditMyShortcutMode();
            editMyShortcutMode.MyShortcutMode = shortcutMode;
            editMyShortcutMode.EditType = editType;
            editMyShortcutMode.ButtonList = buttonListControl;
            if (MyShortCutEditEvent != null) {
                MyShortCutEditEvent(this, new EventBrokerArgs<EditMyShortcutMode>(new MessageData<EditMyShortcutMode>(editMyShortcutMode)));
            }
        }
        #endregion
        /// <summary>
        /// Holds the one list form opened from ShortcutBtn_Click, or null before the first use.
        /// </summary>
        private SellaVia.Cszs.Launcher.UserConfig.PrintesListForm systemDownForm = null;
        #endregion


        #region 一键安装包执行后启动程序需要的方法
        /// <summary>
        /// Finds the first shortcut whose AppName equals appName exactly, and with no match does
        /// nothing. It passes a null button, so a program that is not configured only produces a
        /// message.
        /// </summary>
        public void ClickApp(string appName){
            var myshortcuts = StartFormPluginHost.GetSingleton().SkpLogin.MyShortcutwarper;
            var myShortcutMode = myshortcuts.MyShortcuts.Find(p => p.AppName == appName);
            if (myShortcutMode == null) {
                return;
            }
            ConfigApp(myShortcutMode,null);
        }
        #endregion
    }
}
