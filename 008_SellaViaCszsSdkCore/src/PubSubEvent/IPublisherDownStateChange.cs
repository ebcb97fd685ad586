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
    /// 下载状态发布
    /// 2015-1-23
    /// </summary>
    public interface IPublisherDownStateChange : IRegisterEvent
    {
        /// <summary>
        ///请求订阅信息
        /// </summary>
        [EventPublication(EventTopics.DownStateChange)]
        event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestDownStateChangeEvent;
    }
}
