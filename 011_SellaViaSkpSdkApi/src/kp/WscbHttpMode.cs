namespace SellaVia.SkpSdkApi.kp
{
    public class WscbHttpMode
    {

         /// <summary>
         /// Defaults apply whenever a key is absent from or fails to parse in [WSCB_HTTP]: timeout
         /// 900 and UseSSL "2".
         /// </summary>
         public WscbHttpMode()
        {
            timeout = 900;
            UseSSL ="2";
        }
        /// <summary>
        /// 是否使用SSL加密协议
        /// </summary>
        public string UseSSL { get; set; }
        /// <summary>
        ///抄报地址
        /// </summary>
        public string ip { get; set; }
        /// <summary>
        ///抄报端口
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        ///webservice发布地址
        /// </summary>
        public string url { get; set; }
        /// <summary>
        ///超时时间
        /// </summary>
        public int timeout { get; set; }

    }
}
