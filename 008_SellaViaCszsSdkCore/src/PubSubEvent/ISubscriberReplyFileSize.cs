using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 回复文件大小
    /// </summary>
    public interface ISubscriberReplyFileSize : IRegisterEvent
    {
        /// <summary>
        /// 回复文件大小
        /// </summary>
        [EventSubscription(EventTopics.ReplyDownFileSize, typeof(OnBackground))]
        void HandleReplyFileSize(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs);
    }
}
