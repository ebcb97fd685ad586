/*
 * Subscribes to ReComeInNavigationToModule with OnPublisher. The handler runs synchronously on the
 * publisher's thread, and TablePlugin passes Param only to extended controls.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 再次进入当前模块
    /// </summary>
    public interface ISubscriberReComeInNavigationPluginModule : IRegisterEvent
    {
        [EventSubscription(AbstractEventTopics.ReComeInNavigationToModule, typeof(OnPublisher))]
        void HandleReComeInNavigationToModule(object sender, EventBrokerArgs<TabNavigationMode> eventArgs);
    }
}
