/*
 * Publishes RequestMyShortcutWebIcoDown with a RequesDownWebIcoMode. The reply topic,
 * ReplyMyShortcutWebIcoDown, uses the same payload type, and both subscribers run on a background
 * thread.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.MyShortcut;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherRequestMyShortcutWebIcoDown:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.RequestMyShortcutWebIcoDown")]
        event EventHandler<EventBrokerArgs<RequesDownWebIcoMode>> RequestMyShortcutWebIcoDownEvent;

    }
}
