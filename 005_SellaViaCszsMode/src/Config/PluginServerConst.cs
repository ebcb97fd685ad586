namespace SellaVia.Cszs.Mode.Config
{
    /// <summary>
    /// 插件常量
    /// </summary>
    public class PluginServerConst
    {
        /// <summary>
        /// 系统下载服务
        /// </summary>
        public const string SystemDownServer = "系统下载服务";
        /// <summary>
        /// 用户登陆验证服务
        /// </summary>
        public const string UserLoginCheckServer = "用户登录验证服务";
        /// <summary>
        /// 盘发票信息请求发布服务
        /// </summary>
        public const string TaxDisFpInforServer = "盘发票信息请求发布服务";
        /// <summary>
        /// 弹框消息收集服务
        /// </summary>
        public const string ShowNotifacionServer = "弹框消息收集服务";
        /// <summary>
        /// 服务费自动推送
        /// </summary>
        public const string AlarmClockPubServer = "AlarmClockPubServer";
        /// <summary>
        /// 网页ico 下载服务
        /// </summary>
        public const string MyShortcutWebIcoDownServer = "MyShortcutWebIco下载服务";
        /// <summary>
        /// 税控盘检测服务
        /// </summary>
        public const string FaxServer = "税控盘检测服务";
        /// <summary>
        /// 同步数据服务
        /// </summary>
        public const string SyncDiscDataServer = "税控盘同步数据服务";
        /// <summary>
        /// 开票入库服务
        /// </summary>
        public const string SysnSkpServer = "税控盘开票入库数据服务";
        /// <summary>
        /// 数据加载
        /// </summary>
        public const string UserDataLoadServer = "用户加载数据服务";
        /// <summary>
        /// 催缴
        /// </summary>
        public const string RushServerPayServer = "催缴服务";
        /// <summary>
        /// 加载应用
        /// </summary>
        public const string LoadAppReCommadAppServer = "推荐应用服务";
        /// <summary>
        /// 支付服务
        /// </summary>
        public const string DoQueryServerPayServer = "支付服务";
        /// <summary>
        /// http发布信息加载服务
        /// </summary>
        public const string UserRequestPubMsgServer = "用户加载Http发布消息类数据服务";
        /// <summary>
        /// 开票参数自动设置服务
        /// </summary>
        public const string KpAutoSetServer = "开票参数自动设置服务";
        /// <summary>
        /// 开票自动备份服务
        /// </summary>
        public const string KpAutoBuckUpServer = "开票自动备份服务";
        /// <summary>
        /// 心跳在线服务
        /// </summary>
        public const string HeartBeatOnLineLoginServer = "心跳在线服务";
        /// <summary>
        /// 安装状态服务
        /// </summary>
        public const string SysInstallStateServer = "首次安装服务";
    }
}
