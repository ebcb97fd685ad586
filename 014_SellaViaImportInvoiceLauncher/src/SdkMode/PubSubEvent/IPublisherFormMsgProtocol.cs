/*
 * Publishes a FormMsgProtocol on the FormMsgProtocol topic through RequestSysLoadFinishEvent;
 * ISubscriberFormMsgProtocol receives it in HandleSysLoadFinish on a background thread.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.Common.Util.Mode;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEvent
{
    /// <summary>
    /// 系统加载完毕，需要外延读取数据
    /// </summary>
    public interface IPublisherFormMsgProtocol : IRegisterEvent
    {

        [EventPublication("topic://EventTopics.FormMsgProtocol")]
        event EventHandler<EventBrokerArgs<FormMsgProtocol>> RequestSysLoadFinishEvent;

    }
}
