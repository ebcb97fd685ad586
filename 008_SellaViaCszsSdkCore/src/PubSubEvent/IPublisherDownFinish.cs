using System;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 下载进度完成
    /// </summary>
    public interface IPublisherDownFinish : IRegisterEvent
    {
        /// <summary>
        /// 下载完成发布器
        /// </summary>
        [EventPublication(EventTopics.DownFinish)]
        event EventHandler<EventBrokerArgs<SingleFileDownMode>> ReplyDownFinishEvent;
    }
}
