/*
 * Fetches published messages of four types from an HTTP service and fans them out as events. On
 * user load, types "1" to "4" are requested for an anonymous user and, for a tax-device login,
 * again for that user. Other events trigger a single type, or inject a rush-pay notice as type
 * "3". Each fetched batch goes through a per-user, per-type BaseMsgBussiness store and is
 * published as a list event for its type. The entries that AddNotic returns are also shown as
 * pop-ups or dialogs according to their show style.
 */
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Business.HttpSysData;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.UseLoadMsg;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg;
using SellaVia.Common.Util.Helpers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using Newtonsoft.Json;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Common.Util.Mode;

namespace SellaVia.Cszs.PluginServer.SubClientPlugin
{
    [PluginInfo("用户加载Http发布消息类数据服务", PluginType.SubClientPlugin, "1.0.0.0", "dev", true, 1, true)]
    public class UserRequestPubMsgServer:
        ISubClientPlugin,
        ISubscriberUserLoadData,
        IPublisherShowFormNotifaction,
        IPublisherShowPopNotifacion,
        IPublisherAnnouncement,
        IPublisherIDocDate,
        IPublisherInformation,
        IPublisherNotice,
        ISubscriberUserRushPay,
        ISubscriberRequestMsg,
        IPublisherAnnouncementRecently,IPublisherRecentlyInformation
    {
        public PluginInfoAttribute PluginInfo { get; set; }
        public AbstractPluginHost PluginHost { get; set; }

        /// <summary>
        /// Anonymous messages are fetched first, whatever the login type. The login's own messages
        /// follow only for a tax-device login; other logins get nothing further here.
        /// </summary>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            var userLogin = UserLoginMode.GetAnonymousUserLoginMode();
            // i runs from 1 to 4, giving the message type strings "1" through "4".
            for (int i = 1; i < 5; i++)
            {
                LoadUserMessage(userLogin, i.ToString());
            }
            var userLog = eventArgs.Data.Message;
            if (userLog.LoginType != LoginTypeEnum.SkpLoginType) return;
            for (int i = 1; i < 5; i++)
            {
                LoadUserMessage(userLog, i.ToString());
            }
        }

        public void LoadUserMessage(UserLoginMode userLogin, string messageType)
        {
            // A null login is ignored silently, which also covers HandleRequestMsg passing a null
            // user.
            if (userLogin == null) return;
            try
            {
                RequestPubMessage request = new RequestPubMessage();
                //编码0非企业(匿名用户)，1企业，2税务云用户
                var dqfs = "0";
                // Only a tax-device login adds its taxpayer, device and tax-office identifiers;
                // any other login sends code "0" without them.
                if (userLogin.LoginType == LoginTypeEnum.SkpLoginType)
                {
                    dqfs = "1";
                    request.nsrsbh = userLogin.RegSkpxx.nsrsbh;
                    request.skpbh = userLogin.RegSkpxx.skpbh;
                    request.swjgdm = userLogin.RegSkpxx.swjgdm;
                }
                // The request field carries the local code computed above.
                request.dqfs = dqfs;
                request.pcGuid = ConfigBusiness.GetPcGuidParam();
                // Built from userLogin.RegSkpxx for every login type, the anonymous one included.
                var sysHttps = new DoGetPubMessage(userLogin.RegSkpxx, request);
                var NoticeModes = new List<GeneralMsgMode>();
                sysHttps.MsgResource = new MsgResource();
                sysHttps.MsgResource.msg_type = messageType;
                var result = sysHttps.SendRequest();
                // A failed request ends quietly, with no event and no log entry.
                if (!result.result) return;
                // The cast throws if the reply is of another type, and the catch below logs that
                // as a warning.
                MsgReplyWarper replay = (MsgReplyWarper)result;
                // Decodes the payload in place; replay.data is read only after this call.
                replay.DecodeData();
                if (replay.data == null || replay.data.Count == 0) return;
                // TranMsg receives the device number and the dqfs code computed above.
                var ents = DoGetPubMessage.TranMsg(replay.data, false,userLogin.RegSkpxx.skpbh, dqfs);
                NoticeModes.AddRange(ents);
                // Only the branch matching messageType runs, and it keeps just the entries whose
                // MsgType equals that type. A type outside "1" to "4" is fetched but publishes
                // nothing.
                if (messageType == "1") PubAnnouncementEventMsg(NoticeModes.FindAll(p=>p.MsgType=="1").ToList(), "1", userLogin);
                if (messageType == "2") PubInformationEventMsg(NoticeModes.FindAll(p => p.MsgType == "2").ToList(),"2", userLogin);
                if (messageType == "3") PubNoticeMsg(NoticeModes.FindAll(p => p.MsgType == "3").ToList(),"3", userLogin);
                if (messageType == "4") PubDocDataEventMsg(NoticeModes.FindAll(p => p.MsgType == "4").ToList(), "4", userLogin);
            }
            catch (Exception ex)
            {
               // Any failure from the request through publishing is logged as a warning and not
               // rethrown. One failing type therefore does not stop the caller's loop over the
               // others.
               PluginHost.Logger.Warn("获取消息失败：" + ex.ToString());
            }
          
        }
        /// <summary>
        /// Show-style "1" entries are sent together as one form-notification event. Nothing is
        /// raised when none match or nothing subscribes.
        /// </summary>
        public void PubDialogMsg( List<GeneralMsgMode> noticeModes,UserLoginMode userLogin)
        {
            var dialogNoticeModes = noticeModes.FindAll(p => p.MsgShowStyle == "1").ToList();
            if (ShowFormNotifactionEvent != null&& dialogNoticeModes.Count>0)
            {
                var dialogs = new List<UseNotifactionMode>();
                foreach (var note in dialogNoticeModes)
                {
                    dialogs.Add(new UseNotifactionMode(userLogin,note));
                }
                ShowFormNotifactionEvent(this, new EventBrokerArgs<List<UseNotifactionMode>> (new MessageData<List<UseNotifactionMode>>(dialogs)));
            }
        }
        /// <summary>
        /// Each show-style "2" entry becomes its own pop-up event. Entries with any other style are
        /// neither popped up nor shown in a dialog.
        /// </summary>
        public void PubPopMsg(List<GeneralMsgMode> noticeModes, UserLoginMode userLogin)
        {
            var popNoticeModes = noticeModes.FindAll(p => p.MsgShowStyle == "2").ToList();
            foreach(var pop in popNoticeModes)
            {
                if (ShowPopNotifacionEvent != null)
                {
                    ShowPopNotifacionEvent(this, new EventBrokerArgs<UseNotifactionMode>(new MessageData<UseNotifactionMode>(new UseNotifactionMode(userLogin, pop))));
                }
            }
        }
        public event EventHandler<EventBrokerArgs<UserMsgMode>> NoticeEvent;

