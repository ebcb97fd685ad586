/*
 * Bundles a list of IVBaseVFp records with one T_RegSkpxx. The constructor stores both references
 * exactly as passed, nulls included, and both properties stay writable afterwards.
 */
using System.Collections.Generic;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.SkpSdkApi.DzfpPush
{
    public class DownCreateDzfpMode
    {
        public DownCreateDzfpMode(List<IVBaseVFp> fp, T_RegSkpxx skp)
        {
            Fp = fp;
            Skp = skp;
        }
        /// <summary>
        /// 税控盘信息
        /// </summary>
        public T_RegSkpxx Skp { get; set; }
        /// <summary>
        /// 发票信息列表
        /// </summary>
        public List<IVBaseVFp> Fp { get; set; }
    }
}
