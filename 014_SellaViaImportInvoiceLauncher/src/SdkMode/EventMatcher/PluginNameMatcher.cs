/*
 * Delivers an event with a string payload only to the enabled plugin whose PluginInfo.Name equals
 * the message text, so a publisher can address a single plugin by name.
 */
using System;
using System.IO;
using SellaVia.CommonPluginCore.Event;
using Appccelerate.EventBroker.Matchers;
using SellaVia.CommonPluginCore.Core;
using Appccelerate.EventBroker;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.EventMatcher
{
    public class PluginNameMatcher : ISubscriptionMatcher
    {
        public bool Match(IPublication publication, ISubscription subscription, EventArgs e)
        {
            // Every subscriber is cast to IPlugin, so a subscriber that is not a plugin makes this
            // cast throw instead of being let through.
            IPlugin subscriber = (IPlugin)subscription.Subscriber;
            if (!subscriber.PluginInfo.IsEnable)
            {
                return false;
            }
            EventBrokerArgs<string> args = (EventBrokerArgs<string>)e;
            if (subscriber.PluginInfo.Name == args.Data.Message)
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
