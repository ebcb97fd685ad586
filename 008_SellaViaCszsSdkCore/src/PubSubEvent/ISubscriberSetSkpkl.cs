using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 请求设置税控盘口令
    /// </summary>
    public interface ISubscriberSetSkpkl : IRegisterEvent
    {
        /// <summary>
        /// 请求设置税控盘口令
        /// </summary>
        [EventSubscription(EventTopics.SetSkpkl, typeof(OnPublisher))]
        void HandleSetSkpkl(object sender, EventBrokerArgs<bool> eventArgs);
    }
}
