using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 文件大小
    /// </summary>
    public interface IPublisherRequestFileSize : IRegisterEvent
    {
        /// <summary>
        /// 请求文件大小
        /// </summary>
        [EventPublication(EventTopics.RequestDownFileSize)]
        event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestFileSizeEvent;
    }
}
