/*
 * Event arguments that wrap a MessageData. Only the constructor sets Data, and handlers read
 * Data.Message.
 */
using System;

namespace SellaVia.CommonPluginCore.Event
{
    /// <summary>
    /// 事件中心传递的消息参数
    /// </summary>
    public class EventBrokerArgs<T> : EventArgs
    {
        public EventBrokerArgs(MessageData<T> data)
        {
            Data = data;
        }

        public MessageData<T> Data { get; private set; }
    }
}
