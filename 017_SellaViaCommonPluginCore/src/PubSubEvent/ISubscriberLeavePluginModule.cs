/*
 * Subscribes to LeavePluginModule with OnPublisher, so the handler runs synchronously on the
 * publisher's thread. TablePlugin implements it and filters by its own tab name.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 离开模块
    /// </summary>
    public interface ISubscriberLeavePluginModule : IRegisterEvent
    {
        [EventSubscription(AbstractEventTopics.LeavePluginModule, typeof(OnPublisher))]
        void HandleLeavePluginModule(object sender, EventBrokerArgs<string> eventArgs);
    }
}
