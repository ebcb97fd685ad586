using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 下载状态订阅
    /// 2015-1-23
    /// </summary>
    public interface ISubscriberDownStateChange : IRegisterEvent
    {
        /// <summary>
        ///请求下载状态订阅信息
        /// </summary>
        [EventSubscription(EventTopics.DownStateChange, typeof(OnBackground))]
        void HandleDownStateChange(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs);
    }

}
