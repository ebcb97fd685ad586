/*
 * Gathers, for a logged-in user, the tax device's invoicing deadline and purchase information for
 * each invoice type, and publishes them together as one reply event. Two events trigger the same
 * load: the user-load-data event and an explicit request event. Both ignore logins whose type is
 * not User, and the request handler also ignores a null login. LoadTaxFpData queries the device
 * twice per invoice type. It stops at the first failed query and publishes a system message. It
 * still replies with whatever types succeeded before the failure. PublishMessage wraps one text
 * message as a single-item notification list.
 */
using System;
using System.Collections.Generic;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Common.Util.Mode;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Mode.Notice;

using SellaVia.Cszs.SdkCore.PubSubEventEx;

namespace SellaVia.Cszs.PluginServer.SubClientPlugin
{
    [PluginInfoAttribute("盘发票信息请求发布服务", PluginType.SubServer, "1.0.0.0", "dev", true, 1, true)]
    public class TaxDisFpInforServer : ISubClientPlugin, ISubscriberUserLoadData, IPublisherSystemMessage,IPublisherReplyTaxDisFpInfor, IRegisterEvent,ISubscriberRequestTaxDisFpInfor
    {
        public PluginInfoAttribute PluginInfo { get; set; }

        public AbstractPluginHost PluginHost { get; set; }

        /// <summary>
        /// formAddress becomes the notification's sender label and subject its body; with no
        /// subscribers the call does nothing.
        /// </summary>
        public void PublishMessage(string formAddress, string subject)
        {
            if (SystemMessageEvent == null)//当存在订阅者的时候才进行发布
            {

                return;
            }
            List<UseNotifactionMode> notifactionList = new List<UseNotifactionMode>();
            UseNotifactionMode notife = new UseNotifactionMode(null, new NotifactionMode { Body = subject, FormAddress = formAddress });
            notifactionList.Add(notife);

            SystemMessageEvent(this, new EventBrokerArgs<List<UseNotifactionMode>>(new MessageData<List<UseNotifactionMode>>(notifactionList)));
        }

        #region ISubscriberRequestTaxDisFpInfor 成员
        //发布系统消息
        public event EventHandler<EventBrokerArgs<List<UseNotifactionMode>>> SystemMessageEvent;
        //回复盘中发票信息
        public event EventHandler<EventBrokerArgs<GpxxJssjcxWarperMode>> ReplyTaxDisFpInforEvent;
        //请求盘中发票信息
        public void HandleRequestTaxDisFpInfor(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {

            UserLoginMode userLogin = eventArgs.Data.Message;
            if (userLogin == null || userLogin.LoginType != LoginTypeEnum.User)
            {
                return; //用户未登录
            }
            LoadTaxFpData(eventArgs.Data.Message);

        }
        /// <summary>
        /// 加载发票信息
        /// </summary>
        /// <param name="userLogin"></param>
        public void LoadTaxFpData(UserLoginMode userLogin)
        {
            // The two lists grow together, one entry per successful invoice type, so index i in
            // each refers to the same type.
            List<JKSJCXReply> jkSJCXReplyList = new List<JKSJCXReply>(); ;
            List<FpGpxx> gpxxJssjcxWarperMode = new List<FpGpxx>();
            foreach (var fplx in userLogin.Fplxdms)//加载发票数据
            {

                JKSJCXReply jkReply = null;
                jkReply = AccessSkpHelper.GetJKSJCXReply(userLogin.RegSkpxx.nsrsbh,
                                          userLogin.RegSkpxx.skpbh, fplx, userLogin.yhcs.Skpkl, userLogin.yhcs.keypwd);
                // Any return code other than "00000000" counts as failure. The break skips every
                // remaining type: with three types where the second fails, the reply holds only
                // the first type.
                if (jkReply.returncode != "00000000")
                {//某个发票种类出现异常
                    PublishMessage("系统提示", "获取设备开票截止日期失败：" + jkReply.returnmsg + ",如果变更过Usb口与税控盘的连接，请重启程序后再试!"); break;
                }

                FpGpxx jsSJCXReply = AccessSkpHelper.GetGpxxcxReply(userLogin.RegSkpxx.nsrsbh,
                       userLogin.RegSkpxx.skpbh, fplx, userLogin.yhcs.Skpkl, userLogin.yhcs.keypwd);
                // The same failure rule applies to the purchase query, and a failure here also
                // drops this type's already-successful deadline reply, because neither reply has
                // been added yet.
                if (jsSJCXReply.returncode != "00000000")
                {
                    PublishMessage("系统提示", "获取购票信息失败：" + jsSJCXReply.returnmsg); break;
                }
                jkSJCXReplyList.Add(jkReply);
                // The deadline from the first query is copied onto the purchase record, so each
                // FpGpxx in the reply carries its own type's deadline.
                jsSJCXReply.kpjzsj = jkReply.kpjzsj;
                gpxxJssjcxWarperMode.Add(jsSJCXReply);
            }
            // The reply is published even when both lists are empty, for example when the user has
            // no invoice types or the first type fails.
            if (ReplyTaxDisFpInforEvent != null)
            {
                GpxxJssjcxWarperMode gpModel = new GpxxJssjcxWarperMode(jkSJCXReplyList, gpxxJssjcxWarperMode);
                ReplyTaxDisFpInforEvent(this, new EventBrokerArgs<GpxxJssjcxWarperMode>(new MessageData<GpxxJssjcxWarperMode>(gpModel)));
            }

        }
        #endregion

        #region ISubscriberUserLoadData 成员

        /// <summary>
        /// This is the second entry point into LoadTaxFpData; it runs after the user's data has
        /// been loaded.
        /// </summary>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            //要收集每个开票点的购票信息和开票截止日期
            if (eventArgs.Data.Message.LoginType != LoginTypeEnum.User)
            {
                return; //用户未登录
            }
            //加已登录时才处理

            LoadTaxFpData(eventArgs.Data.Message);
        }

        #endregion

    }
}
