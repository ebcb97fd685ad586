using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 文件大小
    /// </summary>
    public interface ISubscriberRequestFileSize : IRegisterEvent
    {
        /// <summary>
        /// 请求文件大小
        /// </summary>
        [EventSubscription(EventTopics.RequestDownFileSize, typeof(OnBackground))]
        void HandleRequestFileSize(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs);
    }
}
