using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 请求设置税控盘口令
    /// </summary>
    public interface IPublisherSetSkpkl : IRegisterEvent
    {
        /// <summary>
        /// 请求设置税控盘口令
        /// </summary>
        [EventPublication(EventTopics.SetSkpkl)]
        event EventHandler<EventBrokerArgs<bool>> RequestSetSkpkl;
    }
}
