/*
 * Carries the parameters of a device registration request as settable properties on top of
 * BaseRequestMode.
 */
namespace SellaVia.ImportInvoiceLauncher.Mode
{
    // 设备注册请求的参数
    public class NewRegSkpMode : BaseRequestMode
    {
        /// <summary>
        /// Sets nothing, so every string property stays null and RunType stays 0 until the caller
        /// fills them in.
        /// </summary>
        public NewRegSkpMode()
        {
        }

        public string Skpbh { get; set; }  //税控盘编号
        public string Nsrsbh { get; set; }  //纳税人识别号
        public string Skpkl { get; set; } //税控盘口令
        public string Keypwd { get; set; } //数据交换口令
        public string SvrPort { get; set; } //服务端口号
        public string SvrIp { get; set; } //服务器IP地址
        public string Data { get; set; }  //抄报税IC卡数据
        public string DataVersion { get; set; } //抄报税IC卡数据版本
        public string Qydzdh { get; set; } //单位地址
        public string Qykhhzh { get; set; } //开户银行账号
        public string ProductCode { get; set; } //发票客户端软件号
        public int RunType { get; set; } //备用，默认赋值为0
    }

}
