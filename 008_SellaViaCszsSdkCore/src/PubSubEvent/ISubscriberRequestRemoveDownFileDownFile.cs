using System.Collections.Generic;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 请求移除下载文件
    /// </summary>
    public interface ISubscriberRequestRemoveDownFileDownFile : IRegisterEvent
    {
        /// <summary>
        /// 请求移除下载文件
        /// </summary>
        [EventSubscription(EventTopics.RequestRemoveDownFile, typeof(OnBackground))]
        void HandleRequestRemoveDownFileDownFile(object sender, EventBrokerArgs<List<SingleFileDownMode>> eventArgs);
    }
}
