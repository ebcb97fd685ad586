/*
 * Publishes ReplyMyShortcutWebIcoDown with a RequesDownWebIcoMode, the same payload type that the
 * RequestMyShortcutWebIcoDown topic carries. Subscribers receive it on a background thread.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.MyShortcut;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherReplyMyShortcutWebIcoDown:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ReplyMyShortcutWebIcoDown")]
        event EventHandler<EventBrokerArgs<RequesDownWebIcoMode>> ReplyMyShortcutWebIcoDownEvent;

    }
}
