/*
 * Handles the ReplyUploadInstatllState bool on a background thread. The request on
 * RequestUploadInstatllState carries a string instead.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberReplyUploadInstatllState
    {
        [EventSubscription("topic://EventTopics.ReplyUploadInstatllState", typeof(OnBackground))]
        void HandleReplyUploadInstatllState(object sender, EventBrokerArgs<bool> eventArgs);
    }
}
