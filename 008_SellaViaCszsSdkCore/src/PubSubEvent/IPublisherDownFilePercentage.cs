using System;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 下载进度回调
    /// </summary>
    public interface IPublisherDownFilePercentage : IRegisterEvent
    {
        /// <summary>
        /// 下载文件进度回调
        /// </summary>
        [EventPublication(EventTopics.DownFilePercentage)]
        event EventHandler<EventBrokerArgs<SingleFileDownMode>> DownFilePercentageEvent;
    }
}
