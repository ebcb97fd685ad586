/*
 * Puts the downloader's icon in the notification area with a six-item menu. Opening the main
 * program and double-clicking the icon both call RunCszsMainForm.RunMainFom, and the list item
 * opens ShowDownListForm. The other four items send an ExchangeMode command through DoCmd, as a
 * FormMsgProtocol whose Cmd holds the converted value.
 */
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.Mode;
using SellaVia.CommonApp.TrayApp.StateHandler;
using SellaVia.CommonApp.TrayApp.UI;

namespace SellaViaCszsTray
{
    /// <summary>
    /// 托盘窗体：托盘图标和菜单
    /// </summary>
    public class TrayForm : BaseTrayForm
    {
        private readonly NotifyIcon _notifyIcon;

        public TrayForm(string runCmd, PublishFileVs sePublishFileVs)
            : base(runCmd, sePublishFileVs)
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add("打开" + UpdateParamConfig.SystemNameChs, null, (s, e) => RunCszsMainForm.RunMainFom());
            // The update entry sends SHOW_MAIN_FORM, not a separate check command.
            menu.Items.Add("检查更新", null, (s, e) => DoCmd(new FormMsgProtocol { Cmd = ((int)ExchangeMode.SHOW_MAIN_FORM).ToIntPtr() }));
            menu.Items.Add("下载列表", null, (s, e) => ShowDownListForm());
            menu.Items.Add("代理设置", null, (s, e) => DoCmd(new FormMsgProtocol { Cmd = ((int)ExchangeMode.AGRENT_SET).ToIntPtr() }));
            menu.Items.Add("关于", null, (s, e) => DoCmd(new FormMsgProtocol { Cmd = ((int)ExchangeMode.APP_ABOUT).ToIntPtr() }));
            menu.Items.Add("退出", null, (s, e) => DoCmd(new FormMsgProtocol { Cmd = ((int)ExchangeMode.SERVICE_EXIT).ToIntPtr() }));
            _notifyIcon = new NotifyIcon { Icon = Icon, Text = UpdateParamConfig.DownloaderTitile, ContextMenuStrip = menu, Visible = true };
            _notifyIcon.DoubleClick += (s, e) => RunCszsMainForm.RunMainFom();
            // Disposing the NotifyIcon removes it from the notification area when the form closes,
            // instead of leaving it behind.
            FormClosed += (s, e) => _notifyIcon.Dispose();
        }
    }
}
