namespace SellaVia.Cszs.Mode.Config
{
    /// <summary>
    /// 统一系统消息提示常量
    /// </summary>
    public class SystemTipMsg
    {
        /// <summary>
        /// 正在处理数据
        /// </summary>
        public const string SysData = "正在处理，请等待...";
        /// <summary>
        /// 正在查询消息
        /// </summary>
        public const string QueryDb = "正在查询,请等待......";
        /// <summary>
        /// 异步生成电票消息
        /// </summary>
        public const string CreatePdfNow = "生成生成电票,请等待......";
        /// <summary>
        /// 正在导出excle消息
        /// </summary>
        public const string ExportExcle = "正在导出excle,请等待......";
        /// <summary>
        /// 正在检查快捷方式的合法性
        /// </summary>
        public const string CheckShortCut = "正在检测快捷方式的合法性,请等待......";
        /// <summary>
        /// 正在检测
        /// </summary>
        public const string CheckNow = "正在检测,请等待......";
        /// <summary>
        /// 正在查找程序路径
        /// </summary>
        public const string FindNow = "查找程序路径中,大约需要几秒~几十秒时间,你也可以人工选择,请等待......";
        /// <summary>
        /// 正在处理
        /// </summary>
        public const string DoWorkNow = "正在处理,请耐心等待......";
        /// <summary>
        /// 上传安装状态
        /// </summary>
        public const string UpLoadInstatllState = "正在上传......";
        /// <summary>
        /// 正在发送试用请求
        /// </summary>
        public const string SendTryUse = "正在发送试用请求";
    }
}
