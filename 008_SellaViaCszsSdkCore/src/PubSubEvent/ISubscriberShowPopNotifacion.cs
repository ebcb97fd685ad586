using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 弹出通知提示框
    /// </summary>
    public interface ISubscriberShowPopNotifacion:IRegisterEvent
    {
        /// <summary>
        /// 展开方窗口
        /// </summary>
        [EventSubscription(EventTopics.ShowNotifacion, typeof(OnBackground))]
        void HandleShowPopNotifacion(object sender, EventBrokerArgs<UseNotifactionMode> eventArgs);
    }
}
