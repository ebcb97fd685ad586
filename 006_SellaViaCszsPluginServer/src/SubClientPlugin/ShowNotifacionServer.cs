/*
 * Turns three kinds of incoming events into user notifications. Rush-pay requests and system
 * messages become pop-up notices, and invoicing-device deadline data becomes a tax-filing notice.
 * The tax handler saves its notice to a per-user file and compares it with the one saved earlier.
 * That comparison decides between a form notification and a pop-up. Each raise checks for
 * subscribers first, so with none attached the handlers end without effect.
 */
using SellaVia.Common.Util.Mode;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace SellaVia.Cszs.PluginServer.SubClientPlugin
{
    [PluginInfo("弹框消息收集服务", PluginType.SubClientPlugin, "1.0.0.0", "dev", true, 1, true)]
    public class ShowNotifacionServer:
        ISubClientPlugin, ISubscriberReplyTaxDisFpInfor, 
        IPublisherShowPopNotifacion, ISubscriberUserRushPay, ISubscriberSystemMessage, IPublisherShowFormNotifaction
    {
        public PluginInfoAttribute PluginInfo { get; set; }
        public AbstractPluginHost PluginHost { get; set; }

        public event EventHandler<EventBrokerArgs<List<UseNotifactionMode>>> ShowFormNotifactionEvent;

        public event EventHandler<EventBrokerArgs<UseNotifactionMode>> ShowPopNotifacionEvent;

        public void HandleRushPayData(object sender, EventBrokerArgs<RushPayDataRequestMode> eventArgs)
        {
            // Only the body and the source label are set; Subject keeps whatever default
            // NotifactionMode gives it.
            var notifa = new NotifactionMode();
            notifa.Body = eventArgs.Data.Message.Body;
            notifa.FormAddress = "催缴通知检测服务";
            if (ShowPopNotifacionEvent != null)
            {
                // The user for the notice comes from the request message, not from the host's
                // current login.
                ShowPopNotifacionEvent(this, new EventBrokerArgs<UseNotifactionMode>(new MessageData<UseNotifactionMode>(new UseNotifactionMode(eventArgs.Data.Message.UserLogin, notifa))));
            }
        }

        public void HandleSystemMessage(object sender, EventBrokerArgs<List<UseNotifactionMode>> eventArgs)
        {
            // Raises one pop-up event per item, in list order; an empty list raises nothing.
            foreach (var note in eventArgs.Data.Message)
            {
                if (ShowPopNotifacionEvent != null)
                {
                    ShowPopNotifacionEvent(this, new EventBrokerArgs<UseNotifactionMode>(new MessageData<UseNotifactionMode>(note)));
                }
            }
        }

        public void HandleTaxDisFpInforData(object sender, EventBrokerArgs<GpxxJssjcxWarperMode> eventArgs)
        {
            // The login comes from the launcher-host singleton, not from the event, so the notice
            // and its save file belong to whoever is currently logged in there.
            var userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            string body = "";
            foreach (var sj in eventArgs.Data.Message.Jssjcxs)
            {
                if (sj == null) continue;
                // An entry is included when its deadline is now or already past, or falls anywhere
                // in the current calendar month. For example, a deadline later this month is
                // listed, while one next month is not.
                if (sj.kpjzsj <= DateTime.Now || (sj.kpjzsj.Year == DateTime.Now.Year && sj.kpjzsj.Month == DateTime.Now.Month))
                {
                    body += Fplxdm.GetFplxmc(sj.fplxdm) + "设备开票截止：" + sj.kpjzsj.ToString("yyyy-MM-dd") + "；";
                }
            }
            // When no device qualifies, there is no notice and no file write.
            if (body == "") return;
            // Drops the separator left after the last entry, before the fixed greeting prefix and
            // closing text are added.
            body = body.TrimEnd('；');
            body = body.Insert(0, "尊敬的纳税人：\r\n   现检测到开票设备中");
            body += "，根据时间判定各票种已到纳税申报期，请登录开票软件进行进行网上抄报与更新监控数据。网上抄报与更新监控管理数据是每月必须做的操作，对于是否纳税申报根据税务机关核定企业为月报用户还是季报用户决定。\r\n   征收期开票软件抄报与反写流程：登陆开票软件《报税管理》---《网上抄报》---《按票种依次点击上报汇总》---《反写或更新监控管理数据》";
            // Loaded before the SaveFile call below, because that save writes the same path and
            // would replace the earlier notice this comparison needs.
            var oldNotifaction = NotifactionMode.LoadFile(userLogin.GetTaxDeclareFilePath());
            var newNoticeModes = new List<UseNotifactionMode>();
            var noti = new NotifactionMode();
            noti.Subject = "纳税申报通知";
            noti.Body = body;
            noti.FormAddress = "纳税申报通知检测服务";
            noti.SaveFile(userLogin.GetTaxDeclareFilePath());
            var oldUseMode = new UseNotifactionMode(userLogin, noti);
            newNoticeModes.Add(oldUseMode);
            // With no earlier notice, or one whose PublishTime month differs from the current
            // month, the full form notification is raised. Otherwise the same notice goes out only
            // as a pop-up.
            if (oldNotifaction == null || oldNotifaction.PublishTime.Month != DateTime.Now.Month)
            {
                if (ShowFormNotifactionEvent != null)
                {
                    ShowFormNotifactionEvent(this, new EventBrokerArgs<List<UseNotifactionMode>>(new MessageData<List<UseNotifactionMode>>(newNoticeModes)));
                }
            }
            else
            {
                if (ShowPopNotifacionEvent != null)
                {
                    ShowPopNotifacionEvent(this, new EventBrokerArgs<UseNotifactionMode>(new MessageData<UseNotifactionMode>(oldUseMode)));
                }
            }
        }
    }
}
