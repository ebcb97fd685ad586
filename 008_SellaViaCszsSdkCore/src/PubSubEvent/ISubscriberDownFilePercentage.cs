using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 下载进度回调
    /// </summary>
    public interface ISubscriberDownFilePercentage : IRegisterEvent
    {
        /// <summary>
        /// 下载文件进度回调
        /// </summary>
        [EventSubscription(EventTopics.DownFilePercentage, typeof(OnBackground))]
        void HandleDownFilePercentage(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs);
    }
}
