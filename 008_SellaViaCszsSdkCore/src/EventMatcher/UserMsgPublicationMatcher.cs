using System.IO;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Matchers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.SdkCore.EventMatcher
{
    
    /// <summary>
    /// 用户登录时收到消息
    /// 2015-3-13
    /// </summary>
    public class UserMsgPublicationMatcher : IPublicationMatcher
    {
        /// <summary>
        /// Rejects an event only when its user is not the current SkpLogin and is also NotLogin (a
        /// disk login no longer current). Public messages under an anonymous login pass. A null
        /// UserLogin throws when a different user is checked.
        /// </summary>
        public bool Match(IPublication publication, ISubscription subscription, System.EventArgs e)
        {
            EventBrokerArgs<UserMsgMode> message = (EventBrokerArgs<UserMsgMode>)e;
            
            if (message.Data.Message.UserLogin != EventMatcherHelper.SkpLogin &&
    message.Data.Message.UserLogin.LoginType == LoginTypeEnum.NotLogin)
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
