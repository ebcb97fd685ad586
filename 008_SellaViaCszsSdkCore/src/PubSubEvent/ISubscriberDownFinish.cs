using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 回复下载进度完成
    /// </summary>
    public interface ISubscriberDownFinish : IRegisterEvent
    {
        /// <summary>
        /// 回复下载进度完成
        /// </summary>
        [EventSubscription(EventTopics.DownFinish, typeof(OnBackground))]
        void HandleReplyDownFinish(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs);
    }
}
