/*
 * Receives UserLoadData with a UserLoginMode on a background thread. UserLoginSubscriptionMatcher
 * is consulted for each subscriber and can keep a given handler from being called.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.EventMatcher;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    public interface ISubscriberUserLoadData
    {
        [EventSubscription("topic://EventTopics.UserLoadData", typeof(OnBackground), typeof(UserLoginSubscriptionMatcher))]
        void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs);
    }
}
