namespace SellaVia.Cszs.Mode.Config
{
    /// <summary>
    /// 电子政务的的下载业务
    /// </summary>
    public class DownBllTypeConst
    {
        /// <summary>
        /// The Chinese values here are used as keys for business types, so changing the text
        /// changes the key.
        /// </summary>
        public const string Jsdyj = "卷式_打印机驱动";
        public const string Ptdyj = "平推_打印机驱动";
        /// <summary>
        /// These values serve as keys; any code that compares against them must use the same text.
        /// </summary>
        public const string ServicePayPdf = "ServicePayPdf";
        /// <summary>
        /// 服务费288PDF 
        /// </summary>
        public const string Fp026Pdf = "Fp026Pdf";
        /// <summary>
        /// 推荐应用图片下载
        /// </summary>
        public const string RecommendApp = "AppImage";

        /// <summary>
        /// 工具
        /// </summary>
        public const string Tool = "Tool";

        /// <summary>
        /// 公告
        /// </summary>
        public const string Announcement = "公告";

        /// <summary>
        /// 资讯
        /// </summary>
        public const string Information = "资讯";

        /// <summary>
        /// 通知
        /// </summary>
        public const string Notice = "通知";

        /// <summary>
        /// 资料
        /// </summary>
        public const string DocData = "资料";

        /// <summary>
        /// 系统消息
        /// </summary>
        public const string SystemInfor = "系统消息";
    }
}
