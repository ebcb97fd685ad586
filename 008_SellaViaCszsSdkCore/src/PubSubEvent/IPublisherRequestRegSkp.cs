using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 请求注册税控盘
    /// </summary>
    public interface IPublisherRequestRegSkp
    {
        /// <summary>
        /// 请求注册税控盘
        /// </summary>
        [EventPublication(EventTopics.RequestRegSkpEvent)]
        event EventHandler<EventBrokerArgs<T_RegSkpxx>> RequestRegSkpEvent;

    }
}
