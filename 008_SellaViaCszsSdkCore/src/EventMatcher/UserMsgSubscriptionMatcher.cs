/*
 * A subscription matcher for UserMsgMode events that checks each message's UserLogin against the
 * current EventMatcherHelper.SkpLogin.
 */
using System.IO;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Matchers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.SdkCore.EventMatcher
{
    /// <summary>
    /// 用户登录时收到的信息
    /// 2015-3-13
    /// </summary>
    public class UserMsgSubscriptionMatcher : ISubscriptionMatcher
    {
        public bool Match(IPublication publication, ISubscription subscription, System.EventArgs e)
        {
            EventBrokerArgs<UserMsgMode> message = (EventBrokerArgs<UserMsgMode>)e;


            // Rejects only when both tests hold: UserLogin differs from SkpLogin and its LoginType
            // is NotLogin. A different user with any other LoginType still passes. A null
            // UserLogin with a non-null SkpLogin throws when LoginType is read.
            if (message.Data.Message.UserLogin != EventMatcherHelper.SkpLogin && message.Data.Message.UserLogin.LoginType == LoginTypeEnum.NotLogin)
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
