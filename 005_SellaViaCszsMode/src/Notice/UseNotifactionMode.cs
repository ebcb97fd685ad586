/*
 * Bundles a UserLoginMode with a NotifactionMode from the common utility library; the only
 * constructor takes both, either may be null, and both stay writable.
 */
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Common.Util.Mode;

namespace SellaVia.Cszs.Mode.Notice
{
    public class UseNotifactionMode
    {
        public UseNotifactionMode(UserLoginMode userLogin, NotifactionMode notifaction)
        {
            this.UserLogin = userLogin;
            this.Notifaction = notifaction;
        }
        public UserLoginMode UserLogin
        {
            get;
            set;
        }
        public NotifactionMode Notifaction
        {
            get;
            set;
        }
    }
}