        /// <summary>
        /// The whole incoming batch is published on NoticeEvent when it is non-empty. Pop-ups and
        /// dialogs, however, come only from the list AddNotic returns, so entries left out of it
        /// are listed but not shown.
        /// </summary>
        public void PubNoticeMsg(List<GeneralMsgMode> noticeModes,string msgType, UserLoginMode userLogin)
        {
            var manager = new BaseMsgBussiness(userLogin,msgType);
            List<GeneralMsgMode> todayNotics = null;
            var sendModel = new UserMsgMode(userLogin, noticeModes);
            // AddNotic runs before LoadGeneralMsgs here, as in the announcement and information
            // publishers.
            todayNotics = manager.AddNotic(userLogin, noticeModes);
            manager.LoadGeneralMsgs(userLogin);
            if (NoticeEvent != null&&noticeModes.Count>0)
            {
                NoticeEvent(this, new EventBrokerArgs<UserMsgMode>(new MessageData<UserMsgMode>(sendModel)));
            }
            if (todayNotics != null && todayNotics.Count > 0)
            {
                // Pop-ups are raised before the dialog event for the same entries.
                PubPopMsg(todayNotics, userLogin);
                PubDialogMsg(todayNotics, userLogin);
            }
        }
        public event EventHandler<EventBrokerArgs<UserMsgMode>> AnnouncementEvent;
        /// <summary>
        /// Follows the same flow as PubNoticeMsg, then also sends up to six stored messages as the
        /// recent announcements.
        /// </summary>
        public void PubAnnouncementEventMsg(List<GeneralMsgMode> noticeModes, string msgType, UserLoginMode userLogin)
        {
            var manager = new BaseMsgBussiness(userLogin, msgType);
            List<GeneralMsgMode> todayNotics = null;
            var sendModel = new UserMsgMode(userLogin, noticeModes);
            todayNotics=manager.AddNotic(userLogin,noticeModes);
            manager.LoadGeneralMsgs(userLogin);
            if (AnnouncementEvent != null&&noticeModes.Count>0)
            {
                AnnouncementEvent(this, new EventBrokerArgs<UserMsgMode>(new MessageData<UserMsgMode>(sendModel)));
            }
            if (todayNotics != null && todayNotics.Count > 0)
            {
                 PubPopMsg(todayNotics, userLogin);
                 PubDialogMsg(todayNotics, userLogin);
            }
            // Unread messages are preferred; when none is unread, the whole stored list is used
            // instead.
            var notReads = manager.GeneralMsgs.FindAll(p => !p.IsRead);
            if (notReads.Count == 0) notReads = manager.GeneralMsgs;
            var len = notReads.Count;
            List < GeneralMsgMode > sendNoticeModes;
            // With more than twelve candidates, the last six are taken; with twelve or fewer, the
            // first six. For example, 15 candidates give Skip(9), items 10 to 15; 10 give items 1
            // to 6; 3 give all three.
            if (len - 6 > 6) {
                sendNoticeModes = notReads.Skip(len - 6).ToList();
            }
            else
            {
                sendNoticeModes=notReads.Take(6).ToList();
            }
            var model = new UserMsgMode(userLogin, sendNoticeModes);
            // The recent event is raised even when the chosen list is empty.
            if (AnnouncementRecentlyEvent != null)
            {
                AnnouncementRecentlyEvent(this, new EventBrokerArgs<UserMsgMode>(new MessageData<UserMsgMode>(model)));
            }
        }
        public event EventHandler<EventBrokerArgs<UserMsgMode>> IDocDateEvent;
        /// <summary>
        /// Unlike the other publishers, this one loads the stored messages before AddNotic and
        /// sends no recent list.
        /// </summary>
        public void PubDocDataEventMsg(List<GeneralMsgMode> noticeModes, string msgType, UserLoginMode userLogin)
        {
            List<GeneralMsgMode> todayNotics = null;
            var manager = new BaseMsgBussiness(userLogin, msgType);
            manager.LoadGeneralMsgs(userLogin);
            var sendModel = new UserMsgMode(userLogin, noticeModes);
            todayNotics=manager.AddNotic(userLogin, noticeModes);
            if (IDocDateEvent != null&&noticeModes.Count>0)
            {
                IDocDateEvent(this, new EventBrokerArgs<UserMsgMode>(new MessageData<UserMsgMode>(sendModel)));
            }
            if (todayNotics != null && todayNotics.Count > 0)
            {
                PubPopMsg(todayNotics, userLogin);
                PubDialogMsg(todayNotics, userLogin);
            }
        }
        public event EventHandler<EventBrokerArgs<UserMsgMode>> InformationEvent;
        public void PubInformationEventMsg(List<GeneralMsgMode> noticeModes, string msgType, UserLoginMode userLogin)
        {
            var manager = new BaseMsgBussiness(userLogin, msgType);
            List<GeneralMsgMode> todayNotics = null;
            var sendModel = new UserMsgMode(userLogin, noticeModes);
            todayNotics = manager.AddNotic(userLogin, noticeModes);
            manager.LoadGeneralMsgs(userLogin);
            if (InformationEvent != null && noticeModes.Count > 0)
            {
                InformationEvent(this, new EventBrokerArgs<UserMsgMode>(new MessageData<UserMsgMode>(sendModel)));
            }
            if (todayNotics != null && todayNotics.Count > 0)
            {
                PubPopMsg(todayNotics, userLogin);
                PubDialogMsg(todayNotics, userLogin);
            }
            // Uses the same recent-list selection as announcements: unread first, otherwise all,
            // with the same six-item rule.
            var notReads = manager.GeneralMsgs.FindAll(p => !p.IsRead);
            if (notReads.Count == 0) notReads = manager.GeneralMsgs;
            var len = notReads.Count;
            List<GeneralMsgMode> sendNoticeModes;
            if (len - 6 > 6)
            {
                sendNoticeModes = notReads.Skip(len - 6).ToList();
            }
            else
            {
                sendNoticeModes = notReads.Take(6).ToList();
            }
            var model = new UserMsgMode(userLogin, sendNoticeModes);
            if (InformationRecentlyEvent != null)
            {
                InformationRecentlyEvent(this, new EventBrokerArgs<UserMsgMode>(new MessageData<UserMsgMode>(model)));
            }
        }

