/*
 * Holds the static SkpLogin user that the login and rush-pay event matchers compare each event
 * against.
 */
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.SdkCore.EventMatcher
{
    public class EventMatcherHelper
    {
        /// <summary>
        /// Skp登录的用户
        /// </summary>
        public static UserLoginMode SkpLogin { get; set; }
    }
}
