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
        SkpLogin = 1,
        /// <summary>
        /// 金赋平台登入
        /// </summary>
        金赋平台 = 2,
        // Other names the callers use for the same two states.
        Anonymous = UnLogin, Anonymous1 = UnLogin, Default = UnLogin, DefaultUser = UnLogin, NoneKey = UnLogin,
        UnLogined = UnLogin,
        SkpDisk2 = SkpLogin, SkpLoginType = SkpLogin, SkpSkdk = SkpLogin, SkpKeyLogin = SkpLogin, User = SkpLogin,
        HyLogin = SkpLogin, JZLogin = SkpLogin, Nsrdlfs = SkpLogin, Online = SkpLogin, Presion = SkpLogin,
        Rygj = SkpLogin, Done = SkpLogin, ExistCardAndClient = SkpLogin, 税控登录 = SkpLogin,
        // The message matchers (008) drop a message of a disk login that is no longer the current one; public
        // messages come under a fresh anonymous login and pass.
        NotLogin = SkpLogin,
        // A login with a store of its own that the disk's removal does not end (004 reads the public store beside it,
        // 014 keeps it when the disk goes).
        Normal = 金赋平台
    }
}
