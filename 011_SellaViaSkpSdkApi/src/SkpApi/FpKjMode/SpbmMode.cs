namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    /// <summary>
    /// 商品编码模型类
    /// </summary>
    public class SpbmMode
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string spmc { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string spbm { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string sm { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public string sl { get; set; }

        /// <summary>
        /// 开票标识
        /// </summary>
        public string kpbz { get; set; }
    }
}
