using System;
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
    public interface IPublisheRequestContinueDownFile : IRegisterEvent
    {
        /// <summary>
        /// 请求继续下载文件
        /// </summary>        
        [EventPublication(EventTopics.RequestContinueDownFile)]
        event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestContinueDownFileEvent;
    }
}
