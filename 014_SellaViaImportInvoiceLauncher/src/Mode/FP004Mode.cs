namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// 红字发票申请单填开——公用参数和必填参数
    /// </summary>
    public class FP004Mode
    {
        /// <summary>
        /// 1、纸质专票申请表（单据号）
        /// </summary>
        public string djh { get; set; }

        /// <summary>
        /// 2、纸质专票申请表（购买方名称）
        /// </summary>
        public string gfmc { get; set; }

        /// <summary>
        /// 3、纸质专票申请表（购买方识别号）
        /// </summary>
        public string gfsh { get; set; }

        /// <summary>
        /// 4、纸质专票申请表（购买方银行帐户）
        /// </summary>
        public string gfyhzh { get; set; }

        /// <summary>
        /// 5、纸质专票申请表（购买方地址电话）
        /// </summary>
        public string gfdzdh { get; set; }

        /// <summary>
        /// 6、纸质专票申请表（备注：核准编号,纸质专票申请表国税机关填写的单据编号）
        /// </summary>
        public string Bz { get; set; }

        /// <summary>
        /// 7、纸质专票申请表（复核人）
        /// </summary>
        public string fhr { get; set; }

        /// <summary>
        /// 8、纸质专票申请表（收款人）
        /// </summary>
        public string skr { get; set; }

        /// <summary>
        /// 9、支持编码版本号
        /// </summary>
        public string spbmbbh { get; set; }

        /// <summary>
        /// 10、含税标志,单价，金额是否含税标志。0:不含税；1:含税
        /// </summary>
        public string hsbz { get; set; }

        /// <summary>
        /// 11、税改标志，空：非税改前1：对应全长票面限额
        /// </summary>
        public string sgbz { get; set; }
    }
}
