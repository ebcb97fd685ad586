/*
 * Holds one settable record built from SingleFileDownMode and IVBaseVFp, with raw string codes
 * such as qdbz, fplxdm and fpzt. Read-only *_dis properties and fplxdmmc turn those codes into
 * fixed Chinese display labels. Each label is recomputed on every read, so it always follows the
 * current code value. GetV_FpkpTs026 starts a record from an Ifpkj by copying only its RequestId
 * and fplxdm. GetRequestId then hands back whatever RequestId currently holds.
 */
using System;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;

namespace SellaVia.SkpSdkApi.DzfpPush
{
    public class V_FpkpTs026 : SingleFileDownMode,IVBaseVFp
    {
        public string qdbz { get; set; }
        /// <summary>
        /// Derived from qdbz on each read: "0" and "1" get their own labels, and any other value,
        /// including null, empty or " 1", falls to the 未知 label.
        /// </summary>
        public string qdbz_dis
        {
            get
            {
                if (qdbz == "0")
                {
                    return "无清单";
                }
                else if (qdbz == "1")
                {
                    return "有清单";
                }
                else
                {
                    return "未知";
                }
            }
        }
        public string fpdm
        {
            get;
            set;
        }
        public string fphm
        {
            get;
            set;
        }
        public DateTime kprqsj
        {
            get;
            set;
        }
        public string tsjgxx
        {
            get;
            set;
        }
        public string fpzt
        {
            get;
            set;
        }
        public string Id
        {
            get;
            set;
        }
        public string skpbh
        {
            get;
            set;
        }
        public string tel
        {
            get;
            set;
        }
        public string email
        {
            get;
            set;
        }
        public string tsjg
        {
            get;
            set;
        }
        public string pdfKey
        {
            get;
            set;
        }
        /// <summary>
        /// Depends only on pdfKey: null or "" gives 未上传, while any other text, even a single space,
        /// gives 已上传. pdf_item_key plays no part.
        /// </summary>
        public string IsUp_dis
        {
            get
            {
                if (string.IsNullOrEmpty(pdfKey))
                {
                    return "未上传";
                }
                else
                {
                    return "已上传";
                }
            }
        }
        public string pdf_item_key { get; set; }
        public bool IsCheck { get; set; }
        public string kpjh { get; set; }
        public string hjje { get; set; }
        public string hjse { get; set; }
        public string jshj { get; set; }

        private string _fplxdmmc;
        /// <summary>
        /// 发票类型
        /// </summary>
        public string fplxdmmc
        {
            // Decided by exact string match on fplxdm alone, with nothing assigned through the
            // setter taken into account. For example "026" gives 电子发票, while "26" or null falls to
            // 未知.
            get
            {
                if (fplxdm == "004")
                {
                    return "专用发票";
                }
                else if (fplxdm == "005")
                {
                    return "机动车发票";
                }
                else if (fplxdm == "007")
                {
                    return "普通发票";
                }
                else if (fplxdm == "025")
                {
                    return "卷式发票";
                }
                else if (fplxdm == "026")
                {
                    return "电子发票";
                }
                else
                    return "未知";
            }
            set
            {
                _fplxdmmc = value;
            }
        }
        /// <summary>
        /// Codes "0" to "4" map to five labels and "" maps to "". A null fpzt does not equal ""
        /// under C# string equality, so it returns 未知 rather than an empty label.
        /// </summary>
        public string fpzt_dis
        {
            get
            {
                if (fpzt == "0")
                {
                    return "正数发票";
                }
                else if (fpzt == "1")
                {
                    return "负数发票";
                }
                else if (fpzt == "2")
                {
                    return "空白作废发票";
                }
                else if (fpzt == "3")
                {
                    return "正数作废发票";
                }
                else if (fpzt == "4")
                {
                    return "负数作废发票";
                }
                else if (fpzt == "")
                {
                    return "";
                }
                else
                {
                    return "未知";
                }
            }
        }

        public string returncode
        {
            get;
            set;
        }
        public string returnmsg
        {
            get;
            set;
        }
        public string RequestId
        {
            get;
            set;
        }
        public string nsrsbh
        {
            get;
            set;
        }
        public string fplxdm
        {
            get;
            set;
        }
        public string RequestTime
        {
            get;
            set;
        }
        /// <summary>
        /// Returns the current RequestId property, so it reflects any later assignment, including
        /// the copy made by GetV_FpkpTs026.
        /// </summary>
        public string GetRequestId()
        {
            return RequestId;
        }

        /// <summary>
        /// Copies only RequestId and fplxdm. Every other member keeps its default: null strings,
        /// false IsCheck and DateTime.MinValue for kprqsj. A null ifp throws NullReferenceException
        /// on the first member access.
        /// </summary>
        public static V_FpkpTs026 GetV_FpkpTs026(Ifpkj ifp)
        {
            V_FpkpTs026 v_FpkpTs026 = new V_FpkpTs026();
            v_FpkpTs026.RequestId = ifp.RequestId;
            v_FpkpTs026.fplxdm = ifp.fplxdm;
            return v_FpkpTs026;
        }
    }
}
