/*
 * Describes the invoice header that KpCheckHelper validates. RequestId prefixes most of its error
 * messages, kplx and fplxdm select the sign and tax rules, and the seller and buyer fields carry
 * length limits.
 */
using System;

namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    public interface Ifpkj
    {
        string qdbz { get; set; }
        /// <summary>
        /// 消息响应描述
        /// </summary>
        string returnmsg { get; set; }
        /// <summary>
        /// 消息响应代码
        /// </summary>
        string returncode { get; set; }
        string RequestId { get; set; }
        string nsrsbh { get; set; }
        string yfpdm { get; set; }
        string Id { get; set;}
        string fpzt { get; set; }
        string fpdm { get; set; }
        string fplxdm { get; set;}
        string fphm { get;  set;}
        string kprq { get; set; }
        string kpsj { get; set; }
        System.DateTime kprqsj { get; set; }
        string hjje { get; set;}
        string jshj { get;  set;}
        string ghdwmc { get; set; }
        /// <summary>
        /// JsCheck treats "1" as a negative invoice whose line je and se must not be positive; any
        /// other value requires them to be non-negative.
        /// </summary>
        string kplx { get; set; }
        /// <summary>
        /// CommonCheck caps this at 20 length units, against 100 for ghdwsbh.
        /// </summary>
        string xhdwsbh { get; set; }
        string xhdwmc { get; set; }
        string xhdwdzdh { get;  set; }
        string xhdwyhzh { get; set; }
        string ghdwsbh { get; set; }
        string ghdwdzdh { get; set; }
        string ghdwyhzh { get; set; }
        string kzzz1 { get; set; }
        string kzzz2 { get;  set; }
        void SetKprqsj();
    }
}
