namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// 请求注册SKP
    /// </summary>
    public class RequestRegisterSkp : BaseRequestMode
    {
        /// <summary>
        /// 加密后的数据
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// 加密数据的版本号
        /// </summary>
        public string DataVersion { get; set; }
    }
}
