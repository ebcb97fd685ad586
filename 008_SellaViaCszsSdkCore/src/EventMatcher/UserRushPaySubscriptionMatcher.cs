/*
 * A subscription matcher for RushPayDataRequestMode events using the same test as the publication
 * matcher: a handler runs only when the payload's UserLogin equals EventMatcherHelper.SkpLogin.
 */
using System;
using System.IO;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Matchers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.HttpSysData;

namespace SellaVia.Cszs.SdkCore.EventMatcher
{
    /// <summary>
    /// 优先通事件的订阅处理
    /// 2015-11-17
    /// </summary>
    public class UserRushPaySubscriptionMatcher : ISubscriptionMatcher
    {
        public bool Match(IPublication publication, ISubscription subscription, EventArgs e)
        {
            EventBrokerArgs<RushPayDataRequestMode> message = (EventBrokerArgs<RushPayDataRequestMode>)e;
            // SkpLogin is read on every match, so reassigning it changes which requests pass
            // without re-registering anything.
            if (message.Data.Message.UserLogin != EventMatcherHelper.SkpLogin)
            {
                return false;
            }
            return true;
        }
        public void DescribeTo(TextWriter writer)
        {

        }
    }
}
