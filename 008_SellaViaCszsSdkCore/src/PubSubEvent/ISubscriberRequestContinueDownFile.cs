using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 请求继续下载文件
    /// </summary>
    public interface ISubscriberRequestContinueDownFile : IRegisterEvent
    {
        /// <summary>
        /// 请求继续下载文件
        /// </summary>        
        [EventSubscription(EventTopics.RequestContinueDownFile, typeof(OnBackground))]
        void HandleRequestContinueDownFile(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs);
    }
}
