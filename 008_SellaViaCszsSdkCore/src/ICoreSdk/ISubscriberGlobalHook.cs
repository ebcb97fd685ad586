/*
 * The subscriber side of the GlobalHook topic. OnBackground makes the broker run HandleGlobalHook
 * on a background thread, so implementations that touch WinForms controls must marshal back to the
 * UI thread.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.ICoreSdk
{
    public interface ISubscriberGlobalHook
    {
        /// <summary>
        /// 全局的勾子
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        [EventSubscription(EventTopics.GlobalHook, typeof(OnBackground))]
        void HandleGlobalHook(object sender, EventBrokerArgs<bool> eventArgs);
    }
}
