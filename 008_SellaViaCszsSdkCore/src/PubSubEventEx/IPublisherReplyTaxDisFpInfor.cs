/*
 * Publishes ReplyTaxDisFpInfor with a GpxxJssjcxWarperMode from the SkpSdkApi namespace.
 * ISubscriberReplyTaxDisFpInfor receives it on a background thread.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherReplyTaxDisFpInfor:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ReplyTaxDisFpInfor")]
        event EventHandler<EventBrokerArgs<GpxxJssjcxWarperMode>> ReplyTaxDisFpInforEvent;
    }
}
