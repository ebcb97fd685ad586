/*
 * Bundles a UserLoginMode with a list of GeneralMsgMode items; the constructor stores the given
 * list reference, so later changes to that list show through GeneralMsgs.
 */
using System.Collections.Generic;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.Mode.Notice
{
    public class UserMsgMode
    {
        public UserMsgMode(UserLoginMode userLogin, List<GeneralMsgMode> generalMsgs)
        {
            this.UserLogin = userLogin;
            this.GeneralMsgs = generalMsgs;
        }
        public UserLoginMode UserLogin
        {
            get;
            set;
        }
        public List<GeneralMsgMode> GeneralMsgs
        {
            get;
            set;
        }
    }
}
