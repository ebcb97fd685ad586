using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 下载文件
    /// </summary>
    public interface ISubscriberRequestDownFile : IRegisterEvent
    {
        /// <summary>
        /// 请求下载文件
        /// </summary>
        [EventSubscription(EventTopics.RequestDownFile, typeof(OnPublisher))]
        void HandleRequestDownFile(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs);
    }
}
