using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 请求设置税控key
    /// </summary>
    public interface ISubscriberSetSkpKey : IRegisterEvent
    {
        /// <summary>
        /// 请求设置税控key
        /// </summary>
        [EventSubscription(EventTopics.SetSkpKey, typeof(OnPublisher))]
        void HandleSetSkpKey(object sender, EventBrokerArgs<UserLoginMode> eventArgs);
    }
}
