/*
 * Handles the ReadMsg topic, published by IPublisherRecentReadMsg, synchronously on the
 * publisher's thread. Its payload type, GeneralMsgMode, is shared with ReadTabMsg.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberRecentReadMsg:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.ReadMsg", typeof(OnPublisher))]
        void HandleRecentReadMsg(object sender, EventBrokerArgs<GeneralMsgMode> eventArgs);
    }
}
