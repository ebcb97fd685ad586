/*
 * Handles ReceiveOnlineStateResult with a UserLoginMode on a background thread.
 * ISubscriberUserLoadData receives the same payload type, but unlike it, this subscription has no
 * matcher filtering it.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberOnlineStateResult : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.ReceiveOnlineStateResult", typeof(OnBackground))]
        void HandleOnlineStateResult(object sender, EventBrokerArgs<UserLoginMode> eventArgs);
    }
}
