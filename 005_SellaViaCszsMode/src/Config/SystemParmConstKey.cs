/*
 * Declares two public string constants, UserInfor and SystemInform.
 */
namespace SellaVia.Cszs.Mode.Config
{
    public class SystemParmConstKey
    {
        public const string UserInfor = "用户信息";
        public const string SystemInform = "系统信息";
    }
}
