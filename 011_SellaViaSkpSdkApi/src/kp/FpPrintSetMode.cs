/*
 * Holds printer, margin and PH settings whose PH default depends on an fplxdm code. The
 * constructor fixes the printer name and zero margins and then picks PH from the code. SetDefPH
 * later resets PH the same way and reports whether the value changed.
 */
namespace SellaVia.SkpSdkApi.kp
{
    public class FpPrintSetMode
    {
        public FpPrintSetMode(string fplxdm)
        {
            printer = "预设";
            leftmargin = 0;
            topmargin = 0;
            // PH is still the decimal default 0 here, so each PH == 0 test passes. "004" and "007"
            // yield 140, "005" yields 177.8, and any other code, null included, leaves 0.
            if (fplxdm == "004")
            {
                if (PH == 0)
                {
                    PH = 140;
                }
            }
            else if (fplxdm == "007")
            {
                if (PH == 0)
                {
                    PH = 140;
                }
            }
            else if (fplxdm == "005")
            {
                if (PH == 0)
                {
                    PH = 177.8M;
                }
            }
            else
            {
                PH = 0;
            }
        }
        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="fplxdm"></param>
        public bool SetDefPH(string fplxdm)
        {
            // Unlike the constructor, unknown codes leave PH untouched, so they return false. For
            // example, PH 150 with "004" becomes 140 and returns true, and PH already 140 with
            // "007" returns false.
            decimal oldPH=PH;
            if (fplxdm == "004")
            {
                PH = 140;
            }
            else if (fplxdm == "007")
            {
                PH = 140;
            }
            else if (fplxdm == "005")
            {
                PH = 177.8M;
            }
            if (oldPH != PH)
            {
                return true;
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// 左边距
        /// </summary>
        public int leftmargin { get; set; }
        /// <summary>
        /// 上边距
        /// </summary>
        public int topmargin { get; set; }
        /// <summary>
        /// 票高
        /// </summary>
        public decimal PH { get; set; }
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string printer { get; set; }
    }
}
