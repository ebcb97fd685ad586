using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 软件连接盘的状态(一旦连接成功,无法手动断开，只能通过物理方式断开)
    /// 改时间请求退出软件
    /// </summary>
    public interface IPublisherFaxDiscConnectState
    {

        /// <summary>
        /// 发票盘的连接状态改变了
        /// </summary>
        [EventPublication(EventTopics.FaxDiscConnectState)]
        event EventHandler<EventBrokerArgs<bool>> FaxDiscConnectStateEvent;
    }
}
