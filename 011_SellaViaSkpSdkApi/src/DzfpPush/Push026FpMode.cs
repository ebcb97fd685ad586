using System;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;

namespace SellaVia.SkpSdkApi.DzfpPush
{
    /// <summary>
    /// Each instance gets a fresh Guid RequestId, so two pushes never share an id unless it is
    /// reassigned. Result and Qdbz start empty rather than null.
    /// </summary>
    public class Push026FpMode
    {

        public Push026FpMode()
        {
            RequestId = Guid.NewGuid().ToString();
            Result = "";
            Qdbz = "";
        }
        /// <summary>
        /// 开票税局信息
        /// </summary>
        public T_RegSkpxx Skp { get; set; }
        /// <summary>
        /// 请求id
        /// </summary>
        public string RequestId;
        /// <summary>
        /// 是否操作成功
        /// </summary>
        public bool IsSuccess;
        /// <summary>
        /// 操作结果信息
        /// </summary>
        public string Result;
        /// <summary>
        /// 是否推送发票数据
        /// </summary>
        public bool IsPush;
        /// <summary>
        /// 打印样式
        /// </summary>
        public string PrintStyle;
        /// <summary>
        /// 是否二维码URL
        /// </summary>
        public bool IsQrcodeUrl;
        /// <summary>
        /// 是否下载PDF文件
        /// </summary>
        public bool IsDownPdf;
        /// <summary>
        /// 手机号
        /// </summary>
        public string Tel;
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email;
        /// <summary>
        /// 发票代码
        /// </summary>
        public string Fpdm;
        /// <summary>
        /// 发票号码
        /// </summary>
        public string Fphm;
        /// <summary>
        /// 发票二维码
        /// </summary>
        public string Qrcode;
        /// <summary>
        /// 发票二维码URL
        /// </summary>
        public string Qrcodeurl;
        /// <summary>
        /// PDF发布路径
        /// </summary>
        public string PdfFilePath;
        /// <summary>
        /// PDF明细发布路径
        /// </summary>
        public string PdfItemFilePath;
        /// <summary>
        /// 发票开票xml数据
        /// </summary>
        public string FpXml;
        /// <summary>
        /// 清单标志，1 有清单 0 无清单
        /// </summary>
        public string Qdbz { get; set; }
    }

    /// <summary>
    /// Links one query result to an invoice code and number and the request that produced it.
    /// </summary>
    public class PushQueryFpMode
    { 
        public MutilFpkjWarper MutilFpkj { get; set; }
        public string Fpdm { get; set; }
        public string Fphm { get; set; }
        public string RequestId { get; set; }
    }
}
