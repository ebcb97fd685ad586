/*
 * Describes a nested JSON reply. Fp026ServicePayRoot holds msg, result and total, and its rows
 * wraps a second total plus a list of Fp026ServicePayItem records. Each item extends
 * SingleFileDownMode, so a record carries that base type's members alongside its own string
 * fields.
 */
using System.Collections.Generic;

namespace SellaVia.Cszs.Mode.InvoiceManagement
{
    public class Fp026ServicePayRoot
    {
        public string msg { get; set; }
        /// <summary>
        /// result is a string here, unlike the boolean result in ReplyWarper, so the two reply
        /// shapes are not interchangeable.
        /// </summary>
        public string result { get; set; }
        /// <summary>
        /// rows is a nested object rather than the encoded string used by ReplyWarper, so it
        /// deserializes directly with no decode step.
        /// </summary>
        public Fp026ServicePayRows rows { get; set; }
        public int total { get; set; }
    }

    public class Fp026ServicePayRows
    {
        /// <summary>
        /// This inner total is separate from the outer one; nothing here keeps the two in agreement
        /// or ties either to the length of data.
        /// </summary>
        public int total { get; set; }
        public List<Fp026ServicePayItem> data { get; set; }
    }

    /// <summary>
    /// Every field is a string, including JSHJ, HJJE, HJSE and KPRQ, so any numeric or date use
    /// needs parsing by the caller.
    /// </summary>
    public class Fp026ServicePayItem : NetSocket.Util.DownMode.SingleFileDownMode
    {
        public string JYM { get; set; }
        public string GMF_MC { get; set; }
        public string XSF_DZDH { get; set; }
        public string XSF_NSRSBH { get; set; }
        public string ORDER_NUM { get; set; }
        public string ZSFS { get; set; }
        public string PDF_ITEM_KEY { get; set; }
        public string JSHJ { get; set; }
        public string RN { get; set; }
        public string BZ { get; set; }
        public string KPRQ { get; set; }
        public string GMF_NSRSBH { get; set; }
        public string JQBH { get; set; }
        public string DATA_RESOURCES { get; set; }
        public string ID { get; set; }
        public string FP_MW { get; set; }
        public string KPLX { get; set; }
        public string PDF_URL { get; set; }
        public string KPR { get; set; }
        public string SKR { get; set; }
        public string KCE { get; set; }
        public string FHR { get; set; }
        public string XSF_YHZH { get; set; }
        public string FPQQLSH { get; set; }
        public string FP_HM { get; set; }
        public string FP_DM { get; set; }
        public string ITYPE { get; set; }
        public string GMF_DZDH { get; set; }
        public string XSF_MC { get; set; }
        public string HJJE { get; set; }
        public string TSPZ { get; set; }
        public string PDF_KEY { get; set; }
        public string YFP_DM { get; set; }
        public string HJSE { get; set; }
        public string PDF_ITEM_URL { get; set; }
        public string YFP_HM { get; set; }
        public string GMF_YHZH { get; set; }

    }

}
