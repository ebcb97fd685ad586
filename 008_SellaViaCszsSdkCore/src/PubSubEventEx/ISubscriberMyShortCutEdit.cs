/*
 * Handles MyShortCutEdit with an EditMyShortcutMode on a background thread. Like the matching
 * publisher IPublisherMyShortCutEdit, implementers must also implement IRegisterEvent.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.MyShortcut;
namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberMyShortCutEdit:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.MyShortCutEdit", typeof(OnBackground))]
        void HandleMyShortCutEdit(object sender, EventBrokerArgs<EditMyShortcutMode> eventArgs);
    }
}
