/*
 * Handles UserRushPay with a RushPayDataRequestMode on a background thread.
 * UserRushPaySubscriptionMatcher on this side and the publisher's UserRushPayPublicationMatcher
 * can each stop the call from happening.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.EventMatcher;
using SellaVia.Cszs.Mode.HttpSysData;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberUserRushPay
    {
        [EventSubscription("topic://EventTopics.UserRushPay", typeof(OnBackground), typeof(UserRushPaySubscriptionMatcher))]
        void HandleRushPayData(object sender, EventBrokerArgs<RushPayDataRequestMode> eventArgs);
    }

}
