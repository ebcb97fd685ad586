using System;
using System.Windows.Forms;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 鼠标点击了
    /// </summary>
    public interface IPublisherMouseDown : IRegisterEvent
    {
        /// <summary>
        /// 鼠标点击了
        /// </summary>
        [EventPublication(EventTopics.MouseDown)]
        event EventHandler<EventBrokerArgs<MouseEventArgs>> MouseDownEvent;
    }
}
