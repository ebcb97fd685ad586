/*
 * Handles SysLogMsg with a SysLogMsgMode on a background thread, so the logging work does not hold
 * up the component that published the message.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.SysData;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberSysLogMsg:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.SysLogMsg", typeof(OnBackground))]
        void HandleSysLogMsg(object sender, EventBrokerArgs<SysLogMsgMode> eventArgs);
    }
}
