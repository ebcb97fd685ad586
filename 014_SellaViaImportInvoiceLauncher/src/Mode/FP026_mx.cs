namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// One invoice line. Every field is a string, and XMSL, XMDJ, XMJE, SL and SE must parse as
    /// numbers whenever Fp026Mode.NewXml uses them in the totals.
    /// </summary>
    public class Fp026_mx
    {
        /// <summary>
        /// --发票行性质  0：正常行，1：折扣行，2：被折扣行
        /// </summary>
        public string FPHXZ { get; set; }

        /// <summary>
        /// --商品编码---税收分类编码
        /// </summary>
        public string SPBM { get; set; }

        /// <summary>
        /// --自行编码
        /// </summary>
        public string ZXBM { get; set; }

        /// <summary>
        /// --优惠政策标识
        /// </summary>
        public string YHZCBS { get; set; }

        /// <summary>
        /// --零税率标识
        /// </summary>
        public string LSLBS { get; set; }

        /// <summary>
        /// --增值税特殊管理
        /// </summary>
        public string ZZSTSGL { get; set; }

        /// <summary>
        /// --项目名称
        /// </summary>
        public string XMMC { get; set; }

        /// <summary>
        /// --规格型号
        /// </summary>
        public string GGXH { get; set; }

        /// <summary>
        /// --单位
        /// </summary>
        public string DW { get; set; }

        /// <summary>
        /// --项目数量
        /// </summary>
        public string XMSL { get; set; }

        /// <summary>
        /// --项目单价
        /// </summary>
        public string XMDJ { get; set; }

        /// <summary>
        /// --项目金额
        /// </summary>
        public string XMJE { get; set; }

        /// <summary>
        /// --税率
        /// </summary>
        public string SL { get; set; }

        /// <summary>
        /// --税额
        /// </summary>
        public string SE { get; set; }
    }
}
