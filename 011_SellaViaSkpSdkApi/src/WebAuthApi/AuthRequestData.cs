namespace SellaVia.SkpSdkApi.WebAuthApi
{
    /// <summary>
    /// 服务器数据交换 数据包
    /// 不需要在服务端进行拆分处理
    /// </summary>
    public class AuthRequestData
    {
        /// <summary>
        /// 统一社会信用代码
        /// </summary>
        public string sh { get; set; }
        /// <summary>
        /// 税盘号
        /// </summary>
        public string skph { get; set; }

        /// <summary>
        /// 软件类型
        /// 接口集成模式对应：skpxtbj
        /// INTEGRATION(skpxtbj=0);
        /// 独立客户端对应：skpxtbj=1
        /// INDEPENDENCE(skpxtbj=1) ;
        /// 计算时盘对应：skpxtbj=2
        /// TIMED(skpxtbj=2)
        /// </summary>
        public string rjlx { get; set; }


        /// <summary>
        /// 软件版本
        /// 接口集成模式对应：skpxtbj CE0103（5.81 之前版本）   CE0104（5.81 及后续版本）
        /// 独立客户端对应：skpxtbj==1    6.82之前版本1.5 6.82及后续版本1.6
        /// 计算时盘对应：skpxtbj==2 7.0.0 及后续版本对应1.1
        /// (5.81开始，税控电脑通讯协议改为 2.0)
        /// </summary>
        public string rjbb { get; set; }
    }
}
