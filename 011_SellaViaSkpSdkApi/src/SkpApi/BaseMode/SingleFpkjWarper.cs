/*
 * Holds one invoice to be issued together with its service-item lines and other-item lines, plus a
 * return message and code for that invoice.
 */
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using System.Collections.Generic;


namespace SellaVia.SkpSdkApi.SkpApi.BaseMode
{
    /// <summary>
    /// 单个发票包装类
    /// </summary>
    public class SingleFpkjWarper
    {
        /// <summary>
        /// Leaves FpItem, Returnmsg and Returncode null; only the two detail lists are created
        /// empty.
        /// </summary>
        public SingleFpkjWarper()
        {
            FpFyxms = new List<Ifpkj_mx>();
            FpQtxms = new List<Ifp_qtxm_mx>();
        }

        /// <summary>
        /// Creates the same empty detail lists and stores ifp as FpItem; the return fields stay
        /// null, unlike MutilFpkjWarper, which sets them to empty strings.
        /// </summary>
        public SingleFpkjWarper(Ifpkj ifp)
        {
            FpFyxms = new List<Ifpkj_mx>();
            FpQtxms = new List<Ifp_qtxm_mx>();
            FpItem = ifp;
        }

        /// <summary>
        /// 发票
        /// </summary>
        public Ifpkj FpItem { get; set; }

        /// <summary>
        /// 发票服务项目
        /// </summary>
        public List<Ifpkj_mx> FpFyxms { get; set; }

        /// <summary>
        /// 发票其他项目信息
        /// </summary>
        public List<Ifp_qtxm_mx> FpQtxms { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Returnmsg { get; set; }

        /// <summary>
        /// 错误代码
        /// </summary>
        public string Returncode { get; set; }
    }
}
