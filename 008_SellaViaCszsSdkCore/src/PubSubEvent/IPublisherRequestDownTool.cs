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
    /// 请求下载工具文件
    /// </summary>
    public interface IPublisherRequestDownTool : IRegisterEvent
    {
        /// <summary>
        /// 请求下载工具文件
        /// </summary>
        [EventPublication(EventTopics.RequestDownToolFile)]
        event EventHandler<EventBrokerArgs<string>> RequestDownToolEvent;
    }
}
