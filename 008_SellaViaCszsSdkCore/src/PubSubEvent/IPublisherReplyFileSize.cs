using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 回复文件大小
    /// </summary>
    public interface IPublisherReplyFileSize : IRegisterEvent
    {
        /// <summary>
        /// 回复文件大小
        /// </summary>
        [EventPublication(EventTopics.ReplyDownFileSize)]
        event EventHandler<EventBrokerArgs<SingleFileDownMode>> ReplyFileSizeEvent;
    }
}
