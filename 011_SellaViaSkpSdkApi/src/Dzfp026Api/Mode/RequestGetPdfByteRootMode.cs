namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 通过掌税云服务器获取pdf图片byte对象[]类
    /// </summary>
    public class RequestGetPdfByteRootMode : RequestRootMode
    {
        /// <summary>
        /// 获取pdf图片byte对象[]实体
        /// </summary>
        public RequestGetPdfByteMode data { get; set; }
    }

    /// <summary>
    /// 获取pdf图片byte对象[]实体
    /// </summary>
    public class RequestGetPdfByteMode
    {
        /// <summary>
        /// 文件key
        /// </summary>
        public string fileKey { get; set; }
    }
}
