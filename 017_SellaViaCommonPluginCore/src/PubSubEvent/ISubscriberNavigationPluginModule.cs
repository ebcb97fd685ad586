/*
 * Subscribes to NavigationToModule with OnPublisher. Every TablePlugin receives each message
 * synchronously and ignores tab names other than its own.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 导航到模块
    /// </summary>
    public interface ISubscriberNavigationPluginModule : IRegisterEvent
    {
        [EventSubscription(AbstractEventTopics.NavigationToModule, typeof(OnPublisher))]
        void HandleNavigationToModule(object sender, EventBrokerArgs<TabNavigationMode> eventArgs);
    }
}
