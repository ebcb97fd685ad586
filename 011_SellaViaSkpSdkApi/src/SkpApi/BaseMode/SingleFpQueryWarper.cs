/*
 * Groups one queried invoice with its service-item lines and other-item lines, so batch query
 * results keep each invoice together with its details.
 */
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.SkpApi.BaseMode
{
    /// <summary>
    /// 单个发票包装类
    /// </summary>
    public class SingleFpQueryWarper
    {
        /// <summary>
        /// Both detail lists start empty, never null, so callers can add lines at once; ifp is
        /// stored as given.
        /// </summary>
        public SingleFpQueryWarper(Ifp ifp)
        {
            FpFyxms = new List<Ifp_mx>();
            FpQtxms = new List<Ifp_qtxm_mx>();
            FpItem = ifp;
        }

        /// <summary>
        /// 发票
        /// </summary>
        public Ifp FpItem { get; set; }

        /// <summary>
        /// 发票服务项目
        /// </summary>
        public List<Ifp_mx> FpFyxms { get; set; }

        /// <summary>
        /// 发票其他项目信息
        /// </summary>
        public List<Ifp_qtxm_mx> FpQtxms { get; set; }

    }
}
