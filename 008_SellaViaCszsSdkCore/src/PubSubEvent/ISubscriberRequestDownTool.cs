using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 请求下载工具文件
    /// </summary>
    public interface ISubscriberRequestDownTool : IRegisterEvent
    {
        /// <summary>
        /// 请求下载工具文件
        /// </summary>
        [EventSubscription(EventTopics.RequestDownToolFile, typeof(OnBackground))]
        void HandleRequestDownTool(object sender, EventBrokerArgs<string> eventArgs);
    }
}
