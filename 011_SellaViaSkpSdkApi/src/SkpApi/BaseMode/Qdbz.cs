using SellaVia.Common.Util.Mode;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.SkpApi.BaseMode
{
    /// <summary>
    /// 明细清单标志
    /// </summary>
    public static class Qdbz
    {
        /// <summary>
        /// 所有
        /// </summary>
        public const string All = "-1";

        /// <summary>
        /// 明细清单标志，0：否（没有清单）
        /// </summary>
        public const string WQd = "0";

        /// <summary>
        /// 明细清单标志，1：是（有清单）
        /// </summary>
        public const string YQd = "1";


        /// <summary>
        /// /明细清单标志，'0：否 无清单,'1：是 有清单
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GeqdbzTypes()
        {
            // Order matters to a bound combo box: "全部" (All, "-1") comes first so it can be the
            // default selection.
            List<ComBoxMode> cxList = new List<ComBoxMode>();
            cxList.Add(new ComBoxMode("全部", All));
            cxList.Add(new ComBoxMode("无清单", WQd));
            cxList.Add(new ComBoxMode("有清单", YQd));
            return cxList;

        }
    }
}
