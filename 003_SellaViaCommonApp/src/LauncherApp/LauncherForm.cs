/*
 * Base main window of a launcher app, built on MsgTableForm. The constructor with arguments wires
 * a tray icon whose right click calls ShowContextMenuAction and any other click shows the main
 * form; Initialize must then run to set the title, icon and message handler and to show or hide
 * the icon. CheckUpdate sends a show-main-form command to the downloader window found by its
 * title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.Mode;
using SellaVia.CommonApp.CommonControl.MsgForm;
using SellaVia.GDISkin.Helper;

namespace SellaVia.CommonApp.LauncherApp
{
    /// <summary>
    /// 主窗体基类：标题为 CszsWindowsTitile（托盘按标题查找并发消息），托盘图标，全屏/正常显示，检查更新交给托盘
    /// </summary>
    public class LauncherForm : MsgTableForm
    {
        protected PublishFileVs _sysFileVersion;

        public Action ShowContextMenuAction;

        public NotifyIcon notifyIcon;

        public LauncherForm()
        {
        }

        public LauncherForm(string runCmd, PublishFileVs sysFileVersion)
            : base(runCmd)
        {
            _sysFileVersion = sysFileVersion;
            // The tray icon takes the running executable's icon, which Initialize copies to the
            // form; only this constructor creates notifyIcon, so Initialize depends on it.
            notifyIcon = new NotifyIcon { Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath) };
            notifyIcon.MouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Right) ShowContextMenuAction?.Invoke();
                else this.ShowMainform();
            };
            // Disposes the icon when the form closes so it does not linger in the notification
            // area.
            FormClosed += (s, e) => notifyIcon.Dispose();
            rightToolPanle.Controls["sys_setBtn"].Click += (s, e) => ShowContextMenuAction?.Invoke();
        }

        public void Initialize(bool isShowNotifyIcon)
        {
            Text = UpdateParamConfig.CszsWindowsTitile;
            Icon = notifyIcon.Icon;
            WindowsMessage = DecodeWindowsMessage;
            notifyIcon.Visible = isShowNotifyIcon;
        }

        public void SetFormMaxSize()
        {
            WindowState = FormWindowState.Normal;
            Bounds = Screen.FromControl(this).WorkingArea;
        }

        public void ShowNormal()
        {
            WindowState = FormWindowState.Normal;
            SetLocationCenter();
        }

        /// <summary>
        /// 让托盘显示并检查版本（托盘未运行时带命令启动它）
        /// </summary>
        public void CheckUpdate()
        {
            ProcesFormMsgHelper.SendMessage(new FormMsgProtocol { Cmd = ((int)ExchangeMode.SHOW_MAIN_FORM).ToIntPtr() }, true,
                UpdateParamConfig.DownloaderFilePath, ProcesFormMsgHelper.FindWindow(null, UpdateParamConfig.DownloaderTitile));
        }
    }
}
