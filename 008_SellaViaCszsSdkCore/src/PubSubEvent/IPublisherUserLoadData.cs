/*
 * Publishes a UserLoginMode on the UserLoadData topic. The attached UserLoginPublicationMatcher
 * delivers it only when the payload equals EventMatcherHelper.SkpLogin, so SkpLogin must already
 * hold that user when raised.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.Event;
using SellaVia.Cszs.SdkCore.EventMatcher;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    public interface IPublisherUserLoadData
    {
        /// <summary>
        /// 请求用户加载数据
        /// </summary>
        [EventPublication(EventTopics.UserLoadData, typeof(UserLoginPublicationMatcher))]
          event EventHandler<EventBrokerArgs<UserLoginMode>> UserLoadDataEvent;
    }
}
