/*
 * Checks a login request and decides which event to raise next. Logins whose type is not User are
 * passed straight through as the reply. For a User it loads local settings and looks for a stored
 * device password from the current or previous year. With no password it asks for key entry. With
 * a password it tests the password against the device and, on failure, shows a message and asks
 * for the key. When a password exists it is copied into the device record and a registration
 * request is raised. The login is replied only if registration left a success code; otherwise an
 * anonymous login request is published instead.
 */
using System;
using System.Collections.Generic;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.CommonPluginCore.Event;

using SellaVia.CommonPluginCore.Core;
using SellaVia.Common.Util.Mode;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Business.UserLogin;

namespace SellaVia.Cszs.PluginServer.SubClientPlugin
{
    /// <summary>
    /// 用户登录检验服务
    /// </summary>
    [PluginInfoAttribute("用户登录验证服务", PluginType.SubServer, "1.0.0.0", "dev", true, 1, true)]
    public class UserLoginCheckServer : ISubClientPlugin, IPublisherRequestUserLogin, IPublisherSystemMessage,
        ISubscriberRequestUserLogin, IRegisterEvent, IPublisherReplyUserLogin,IPublisherSetSkpKey,IPublisherRequestRegSkp
    {
        public PluginInfoAttribute PluginInfo { get; set; }

        public AbstractPluginHost PluginHost { get; set; }

        #region ISubscriberRequestUserLogin 成员

        /// <summary>
        /// 处理登录请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        /// <returns></returns>
        public void HandleRequestUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            UserLoginMode user = eventArgs.Data.Message;

            // Non-User requests are forwarded unchanged, with no settings loaded and no device
            // access.
            if (user.LoginType != LoginTypeEnum.User)//如果不登录，就不用验证了
            {
                if (ReplyUserLoginEvent != null)
                {
                    ReplyUserLoginEvent(this, eventArgs);
                }

                return;
            }

            //加载用户本地化配置文件
            user.UserSetMode = UserSetMode.LoadFile(user,
                                                    StartFormPluginHost.GetSingleton().SystemConfig.SystemRootFolder);
            //登录是要覆盖该开票主机下最后一次登录的账户信息

            //根据开票主机 取出最后一次设置的开票密码
            user.yhcs =UserConfigBusiness.GetYhcsWithCurrentYearAndLastYear(user);

            // eventArgs.Data.Message is the same object as user, so this tests the yhcs just
            // assigned.
            if (eventArgs.Data.Message.yhcs == null)
            {
                //如果未找到密码提示用户输入开票机开票机密码
                if (RequestSetSkpKey != null)
                {
                    user.LoginTipMessage = "未设置税务数字证书密码";
                    RequestSetSkpKey(this, eventArgs);
                }
            }
            else
            {//如果存在则检测配置的密码是否正确
                // The device test runs only when something subscribes to RequestSetSkpKey, so
                // without that subscriber a stored password is not verified here.
                if (RequestSetSkpKey != null)
                {

                    // Only the first invoice type is queried, so Fplxdms must hold at least one
                    // entry.
                    JKSJCXReply mssjReply = AccessSkpHelper.GetJKSJCXReply(user.RegSkpxx.nsrsbh, user.RegSkpxx.skpbh, user.Fplxdms[0], user.yhcs.Skpkl, user.yhcs.keypwd);
                    if (mssjReply.returncode != "00000000")
                    {
                        if (SystemMessageEvent != null)
                        {
                            List<UseNotifactionMode> notifactionList = new List<UseNotifactionMode>();
                            UseNotifactionMode notife = new UseNotifactionMode(null, new NotifactionMode { FormAddress = "系统提示", Body = "系统检测到您的税务数字证书密码可能发生过变更或获取访问税控盘失败,如果变更过Usb口与税控盘的连接，请重启程序后再试!错误原因：" + mssjReply.returnmsg });
                            // The tip message is set only inside this branch, that is, only when
                            // system-message subscribers exist.
                            user.LoginTipMessage = "系统检测到您的税务数字证书密码可能发生过变更，请确认当前密码是否正确！";
                            notifactionList.Add(notife);

                            SystemMessageEvent(this, new EventBrokerArgs<List<UseNotifactionMode>>(new MessageData<List<UseNotifactionMode>>(notifactionList)));
                        }

                        if (RequestSetSkpKey != null)
                        {
                            RequestSetSkpKey(this, eventArgs);
                        }
                    }
                }
            }

            // The stored values are copied even when the device test above failed, because yhcs is
            // still non-null.
            if (user.yhcs !=null)
            {
                user.RegSkpxx.skpkl = user.yhcs.Skpkl;
                user.RegSkpxx.keypwd = user.yhcs.keypwd;
            }

            if (user.yhcs != null)
            {//说明开票机已连接
                if (RequestRegSkpEvent != null)
                {
                    RequestRegSkpEvent(this, new EventBrokerArgs<T_RegSkpxx>(new MessageData<T_RegSkpxx>(eventArgs.Data.Message.RegSkpxx)));
                }

                // returncode is read right after the registration event is raised, so only a value
                // set by then decides whether the login is replied.
                if (ReplyUserLoginEvent != null && user.RegSkpxx.returncode=="00000000")
                {
                    ReplyUserLoginEvent(this, eventArgs);
                    // Returning here keeps a successful login from also falling through to the
                    // anonymous request below.
                    return;
                }
            }

            // This point is reached when there is no password, no reply subscriber or no success
            // code. The original request is then not replied; a new anonymous login is requested
            // in its place.
            if (RequestUserLoginEvent != null)//否则直接发布匿名登录
            {
                RequestUserLoginEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(UserLoginMode.GetAnonymousUserLoginMode())));
            }
        }

        #endregion

        #region IPublisherReplyUserLogin 成员

        public event EventHandler<EventBrokerArgs<UserLoginMode>> ReplyUserLoginEvent;
        public event EventHandler<EventBrokerArgs<UserLoginMode>> RequestSetSkpKey;
        public event EventHandler<EventBrokerArgs<List<UseNotifactionMode>>> SystemMessageEvent;
        public event EventHandler<EventBrokerArgs<UserLoginMode>> RequestUserLoginEvent;
        public event EventHandler<EventBrokerArgs<T_RegSkpxx>> RequestRegSkpEvent;
        #endregion
    }
}
