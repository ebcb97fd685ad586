using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 请求设置税控key
    /// </summary>
    public interface IPublisherSetSkpKey : IRegisterEvent
    {
        /// <summary>
        /// 请求设置税控key
        /// </summary>
        [EventPublication(EventTopics.SetSkpKey)]
        event EventHandler<EventBrokerArgs<UserLoginMode>> RequestSetSkpKey;
    }
}
