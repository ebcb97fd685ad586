using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.Mode.UserLogin
{
    /// <summary>
    /// Login state: not logged in, or logged in with the tax disk.
    /// </summary>
    public enum LoginTypeEnum
    {
        /// <summary>
        /// 未登入
        /// </summary>
        UnLogin = 0,
        /// <summary>
        ///插盘登入
        /// </summary>
        SkpLogin = 1
    }
}
