/*
 * Publishes MyShortCutEdit with an EditMyShortcutMode. The subscriber uses OnBackground, so
 * raising the event does not wait for the edit to be handled.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.MyShortcut;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherMyShortCutEdit:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.MyShortCutEdit")]
        event EventHandler<EventBrokerArgs<EditMyShortcutMode>> MyShortCutEditEvent;
    }
}
