namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// 响应注册
    /// </summary>
    public class ReplyRegisterSkp
    {
        /// <summary>
        /// 响应状态 0：表示请求处理成功 ,非0：表示请求处理失败
        /// </summary>
        public string Returncode { get; set; }

        /// <summary>
        /// 错误代码描述
        /// </summary>
        public string Returnmsg { get; set; }
    }
}
