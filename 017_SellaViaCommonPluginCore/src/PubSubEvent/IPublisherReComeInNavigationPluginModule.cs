/*
 * Declares the ReComeInNavigationToModule publication for Appccelerate's event broker. TablePlugin
 * passes its Param only to display controls that implement IPluginTableEx.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 再次进入当前模块
    /// </summary>
    public interface IPublisherReComeInNavigationPluginModule : IRegisterEvent
    {
        [EventPublication(AbstractEventTopics.ReComeInNavigationToModule)]
        event EventHandler<EventBrokerArgs<TabNavigationMode>> ReComeInNavigationToModuleEvent;
    }
}
