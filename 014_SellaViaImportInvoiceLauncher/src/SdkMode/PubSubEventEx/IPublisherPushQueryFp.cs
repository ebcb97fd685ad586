/*
 * Publishes PushQueryFpMode messages on the PushQueryFp topic through PushQueryFpEvent; the broker
 * links subscribers to it only by this exact topic string.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.SkpSdkApi.DzfpPush;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx
{
    /// <summary>
    /// 推送发票
    /// </summary>
    public interface IPublisherPushQueryFp : IRegisterEvent
    {

        [EventPublication("topic://EventTopics.PushQueryFp")]
        event EventHandler<EventBrokerArgs<PushQueryFpMode>> PushQueryFpEvent;


    }
}
