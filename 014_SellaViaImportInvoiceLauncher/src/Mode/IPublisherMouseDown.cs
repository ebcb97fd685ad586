/*
 * Publishes mouse-down MouseEventArgs on the MouseDown topic. ISubscriberMouseDown handles them on
 * a background thread, so handlers must marshal before touching controls.
 */
using System;
using System.Windows.Forms;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    //Painter 窗体中捕获 鼠标事件
    public interface IPublisherMouseDown : IRegisterEvent
    {

        [EventPublication("topic://EventTopics.MouseDown")]
        event EventHandler<EventBrokerArgs<MouseEventArgs>> MouseDownEvent;
    }
}
