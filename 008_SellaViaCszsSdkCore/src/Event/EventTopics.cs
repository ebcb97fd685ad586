using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.Event
{
    public class EventTopics : AbstractEventTopics
    {
        /// <summary>
        /// 请求注册税控盘
        /// </summary>
        public const string RequestRegSkpEvent = "topic://" + "EventTopics.RequestRegSkpEvent";

        /// <summary>
        /// 发票盘的连接状态改变了
        /// </summary>
        public const string FaxDiscConnectState = "topic://" + "EventTopics.FaxDiscConnectState";

        /// <summary>
        /// 系统消息，确定
        /// </summary>
        public const string SystemNoticeSure = "topic://" + "EventTopics.SystemNoticeSure";

        /// <summary>
        /// 请求登录数据
        /// </summary>
        public const string RequestUserLogin = "topic://" + "EventTopics.RequestUserLogin";

        /// <summary>
        /// 回复登录 数据
        /// </summary>
        public const string ReplyUserLogin = "topic://" + "EventTopics.ReplyUserLogin";

        /// <summary>
        /// 请求上传安装成功的状态
        /// </summary>
        public const string RequestUploadInstatllState = "topic://" + "EventTopics.RequestUploadInstatllState";

        /// <summary>
        /// 回复takeUploadInstatToolState的状态
        /// </summary>
        public const string ReplyUploadInstatllState = "topic://" + "EventTopics.ReplyUploadInstatllState";

        /// <summary>
        /// 下载服务器付款码
        /// </summary>
        public const string DownServerPayPdf = "topic://" + "EventTopics.DownServerPayPdf";

        /// <summary>
        /// 获取税控盘的版本信息
        /// </summary>
        public const string LoadKpVersion = "topic://" + "EventTopics.LoadKpVersion";

        /// <summary>
        /// 当前全局的
        /// </summary>
        public const string GlobalHook = "topic://" + "EventTopics.GlobalHook";

        /// <summary>
        /// 用户加载数据
        /// </summary>
        public const string UserLoadData = "topic://" + "EventTopics.UserLoadData";

        /// <summary>
        /// 请求用户保存配置信息
        /// </summary>
        public const string SaveUserSeting = "topic://" + "EventTopics.SaveUserSeting";

        /// <summary>
        /// 请求获取税控服务器上开具的发票的信息
        /// </summary>
        public const string RequestTaxDisFpInfor = "topic://" + "EventTopics.RequestTaxDisFpInfor";

        /// <summary>
        /// 回复获取税控服务器上开具的发票的信息
        /// </summary>
        public const string ReplyTaxDisFpInfor = "topic://" + "EventTopics.ReplyTaxDisFpInfor";

        /// <summary>
        /// 展开026 查询页面
        /// </summary>
        public const string ShowQueryFp026Form = "topic://" + "EventTopics.ShowQueryFp026Form";

        /// <summary>
        /// 收取在线信息返回结果
        /// </summary>
        public const string ReceiveOnlineStateResult = "topic://" + "EventTopics.ReceiveOnlineStateResult";

        /// <summary>
        /// 系统加载完成了
        /// </summary>
        public const string SysLoadFinish = "topic://" + "EventTopics.SysLoadFinish";

        /// <summary>
        /// 请求设置税控盘口令
        /// </summary>
        public const string SetSkpkl = "topic://" + "EventTopics.SetSkpkl";

        /// <summary>
        /// 请求设置税控key
        /// </summary>
        public const string SetSkpKey = "topic://" + "EventTopics.SetSkpKey";

        /// <summary>
        /// 请求同步发票(访问服务器)
        /// </summary>
        public const string RequestSysnData = "topic://" + "EventTopics.RequestSysnData";

        /// <summary>
        /// 回复同步发票(访问服务器)
        /// </summary>
        public const string ReplySysnData = "topic://" + "EventTopics.ReplySysnData";

        /// <summary>
        /// 记录系统日志
        /// </summary>
        public const string SysLogMsg = "topic://" + "EventTopics.SysLogMsg";

        /// <summary>
        /// 阅读消息
        /// </summary>
        public const string ReadMsg = "topic://" + "EventTopics.ReadMsg";

        /// <summary>
        /// 读取公告信息
        /// </summary>
        public const string ReadTabMsg = "topic://" + "EventTopics.ReadTabMsg";

        /// <summary>
        /// 鼠标点击了
        /// </summary>
        public const string MouseDown = "topic://" + "EventTopics.MouseDown";

        /// <summary>
        /// 请求获取本地数据库发票数据
        /// </summary>
        public const string RequestSysnDbFp = "topic://" + "EventTopics.RequestSysnDbFp";

        /// <summary>
        /// 回复获取本地数据库发票数据
        /// </summary>
        public const string ReplySysnDbFp = "topic://" + "EventTopics.ReplySysnDbFp";

        /// <summary>
        /// 访问企业服务器和税控开票服务器开具过的发票
        /// </summary>
        public const string SysnAccessSkpFinish = "topic://" + "EventTopics.SysnAccessSkpFinish";

        /// <summary>
        /// 同步发票信息的同步结果在列表中
        /// </summary>
        public const string SysnResult = "topic://" + "EventTopics.SysnResult";

        /// <summary>
        /// 同步发票信息进度
        /// </summary>
        public const string SysnSaveProcent = "topic://" + "EventTopics.SysnSaveProcent";

        /// <summary>
        /// 同步发票信息，上传烤盘的进入
        /// </summary>
        public const string SysnUploadProcent = "topic://" + "EventTopics.SysnUploadProcent";



        /// <summary>
        /// 公告栏
        /// </summary>
        public const string Announcement = "topic://" + "EventTopics.Announcement";

        /// <summary>
        /// 最近公告栏
        /// </summary>
        public const string AnnouncementRecently = "topic://" + "EventTopics.AnnouncementRecently";

        /// <summary>
        /// 通知栏
        /// </summary>
        public const string Notice = "topic://" + "EventTopics.Notice";

        /// <summary>
        /// 最近通知栏
        /// </summary>
        public const string InformationRecently = "topic://" + "EventTopics.InformationRecently";

        /// <summary>
        /// 信息栏
        /// </summary>
        public const string Information = "topic://" + "EventTopics.Information";

        /// <summary>
        /// 请求消息
        /// </summary>
        public const string RequestMsg = "topic://" + "EventTopics.RequestMsg";

        /// <summary>
        /// 文件的时间
        /// </summary>
        public const string DocDate = "topic://" + "EventTopics.DocDate";

        /// <summary>
        /// 请求下载文件
        /// </summary>
        public const string RequestDownFile = "topic://" + "EventTopics.RequestDownFile";

        /// <summary>
        /// 请求下载工具文件
        /// </summary>
        public const string RequestDownToolFile = "topic://" + "EventTopics.RequestDownToolFile";


        /// <summary>
        /// 下载界面状态发生变化传送消息值
        /// </summary>
        public const string DownStateChange = "topic://" + "EventTopics.DownStateChange";


        /// <summary>
        /// 请求下载文件大小
        /// </summary>
        public const string RequestDownFileSize = "topic://" + "EventTopics.RequestDownFileSize";

        /// <summary>
        /// 回复下载文件大小
        /// </summary>
        public const string ReplyDownFileSize = "topic://" + "EventTopics.ReplyDownFileSize";

        /// <summary>
        /// 文件下载完成
        /// </summary>
        public const string DownFinish = "topic://" + "EventTopics.DownFinish";

        /// <summary>
        /// 请求继续下载文件
        /// </summary>
        public const string RequestContinueDownFile = "topic://" + "EventTopics.RequestContinueDownFile";

        /// <summary>
        /// 重新下载文件
        /// </summary>
        public const string RequestAgainDownFileDownFile = "topic://" + "EventTopics.RequestAgainDownFileDownFile";

        /// <summary>
        /// 请求移除下载文件
        /// </summary>
        public const string RequestRemoveDownFile = "topic://" + "EventTopics.RequestRemoveDownFile";

        /// <summary>
        /// 下载进度传输
        /// </summary>
        public const string DownFilePercentage = "topic://" + "EventTopics.DownFilePercentage";

        /// <summary>
        /// 收到通知栏通知
        /// </summary>
        public const string Notification = "topic://" + "EventTopics.Notification";

        /// <summary>
        /// 请求把自己的快捷方式下载下来
        /// </summary>
        public const string RequestMyShortcutWebIcoDown = "topic://" + "EventTopics.RequestMyShortcutWebIcoDown";

        /// <summary>
        /// 回复停止下载和获取下载图标返回
        /// </summary>
        public const string ReplyMyShortcutWebIcoDown = "topic://" + "EventTopics.ReplyMyShortcutWebIcoDown";

        /// <summary>
        /// 编辑快捷方式，添加
        /// </summary>
        public const string MyShortCutEdit = "topic://" + "EventTopics.MyShortCutEdit";

        /// <summary>
        /// 我的优先通
        /// </summary>
        public const string UserRushPay = "topic://" + "EventTopics.UserRushPay";

        /// <summary>
        /// 弹出通知提示框
        /// </summary>
        public const string ShowNotifacion = "topic://" + "EventTopics.ShowNotifacion";

        /// <summary>
        /// 集中展开消息提示框
        /// </summary>
        public const string ShowFormNotifaction = "topic://" + "EventTopics.ShowFormNotifaction";

        /// <summary>
        /// 消息栏
        /// </summary>
        public const string SystemMessage = "topic://" + "EventTopics.SystemMessage";

        /// <summary>
        /// 加载应用推荐页面上的推荐应用
        /// </summary>
        public const string LoadAppReCommadApp = "topic://" + "EventTopics.LoadAppReCommadApp";

        /// <summary>
        /// 请求选择税控盘校验
        /// </summary>
        public const string SelectSKPHandle="topic://"+ "EventTopics.SelectSKPHandle";

        /// <summary>
        /// 请求选择税控发票
        /// </summary>
        public const string SelectSZZSHandle = "topic://" + "EventTopics.SelectSZZSHandle";

        /// <summary>
        /// 请求付款
        /// </summary>
        public const string RequstPayment = "topic://" + "EventTopics.RequstPayment";

        /// <summary>
        /// 返回的付款结果
        /// </summary>
        public const string ReturnPayment="topic://" + "EventTopics.ReturnPayment";

        /// <summary>
        /// Request topic for paged payment queries. The broker pairs it with its reply only through
        /// the publisher and subscriber attributes that name it.
        /// </summary>
        public const string RequstQueryPagePayment = "topic://" + "EventTopics.RequstQueryPagePayment";

        /// <summary>
        /// Reply topic for the paged payment query. Its string must stay distinct from
        /// ReturnPayment so the two replies reach different handlers.
        /// </summary>
        public const string RetunSelectPaymentPaymentResult = "topic://" + "EventTopics.RetunSelectPaymentPaymentResult";


    }
}
