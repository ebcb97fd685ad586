/*
 * Holds one invoice as a header (ImportKpMode) with its detail lines (ImportKpMxMode in spitems),
 * the grouped form that ImportExcleKpMode converts to and from its flat per-line records.
 */
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.Check
{
    public class ImportKpMode
    {

        #region 主表
        public string order_num { get; set; }

        public string fplxdm { get; set; }

        public string gfmc { get; set; }

        public string gfsh { get; set; }

        public string gfdzdh { get; set; }

        public string gfyhzh { get; set; }

        public string bz { get; set; }

        public string fhr { get; set; }

        public string skr { get; set; }

        /// <summary>
        /// The flat record has no fields for xfyhzh or xfdzdh, so the conversions never fill or
        /// copy them.
        /// </summary>
        public string xfyhzh { get; set; }

        public string xfdzdh { get; set; }


        #endregion
        #region 明细
        /// <summary>
        /// This is a public field created per instance, so callers can Add to it directly, but
        /// anything can also replace it.
        /// </summary>
        public List<ImportKpMxMode> spitems = new List<ImportKpMxMode>();

        #endregion

    }
    /// <summary>
    /// Its properties share names with ImportExcleKpMode's detail fields and are copied one to one,
    /// including gfsjhm, gfdzyx and gfwxh, which are stored per line rather than on the header.
    /// </summary>
    public class ImportKpMxMode
    {
        #region 明细
        public string hwmc { get; set; }

        public string jldw { get; set; }

        public string gg { get; set; }

        public string spsl { get; set; }

        public string je { get; set; }

        public string sl { get; set; }

        public string spsm { get; set; }

        public string zkje { get; set; }

        public string se { get; set; }

        public string zkse { get; set; }

        public string dj { get; set; }

        public string hsbz { get; set; }

        public string spbm { get; set; }

        public string nsrzxbm { get; set; }

        public string yhzcbs { get; set; }

        public string lslbs { get; set; }

        public string zzstsgl { get; set; }

        public string gfsjhm { get; set; }

        public string gfdzyx { get; set; }

        public string gfwxh { get; set; }
        #endregion
    }
}
