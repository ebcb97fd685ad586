using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 请求注册税控盘
    /// </summary>
    public interface ISubscriberRequestRegSkp
    {
        /// <summary>
        /// 请求注册税控
        /// </summary>
        [EventSubscription(EventTopics.RequestRegSkpEvent, typeof(OnPublisher))]
        void HandleRequestRegSkp(object sender, EventBrokerArgs<T_RegSkpxx> eventArgs);
    }
}
