/*
 * Handles Information with a UserMsgMode on a background thread. The recent variant uses the
 * separate InformationRecently topic and is received through ISubscriberRecentlyInformation.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface ISubscriberInformation
    {
        [EventSubscription("topic://EventTopics.Information", typeof(OnBackground), typeof(UserMsgSubscriptionMatcher))]
        void HandleInformation(object sender, EventBrokerArgs<UserMsgMode> eventArgs);
    }
}
