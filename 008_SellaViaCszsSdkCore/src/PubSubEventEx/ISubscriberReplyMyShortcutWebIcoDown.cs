/*
 * Handles ReplyMyShortcutWebIcoDown with a RequesDownWebIcoMode on a background thread. The method
 * is named HandlerReplyMyShortcutWebIcoDown, and implementers must provide it under that exact
 * name.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.MyShortcut;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberReplyMyShortcutWebIcoDown:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.ReplyMyShortcutWebIcoDown", typeof(OnBackground))]
        void HandlerReplyMyShortcutWebIcoDown(object sender, EventBrokerArgs<RequesDownWebIcoMode> eventArgs);
    }
}
