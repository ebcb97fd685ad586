using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 系统加载事件处理
    /// </summary>
    public interface IPublisherSysLoadFinish : IRegisterEvent
    {
        /// <summary>
        /// 系统加载完成了
        /// </summary>
        [EventPublication(EventTopics.SysLoadFinish)]
        event EventHandler<EventBrokerArgs<bool>> RequestSysLoadFinishEvent;
    }
}
