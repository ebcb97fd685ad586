/*
 * Declares the LeavePluginModule publication. The string payload is a tab name, which TablePlugin
 * compares with PluginInfo.Name to decide who leaves.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 离开模块
    /// </summary>
    public interface IPublisherLeavePluginModule : IRegisterEvent
    {
        [EventPublication(AbstractEventTopics.LeavePluginModule)]
        event EventHandler<EventBrokerArgs<string>> LeavePluginModuleModuleEvent;
    }
}
