/*
 * Payload holder; the parameterless constructor leaves Message at its default, null or zero.
 */
namespace SellaVia.CommonPluginCore.Event
{
    /// <summary>
    /// 消息内容
    /// </summary>
    public class MessageData<T>
    {
        public MessageData()
        {
        }

        public MessageData(T message)
        {
            Message = message;
        }

        public T Message { get; set; }
    }
}
