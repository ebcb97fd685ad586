/*
 * Pairs a UserLoginMode with a MessageType string to form one request; both start null.
 */
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.Mode.Notice
{
    public class RequestMsgMode
    {
        public UserLoginMode UserLogin
        {
            get;
            set;
        }
        public string MessageType
        {
            get;
            set;
        }
    }
}
