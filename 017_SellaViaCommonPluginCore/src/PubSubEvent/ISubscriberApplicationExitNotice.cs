/*
 * Subscribes to ApplicationExitNotice with the OnPublisher handler, so the implementation runs
 * synchronously on the thread that raised the notice.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 系统退出通知
    /// </summary>
    public interface ISubscriberApplicationExitNotice : IRegisterEvent
    {
        [EventSubscription(AbstractEventTopics.ApplicationExitNotice, typeof(OnPublisher))]
        void HandleApplicationExitNotice(object sender, EventBrokerArgs<string> eventArgs);
    }
}
