/*
 * Filters the subscribers of each published event so that a request carrying a SkpKpWarper payload
 * reaches only the enabled plugin whose name is the request's Fplxdm followed by 开票服务.
 */
using System;
using System.IO;
using SellaVia.CommonPluginCore.Event;
using Appccelerate.EventBroker.Matchers;
using SellaVia.CommonPluginCore.Core;
using Appccelerate.EventBroker;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.EventMatcher
{
    public class KpServerSubscriptionMatcher : ISubscriptionMatcher
    {
        public bool Match(IPublication publication, ISubscription subscription, EventArgs e)
        {
            // Subscribers that are not plugins are never filtered out.
            if (!(subscription.Subscriber is IPlugin))
            {
                return true;
            }
            IPlugin subscriber = (IPlugin)subscription.Subscriber;
            if (!subscriber.PluginInfo.IsEnable)
            {
                return false;
            }
            EventBrokerArgs<Mode.SkpKpWarper> args = (EventBrokerArgs<Mode.SkpKpWarper>)e;
            Mode.SkpKpWarper data = args.Data.Message;
            // For example, an Fplxdm of 026 lets only a plugin named 026开票服务 receive the event.
            if (subscriber.PluginInfo.Name == data.RequestSkpKp.RequestSubmitSkpKp.Fplxdm + "开票服务")
            {
                return true;
            }
            return false;
        }

        public void DescribeTo(TextWriter writer)
        {

        }
    }
}
