/*
 * A publication matcher that lets an event reach subscribers only when its UserLoginMode payload
 * equals EventMatcherHelper.SkpLogin under !=. IPublisherUserLoadData attaches it to the
 * UserLoadData topic.
 */
using System.IO;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Matchers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.SdkCore.EventMatcher
{
    /// <summary>
    /// 用户登录时间的匹配器
    /// 2015-3-13
    /// </summary>
    public class UserLoginPublicationMatcher : IPublicationMatcher
    {
        public bool Match(IPublication publication, ISubscription subscription, System.EventArgs e)
        {
            // The hard cast throws InvalidCastException if the event carries any other argument
            // type.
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
