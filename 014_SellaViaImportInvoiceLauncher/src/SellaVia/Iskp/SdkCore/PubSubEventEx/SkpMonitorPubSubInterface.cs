/*
 * Declares the DownCreateDzfp topic contract: a publisher event and a subscriber handler bound by
 * the same topic URI, with delivery running synchronously on the publishing thread.
 */
using System;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.SkpSdkApi.DzfpPush;

namespace SellaVia.Iskp.SdkCore.PubSubEventEx
{
    #region 代开发票下载完成
    public interface IPublisherDownCreateDzfp
    {
        [EventPublication("topic://EventTopics.DownCreateDzfp")]
        event EventHandler<EventBrokerArgs<DownCreateDzfpMode>> DownCreateDzfpFpEvent;
    }

    public interface ISubscriberDownCreateDzfp : IRegisterEvent
    {
        /// <summary>
        /// The topic must match the publication string exactly, or this handler is never called.
        /// </summary>
        [EventSubscription("topic://EventTopics.DownCreateDzfp", typeof(OnPublisher))]
        void HandleDownCreateDzfp(object sender, EventBrokerArgs<DownCreateDzfpMode> eventArgs);
    }
    #endregion 
}
