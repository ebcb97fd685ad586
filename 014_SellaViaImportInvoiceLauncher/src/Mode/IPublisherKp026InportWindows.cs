using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// 发布者 发送数据 
    /// </summary>
    public interface IPublisherKp026InportWindows : IRegisterEvent
    {

        [EventPublication("ImportInvoice_InportKp026")]
        event EventHandler<EventBrokerArgs<InportWindowsMode>> RequestKp026InportWindowsEvent;


    }
}
