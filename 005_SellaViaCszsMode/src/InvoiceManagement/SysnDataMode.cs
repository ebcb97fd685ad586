/*
 * Collects the results of one sync run for a user and year. It keeps five MutilFpQueryWarper
 * slots, one per invoice category, plus two counters. GetAllDataCount adds up the records in the
 * filled slots. GetSysnMessage builds a summary text by calling GetDisMsg for each slot that has
 * records.
 */
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;

namespace SellaVia.Cszs.Mode.InvoiceManagement
{
    public class SysnDataMode
    {
        public SysnDataMode() { }
        public UserLoginMode UserLogin
        {
            set;
            get;
        }

        public int Year
        {
            set;
            get;
        }


        public MutilFpQueryWarper Fp004Warpers { set; get; }

        public MutilFpQueryWarper Fp007Warpers { set; get; }

        public MutilFpQueryWarper Fp026Warpers { set; get; }

        public MutilFpQueryWarper Fp025Warpers { set; get; }
        public MutilFpQueryWarper Fp005Warpers { set; get; }
        /// <summary>
        /// 全部的总数
        /// </summary>
        public int TotalCount { set; get; }
        /// <summary>
        /// 处理成功数量
        /// 为已经处理并且入库的
        /// </summary>
        public int DoSuccessCount { set; get; }

        /// <summary>
        /// Null slots are skipped, but each non-null slot must have a non-null FpWarpers list.
        /// Example: 3 records in Fp004, 2 in Fp026 and the other slots null gives 5.
        /// </summary>
        public int GetAllDataCount()
        {
            int count = 0;
            if (Fp004Warpers != null)
            {
                count = count + Fp004Warpers.FpWarpers.Count;
            }
            if (Fp007Warpers != null)
            {
                count = count + Fp007Warpers.FpWarpers.Count;
            }
            if (Fp026Warpers != null)
            {
                count = count + Fp026Warpers.FpWarpers.Count;
            }
            if (Fp005Warpers != null)
            {
                count = count + Fp005Warpers.FpWarpers.Count;
            }
            if (Fp025Warpers != null)
            {
                count = count + Fp025Warpers.FpWarpers.Count;
            }
            return count;
        }

        /// <summary>
        /// Slots are appended in a fixed order (004, 007, 026, 005, 025), each as its label
        /// followed by GetDisMsg's text. A slot that is null or has zero records is left out
        /// entirely, so a failed query with no records contributes nothing.
        /// </summary>
        public string GetSysnMessage()
        {
            string sysMsg = "";
            if (Fp004Warpers != null && Fp004Warpers.FpWarpers.Count > 0)
            {
                sysMsg += "专用发票:" + GetDisMsg(Fp004Warpers);
            }
            if (Fp007Warpers != null && Fp007Warpers.FpWarpers.Count > 0)
            {
                sysMsg += "普通发票:" + GetDisMsg(Fp007Warpers);
            }
            if (Fp026Warpers != null && Fp026Warpers.FpWarpers.Count > 0)
            {
                sysMsg += "电子发票:" + GetDisMsg(Fp026Warpers);
            }
            if (Fp005Warpers != null && Fp005Warpers.FpWarpers.Count > 0)
            {
                sysMsg += "机动车发票:" + GetDisMsg(Fp005Warpers);
            }
            if (Fp025Warpers != null && Fp025Warpers.FpWarpers.Count > 0)
            {
                sysMsg += "卷式发票:" + GetDisMsg(Fp025Warpers);
            }
            // When every slot was skipped, the method returns a fixed no-data text instead of an
            // empty string.
            if (sysMsg == "")
            {
                return "无数据";
            }
            return sysMsg;
        }
        /// <summary>
        /// For either of the two accepted return codes, returns the record count with a trailing
        /// separator. Otherwise it returns a failure text with Returnmsg and Returncode, and a null
        /// argument yields a plain failure text.
        /// </summary>
        public string GetDisMsg(MutilFpQueryWarper fpWarpers)
        {
            if (fpWarpers == null)
            {
                return "获取失败";
            }
            if (fpWarpers.Returncode == "00000000" || fpWarpers.Returncode == "00000002")
            {
                return fpWarpers.FpWarpers.Count.ToString() + "张，";
            }
            else
            {
                return "获取失败,错误提示：" + fpWarpers.Returnmsg + "错误码：" + fpWarpers.Returncode;
            }
        }
        /// <summary>
        /// Accepts the same two return codes as GetDisMsg, but reads the argument without a null
        /// check, so it must not be null.
        /// </summary>
        public bool GetQuerySuccess(MutilFpQueryWarper fpWarpers)
        {
            if (fpWarpers.Returncode == "00000000" || fpWarpers.Returncode == "00000002")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
