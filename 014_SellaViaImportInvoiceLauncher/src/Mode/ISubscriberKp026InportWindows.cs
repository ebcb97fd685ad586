using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// 窗体数据清理
    /// </summary>
    public interface ISubscriberKp026InportWindows : IRegisterEvent
    {

        /// <summary>
        /// The topic must equal IPublisherKp026InportWindows' exact string, which has no prefix.
        /// </summary>
        [EventSubscription("ImportInvoice_InportKp026", typeof(OnBackground))]
        void HandleKp026InportWindows(object sender, EventBrokerArgs<InportWindowsMode> eventArgs);
    }
}
