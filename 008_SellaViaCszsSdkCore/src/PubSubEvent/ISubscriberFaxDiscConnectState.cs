using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 软件连接盘的状态(一旦连接成功,无法手动断开，只能通过物理方式断开)
    /// 改时间请求退出软件
    /// </summary>
    public interface ISubscriberFaxDiscConnectState
    {

        /// <summary>
        /// 发票盘的连接状态改变了
        /// </summary>
        [EventSubscription(EventTopics.FaxDiscConnectState, typeof(OnBackground))]
        void HandleFaxDiscConnectState(object sender, EventBrokerArgs<bool> eventArgs);
    }
}
