using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 用户保存配置信息
    /// </summary>
    public interface ISubscriberSaveUserSeting : IRegisterEvent
    {
        /// <summary>
        /// 请求用户保存配置信息
        /// </summary>
        [EventSubscription(EventTopics.SaveUserSeting, typeof(OnBackground))]
        void HandleSaveUserSeting(object sender, EventBrokerArgs<bool> eventArgs);
    }
}
