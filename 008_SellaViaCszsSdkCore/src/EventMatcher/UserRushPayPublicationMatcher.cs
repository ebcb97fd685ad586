/*
 * A publication matcher for RushPayDataRequestMode events that delivers an event only when its
 * UserLogin equals EventMatcherHelper.SkpLogin, so requests tied to any other login are dropped.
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
    /// 优先通事件的发布处理
    /// 2015-11-17
    /// </summary>
    public class UserRushPayPublicationMatcher : IPublicationMatcher
    {
        public bool Match(IPublication publication, ISubscription subscription, EventArgs e)
        {
            // The cast throws if the event argument is not
            // EventBrokerArgs<RushPayDataRequestMode>.
            EventBrokerArgs<RushPayDataRequestMode> message = (EventBrokerArgs<RushPayDataRequestMode>)e;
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
