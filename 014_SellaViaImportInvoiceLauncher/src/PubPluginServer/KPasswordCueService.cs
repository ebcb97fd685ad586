/*
 * Shows certificate-password hints as labels created inside two external windows and keeps their
 * text current. The window handles arrive through the SKP and SZZS selection events. The new label
 * handles are kept in fields, and the connection-state and user-load handlers only rewrite a label
 * whose handle is non-zero, so nothing changes before a selection event has arrived. Every label
 * creation or text change is wrapped in an Action and passed to InvokeHelper with the host's main
 * form.
 */
using System;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Common.Util.Win32;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Mode;
using SellaVia.Cszs.SdkCore;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.GDISkin.Helper;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore;
using SellaVia.Common.Util.CreateHelper;
using SellaVia.Cszs.SdkCore.PubSubEventEx.KpPlugin;

namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
    /// <summary>
    /// 证书密码提示插件
    /// </summary>
    [PluginInfoAttribute(PluginName = "密码提示服务", SubPluginType = PluginType.ProtoTypePlugin, PluginVersion = "1.0.0.0", PluginPublisher = "pubdev")]

    public class KPasswordCueService : ISubClientPlugin, IPlugin, ISubSelectSKPHandles, ISubSelectSZZSHandles, ISubscriberFaxDiscConnectState, ISubscriberUserLoadData
    {
        public KPasswordCueService()
        {

        }

        #region 接口方法实现
        /// <summary>
        /// Last window handle seen by SelectSZZSHandles; comparing against it keeps a repeated
        /// event for the same window from adding a second label.
        /// </summary>
        private IntPtr SZZSHandle = IntPtr.Zero;
        /// <summary>
        /// 界面句柄上，添加控件
        /// </summary>
        private IntPtr addSZZSHandle = IntPtr.Zero;
        /// <summary>
        /// Label inside the SKP window; stays IntPtr.Zero until SelectSKPHandles has run.
        /// </summary>
        private IntPtr addSKPHandle = IntPtr.Zero;

        /// <summary>
        /// Creates the default-password label on every call, without a duplicate check, and
        /// overwrites addSKPHandle with the newest label.
        /// </summary>
        public void SelectSKPHandles(object sender, EventBrokerArgs<IntPtr> eventArgs)
        {
            Action obj = delegate
            {
                // The event's handle is passed as both first arguments, followed by 180, 120, 300,
                // 40 and a hint that includes SystemConfig.DefSkpkl as read when the action runs.
                this.addSKPHandle = SellaVia.Common.Util.Win32.Win32ExHelper.CreateLable(
                eventArgs.Data.Message, eventArgs.Data.Message,
                180, 120, 300, 40, "税控盘默认密码为8个8：88888888 \r\n" +
                       " 最后一次使用的密码可能是：" + ImportInvoicePluginHost.GetSingleton().SystemConfig.DefSkpkl);
                
            };
            InvokeHelper.InvokeAction(PluginHost.MainForm,obj);
        }

        public void SelectSZZSHandles(object sender, EventBrokerArgs<IntPtr> eventArgs)
        {
            if (SZZSHandle != eventArgs.Data.Message)
            {
                this.SZZSHandle = eventArgs.Data.Message;
                Action obj = delegate
                {
                    // The text comes from the singleton's SkpLogin when the action runs, so it is
                    // empty unless a 税控登录 login is stored.
                    this.addSZZSHandle = SellaVia.Common.Util.Win32.Win32ExHelper.CreateLable(
                    eventArgs.Data.Message, eventArgs.Data.Message,
                    15, 100, 300, 20, GetLastKey(ImportInvoicePluginHost.GetSingleton().SkpLogin));
                };
                InvokeHelper.InvokeAction(PluginHost.MainForm, obj);
            }
        }

        /// <summary>
        /// Returns an empty string for a null login or any LoginType other than 税控登录; otherwise it
        /// returns a prefix followed by RegSkpxx.keypwd.
        /// </summary>
        public string GetLastKey(UserLoginMode SkpLogin)
        {
            string Message = "";
            if (SkpLogin != null)
            {
                if (SkpLogin.LoginType == LoginTypeEnum.税控登录)
                {
                    Message = "上次输入的证书密码为:" + SkpLogin.RegSkpxx.keypwd;
                }
            }
            return Message;
        }

        public void HandleFaxDiscConnectState(object sender, EventBrokerArgs<bool> eventArgs)
        {
            // False means disconnected, so both labels get the not-inserted message; true puts a
            // connecting message in them instead. Labels that have not been created yet are
            // skipped.
            if (!eventArgs.Data.Message)
            {
                if (addSZZSHandle != IntPtr.Zero)
                {
                    Action obj = delegate
                    {
                        // WM_SETTEXT replaces the whole label text, so the password hint stays
                        // hidden until HandleUserLoadData writes it back.
                        Win32API.SendMessage(addSZZSHandle, (uint)WinXinXi.WM_SETTEXT, 0, "税控盘未插入！");
                    };
                    InvokeHelper.InvokeAction(PluginHost.MainForm, obj);
                }

                if (addSKPHandle != IntPtr.Zero)
                {
                    Action obj = delegate
                    {
                        Win32API.SendMessage(addSKPHandle, (uint)WinXinXi.WM_SETTEXT, 0, "税控盘未插入！");
                    };
                    InvokeHelper.InvokeAction(PluginHost.MainForm, obj);
                }
            }
            else
            {
                if (addSZZSHandle != IntPtr.Zero)
                {
                    Action obj = delegate
                    {
                        Win32API.SendMessage(addSZZSHandle, (uint)WinXinXi.WM_SETTEXT, 0, "正在连接税控盘...");
                    };
                    InvokeHelper.InvokeAction(PluginHost.MainForm, obj);
                }
                if (addSKPHandle != IntPtr.Zero)
                {
                    Action obj = delegate
                    {
                        Win32API.SendMessage(addSKPHandle, (uint)WinXinXi.WM_SETTEXT, 0, "正在连接税控盘...");
                    };
                    InvokeHelper.InvokeAction(PluginHost.MainForm, obj);
                }
             
            }

        }

        /// <summary>
        /// Restores the hints after login data loads, overwriting any connection message; the SZZS
        /// label uses the event's login rather than the singleton's SkpLogin.
        /// </summary>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {

            if (addSKPHandle != IntPtr.Zero)
            {

                Action obj = delegate
                {
                    Win32API.SendMessage(addSKPHandle, (uint)WinXinXi.WM_SETTEXT, 0,
    "税控盘默认密码为8个8：88888888 \r\n"
           + " 最后一次使用的密码可能是：" + ImportInvoicePluginHost.GetSingleton().SystemConfig.DefSkpkl);

                };
                InvokeHelper.InvokeAction(PluginHost.MainForm, obj);
            }

            if (addSZZSHandle != IntPtr.Zero)
            {
                Action obj = delegate
                {
                    Win32API.SendMessage(addSZZSHandle, (uint)WinXinXi.WM_SETTEXT, 0,GetLastKey(eventArgs.Data.Message));
                };
                InvokeHelper.InvokeAction(PluginHost.MainForm, obj);
            }
        }
        #endregion


        #region 接口属性实现
        /// <summary>
        /// 插件信息
        /// </summary>
        public PluginInfoAttribute PluginInfo { get; set; }

        /// <summary>
        /// 插件所有者宿主程序。
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }
        #endregion

    }
}
