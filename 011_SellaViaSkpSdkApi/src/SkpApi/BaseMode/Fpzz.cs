using SellaVia.Common.Util.Mode;

namespace SellaVia.SkpSdkApi.SkpApi.BaseMode
{
    /// <summary>
    /// /发票种类代码
    /// </summary>
    public class Fpzz
    {
        /// <summary>
        /// 所有
        /// </summary>
        public const string All = "-1";

        /// <summary>
        /// 正数发票
        /// </summary>
        public const string Zsfp = "0";

        /// <summary>
        /// 负数发票
        /// </summary>
        public const string Fsfp = "1";

        /// <summary>
        /// 未开具
        /// </summary>
        public const string Wkjfp = "2";

        /// <summary>
        /// 正数作废发票
        /// </summary>
        public const string Zszffp = "3";

        /// <summary>
        /// 负数作废发票
        /// </summary>
        public const string Fszffp = "4";

        /// <summary>
        /// 作废发票
        /// </summary>
        public const string Zffp = "2,3,4";
    }


}
