using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.Mode.InvoiceManagement
{
    /// <summary>
    /// Tells apart requests made by the system and those made by the user.
    /// </summary>
    public enum RequestFromEnum
    {
        /// <summary>
        /// 系统自动请求
        /// </summary>
        Auto,
        /// <summary>
        /// 用户请求
        /// </summary>
        User,
        Main = User
    }
}
