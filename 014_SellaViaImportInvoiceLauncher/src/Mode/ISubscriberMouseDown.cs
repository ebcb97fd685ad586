/*
 * Receives mouse-down events published on the MouseDown topic. OnBackground delivers them on a
 * background thread, so any UI work in HandleMouseDown must be marshalled to the control's thread.
 */
using System.Windows.Forms;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// Painter 窗体中捕获 鼠标事件
    /// </summary>
    public interface ISubscriberMouseDown : IRegisterEvent
    {

        [EventSubscription("topic://EventTopics.MouseDown", typeof(OnBackground))]
        void HandleMouseDown(object sender, EventBrokerArgs<MouseEventArgs> eventArgs);

    }
}
