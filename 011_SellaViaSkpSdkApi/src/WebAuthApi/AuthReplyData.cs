namespace SellaVia.SkpSdkApi.WebAuthApi
{
    /// <summary>
    /// 服务器数据交换 数据包
    /// 不需要在服务端进行拆分处理
    /// </summary>
    public class AuthReplyData
    {
        /// <summary>
        /// 请求结果(成功，失败)
        /// </summary>
        public string result { get; set; }

        /// <summary>
        /// 接入激活码LF+NSRSBH+”+SBH
        ///LF：授权类型
        ///NSRSBH：纳税人识别号
        ///SBH：税盘号
        /// </summary>
        public string key { get; set; }
        /// <summary>
        /// 错误信息主要列出哪些参数为空（特别是拍销售方 些卖方等信息）
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 配置到期时间
        /// </summary>
        public string server_time { get; set; }

    }
}
