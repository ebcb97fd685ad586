/*
 * One static EventBroker per application domain, so publishers and subscribers registered through
 * GetSingleton share topics.
 */
using Appccelerate.EventBroker;

namespace SellaVia.CommonPluginCore.Event
{
    /// <summary>
    /// 进程内唯一的事件中心
    /// </summary>
    public static class EventBrokerHelper
    {
        private static readonly EventBroker _eventBroker = new EventBroker();

        public static EventBroker GetSingleton()
        {
            return _eventBroker;
        }
    }
}
