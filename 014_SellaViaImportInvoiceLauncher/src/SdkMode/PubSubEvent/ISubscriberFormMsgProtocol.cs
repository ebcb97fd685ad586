/*
 * Handles FormMsgProtocol messages from the FormMsgProtocol topic on a background thread. It pairs
 * with the publisher's RequestSysLoadFinishEvent only through that shared topic string, not
 * through the member names.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.Common.Util.Mode;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEvent
{
    /// <summary>
    /// 系统加载完毕，需要外延读取数据
    /// </summary>
    public interface ISubscriberFormMsgProtocol : IRegisterEvent
    {

        [EventSubscription("topic://EventTopics.FormMsgProtocol", typeof(OnBackground))]
        void HandleSysLoadFinish(object sender, EventBrokerArgs<FormMsgProtocol> eventArgs);

    }

}
