/*
 * Handles the RequestUploadInstatllState string payload on a background thread. The handler method
 * is declared as HandleRequestUserLogin, and implementers must provide it under that name.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberRequestUploadInstatllState:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.RequestUploadInstatllState", typeof(OnBackground))]
        void HandleRequestUserLogin(object sender, EventBrokerArgs<string> eventArgs);
    }

}
