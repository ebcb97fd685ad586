using SellaVia.Common.Util.Helpers;
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// pdf图片byte对象[]类
    /// </summary>
    public class ReplyGetPdfByteRootMode : BaseReplyRootMode
    {
        /// <summary>
        /// 
        /// </summary>
        public ReplyGetPdfByteMode rows { get; set; }
    }

    /// <summary>
    /// 
    /// </summary>
    public class ReplyGetPdfByteMode 
    {
        /// <summary>
        /// 
        /// </summary>
        public string FpBase64 { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string FpItemBase64 { get; set; }

    }
}
