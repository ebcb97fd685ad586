/*
 * Declares the NavigationToModule publication. The TabNavigationMode payload picks the tab by name
 * and carries the parameter its control receives.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 导航到模块
    /// </summary>
    public interface IPublisherNavigationPluginModule : IRegisterEvent
    {
        [EventPublication(AbstractEventTopics.NavigationToModule)]
        event EventHandler<EventBrokerArgs<TabNavigationMode>> NavigationToModuleEvent;
    }
}
