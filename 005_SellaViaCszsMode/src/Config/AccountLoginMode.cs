namespace SellaVia.Cszs.Mode.Config
{
    /// <summary>
    /// 账户登入窗口
    /// </summary>
    public class AccountLoginMode
    {
        /// <summary>
        /// 用户账户
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 登入账户
        /// </summary>
        public string Account { get; set; }
        /// <summary>
        /// 登入账户的登入密钥
        /// </summary>
        public string LoginKey { get; set; }
        /// <summary>
        /// 用户登陆类型
        /// </summary>
        public int LoginType { get; set; }
        /// <summary>
        /// 计数器
        /// </summary>
        public long LoginCount { get; set; }
    }
}
