using System.Collections.Generic;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
   /// <summary>
   /// 集中展开消息提示框
   /// </summary>
    public interface ISubscriberShowFormNotifaction: IRegisterEvent
    {
        /// <summary>
        /// 展开方窗口
        /// </summary>
        [EventSubscription(EventTopics.ShowFormNotifaction, typeof(OnBackground))]
        void HandleShowFormNotifaction(object sender, EventBrokerArgs<List<UseNotifactionMode>> eventArgs);
    }
}
