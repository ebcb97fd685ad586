namespace SellaVia.SkpSdkApi.DzfpPush
{
    /// <summary>
    /// PrintName starts as "" rather than null, so it can be written or shown without a null check;
    /// the other strings stay null.
    /// </summary>
    public class PrinterParameterMode
    {
        public PrinterParameterMode()
        {
            PrintName = "";
        }
        /// <summary>
        /// 配置名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string Fplxdm { get; set; }
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrintName { get; set; }
        /// <summary>
        /// Paper height, decimal like FpPrintSetMode.PH.
        /// </summary>
        public decimal zzgg { get; set; }
        /// <summary>
        /// 上边界
        /// </summary>
        public int sbj { get; set; }
        /// <summary>
        /// 左边界
        /// </summary>
        public int zbj { get; set; }
    }
}
