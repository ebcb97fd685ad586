/*
 * Handles InformationRecently on a background thread. The interface name puts Recently first while
 * the topic puts it last, but both refer to the same channel.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface ISubscriberRecentlyInformation
    {
        [EventSubscription("topic://EventTopics.InformationRecently", typeof(OnBackground), typeof(UserMsgSubscriptionMatcher))]
        void HandleInformationRecently(object sender, EventBrokerArgs<UserMsgMode> eventArgs);
    }
}
