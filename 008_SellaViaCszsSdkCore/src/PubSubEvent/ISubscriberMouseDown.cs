using System.Windows.Forms;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 鼠标点击了
    /// </summary>
    public interface ISubscriberMouseDown : IRegisterEvent
    {
        /// <summary>
        /// 鼠标点击了
        /// </summary>
        [EventSubscription(EventTopics.MouseDown, typeof(OnBackground))]
        void HandleMouseDown(object sender, EventBrokerArgs<MouseEventArgs> eventArgs);
    }
}
