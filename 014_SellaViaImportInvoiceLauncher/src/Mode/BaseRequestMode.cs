using System;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// 请求模型的基类
    /// </summary>
    public class BaseRequestMode
    {
        public BaseRequestMode()
        {
            // Every new request gets a fresh GUID as its identifier, so the same object must not
            // be reused for separate requests.
            ClientId = Guid.NewGuid().ToString();
            ClientSdkVersion = "1.0.0.0";
            ClientType = 1;
        }

        /// <summary>
        /// 请求标识
        /// </summary>
        public String ClientId { get; set; }

        /// <summary>
        /// Skp Sdk 版本
        /// </summary>
        public String ClientSdkVersion { get; set; }

        /// <summary>
        /// 客户端类型 1 服务 2 手机  3 网页 
        /// </summary>
        public Int32 ClientType { get; set; }
    }
}//namespace
