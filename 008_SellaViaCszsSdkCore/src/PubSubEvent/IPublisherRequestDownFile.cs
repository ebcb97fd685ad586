using System;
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
    public interface IPublisherRequestDownFile : IRegisterEvent
    {
        /// <summary>
        /// 请求下载文件
        /// </summary>
        [EventPublication(EventTopics.RequestDownFile)]
        event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestDownFileEvent;
    }
}
