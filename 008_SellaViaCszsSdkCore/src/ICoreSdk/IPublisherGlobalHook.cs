/*
 * Declares the publisher side of the GlobalHook topic, raising a bool that ISubscriberGlobalHook
 * handlers receive through the broker.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;


namespace SellaVia.Cszs.SdkCore.ICoreSdk
{
    public interface IPublisherGlobalHook
    {
        /// <summary>
        /// 全局勾子的
        /// </summary>

        [EventPublication(EventTopics.GlobalHook)]
        event EventHandler<EventBrokerArgs<bool>> GlobalHookEvent;
    }
}
