/*
 * Row model that extends SingleFileDownMode with string fields, an IsCheck selection flag and
 * fpzt_dis, a read-only label derived from fpzt.
 */
using SellaVia.NetSocket.Util.DownMode;

namespace SellaVia.Cszs.Mode.KpPlugin
{
    public class V_FpkpTs026 : SingleFileDownMode
    {
        public string fpdm { set; get; }
        public string fphm { set; get; }
        public string hjje { set; get; }
        public string hjse { set; get; }

        public string kprqsj { set; get; }
        public string tsjgxx { set; get; }
        public string fpzt { set; get; }
        public string Id { set; get; }
        public string skpbh { set; get; }
        public string tel { set; get; }
        public string email { set; get; }
        public string tsjg { set; get; }
        public string pdfKey { set; get; }

        public bool IsCheck { set; get; }

        /// <summary>
        /// Maps the exact strings "0" to "4" to fixed labels, and any other value, including null
        /// or " 0", gives the unknown label. For example, fpzt = "2" returns the blank-voided
        /// label.
        /// </summary>
        public string fpzt_dis {
            get {
                if (fpzt == "0")
                    return "已开具的正数发票";
                else if (fpzt == "1")
                    return "已开具的负数发票";
                else if (fpzt == "2")
                    return "空白作废发票";
                else if (fpzt == "3")
                    return "已开正数票的作废发票";
                else if (fpzt == "4")
                    return "已开负数票的作废发票";
                else
                    return "未知";
            }
        }

        public string returncode { set; get; }

        public string returnmsg { set; get; }





    }
}
