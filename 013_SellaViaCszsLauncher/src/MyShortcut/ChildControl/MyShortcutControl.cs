/*
 * Shows one group of shortcut buttons, filtered by the app tax type given at construction; the
 * CSZS group shows every type. Buttons are rebuilt from the login's shortcut list when user data
 * loads, and when a shortcut edit is published by another group. A web icon reply updates the
 * matching button's image in place. Changes to the buttons go through InvokeHelper.InvokeAction on
 * this control.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Business.MyShortcut;
using SellaVia.Cszs.Launcher.Properties;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.GDISkin.ControlCommHelper;
using SellaVia.GDISkin.Controls.ButtonControl;
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Launcher.MyShortcut.ChildControl
{
    /// <summary>
    /// 一组快捷方式：登录加载数据后按应用类型创建按钮；其他分组编辑快捷方式后重建
    /// </summary>
    public class MyShortcutControl : ChildContentPanle, ISubscriberUserLoadData, ISubscriberMyShortCutEdit, ISubscriberReplyMyShortcutWebIcoDown
    {
        private AppTaxType _appTaxType;
        private ShortcutBtnFlowLayoutPanel buttonListControl = new ShortcutBtnFlowLayoutPanel();

        public MyShortcutControl(Color color, string title, AppTaxType appTaxType)
        {
            _appTaxType = appTaxType;
            Dock = DockStyle.Fill;
            // Only the CSZS group calls SetDefColor on its button panel.
            if (appTaxType == AppTaxType.CSZS)
            {
                buttonListControl.SetDefColor();
            }
            ContentPanle.Controls.Add(buttonListControl);
            InitiControl(color, title, Resources.小图标_公告);
        }

        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            LoadShortcuts(eventArgs.Data.Message);
        }

        public void HandleMyShortCutEdit(object sender, EventBrokerArgs<EditMyShortcutMode> eventArgs)
        {
            // Edits raised by this group's own panel are ignored; the check compares panel
            // references.
            if (eventArgs.Data.Message.ButtonList == buttonListControl)
                return;
            // Reloads from the host's current login, not from the event data.
            LoadShortcuts(SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().SkpLogin);
        }

        /// <summary>
        /// 网址快捷方式的图标下载完成：本组中该快捷方式的按钮换上图标
        /// </summary>
        public void HandlerReplyMyShortcutWebIcoDown(object sender, EventBrokerArgs<RequesDownWebIcoMode> eventArgs)
        {
            var mode = eventArgs.Data.Message.MyShortcut;
            var userLogin = SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().SkpLogin;
            InvokeHelper.InvokeAction(this, () =>
            {
                // The button is found by reference equality between its Tag and the shortcut
                // object; if this group has no such button, nothing changes.
                var appButton = buttonListControl.Controls.OfType<AppButtonControl>().FirstOrDefault(p => p.Tag == mode);
                if (appButton == null || userLogin == null) return;
                // SetAppIcon is called before mode.AppIcon is read for the button image.
                MyShortcutBussiness.SetAppIcon(userLogin.Nsrsbh, userLogin.Skpbh, mode);
                appButton.ShortcutBtn.Image = mode.AppIcon;
            });
        }

        /// <summary>
        /// 重建本组按钮（CSZS 组显示全部类型）
        /// </summary>
        public void LoadShortcuts(UserLoginMode userLogin)
        {
            // With no login or no shortcut wrapper, the existing buttons are left as they are.
            if (userLogin == null || userLogin.MyShortcutwarper == null)
                return;
            // Filtering and ascending DisplayIndex sorting happen on the calling thread, before
            // the UI work is invoked.
            var shortcuts = userLogin.MyShortcutwarper.MyShortcuts
                .Where(p => _appTaxType == AppTaxType.CSZS || p.AppTaxType == _appTaxType)
                .OrderBy(p => p.DisplayIndex).ToList();
            InvokeHelper.InvokeAction(this, () =>
            {
                // The order is clear, create, then FixButtonLocation on the new set.
                buttonListControl.ClearAppButton();
                MyShortcutCreateHelper.GetSingleton().CreateMyShortcutBtns(buttonListControl, shortcuts, _appTaxType, userLogin.LoginType);
                buttonListControl.FixButtonLocation();
            });
        }
    }
}