        public void HandleRushPayData(object sender, EventBrokerArgs<RushPayDataRequestMode> eventArgs)
        {
            // Builds a single stored message from the rush-pay request and publishes it as a type
            // "3" notice for the request's login, without any HTTP fetch.
            var ent = GeneralMsgMode.GetNotice(eventArgs.Data.Message);
            var newNoticeModes = new List<GeneralMsgMode>();
            newNoticeModes.Add(ent);
            PubNoticeMsg(newNoticeModes, "3",eventArgs.Data.Message.UserLogin);
        }

        public void HandleRequestMsg(object sender, EventBrokerArgs<RequestMsgMode> eventArgs)
        {
            // Fetches only the requested type for the requested login, through the same path the
            // load handler uses.
            LoadUserMessage(eventArgs.Data.Message.UserLogin, eventArgs.Data.Message.MessageType);
        }

        /// <summary>
        /// Raised only by PubAnnouncementEventMsg, carrying its up-to-six selection.
        /// </summary>
        public event EventHandler<EventBrokerArgs<UserMsgMode>> AnnouncementRecentlyEvent;

        /// <summary>
        /// Raised only by PubInformationEventMsg, carrying its up-to-six selection.
        /// </summary>
        public event EventHandler<EventBrokerArgs<UserMsgMode>> InformationRecentlyEvent;

        /// <summary>
        /// Raised by PubDialogMsg, with one list per call.
        /// </summary>
        public event EventHandler<EventBrokerArgs<List<UseNotifactionMode>>> ShowFormNotifactionEvent;

        /// <summary>
        /// Raised by PubPopMsg, once per pop-up message.
        /// </summary>
        public event EventHandler<EventBrokerArgs<UseNotifactionMode>> ShowPopNotifacionEvent;
    }
}
