/*
 * The subscription-side twin of UserLoginPublicationMatcher: a handler is called only when the
 * event's UserLoginMode payload equals EventMatcherHelper.SkpLogin, so events for other logins
 * skip it.
 */
using System.IO;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Matchers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.SdkCore.EventMatcher
{
    /// <summary>
    /// 用户登录时间的订阅器
    /// 2015-3-13
    /// </summary>
    public class UserLoginSubscriptionMatcher : ISubscriptionMatcher
    {
        public bool Match(IPublication publication, ISubscription subscription, System.EventArgs e)
        {
            // The cast needs EventBrokerArgs<UserLoginMode>, and any other argument type throws
            // here.
            EventBrokerArgs<UserLoginMode> message = (EventBrokerArgs<UserLoginMode>)e;



            if (message.Data.Message != EventMatcherHelper.SkpLogin)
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
