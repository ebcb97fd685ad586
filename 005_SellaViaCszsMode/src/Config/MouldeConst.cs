namespace SellaVia.Cszs.Mode.Config
{
    /// <summary>
    /// 用户UI
    /// </summary>
    public class MouldeConst
    {
        /// <summary>
        /// 首页
        /// </summary>
        public const string HomePage = "首页";
        /// <summary>
        /// 我的应用
        /// </summary>
        public const string MyShortcut = "我的应用";
        /// <summary>
        /// 推荐应用
        /// </summary>
        public const string RecommendedApplication = "推荐应用";
        /// <summary>
        /// 远程应用
        /// </summary>
        public const string RemoteService = "远程服务";
        /// <summary>
        /// 资料
        /// </summary>
        public const string DocData = "资料";
        /// <summary>
        /// 资讯
        /// </summary>
        public const string Information = "资讯";
        /// <summary>
        /// 公告
        /// </summary>
        public const string Announcement = "公告";
        /// <summary>
        /// 通知
        /// </summary>
        public const string Notice = "通知";
        /// <summary>
        /// 远程服务服务
        /// </summary>
        public const string RemoteServiceServer = "远程服务";
        /// <summary>
        /// 在线服务
        /// </summary>
        public const string OnlineServer = "在线服务";
        /// <summary>
        /// 发票管理
        /// </summary>
        public const string InvoiceManagement = "发票管理";

        /// <summary>
        /// Fp03服务费288查询页面
        /// </summary>
        public const string Fp026ServicePayQuery = "服务费发票获取";

        /// <summary>
        /// 信息表管理
        /// </summary>
        public const string InforTableManager = "信息表管理";
        /// <summary>
        /// 应用详情
        /// </summary>
        public const string AppDetails = "应用详情";
        /// <summary>
        /// 催缴
        /// </summary>
        public const string QueryRushServerPay = "支付查询";
    }
}
