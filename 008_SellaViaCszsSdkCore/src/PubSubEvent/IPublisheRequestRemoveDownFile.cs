using System;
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
    /// 请求移除下载文件Publisher
    /// </summary>
    public interface IPublisheRequestRemoveDownFile : IRegisterEvent
    {
        /// <summary>
        /// 请求移除下载文件
        /// </summary>
        [EventPublication(EventTopics.RequestRemoveDownFile)]
        event EventHandler<EventBrokerArgs<List<SingleFileDownMode>>> RequestRemoveDownFileEvent;
    }
}
