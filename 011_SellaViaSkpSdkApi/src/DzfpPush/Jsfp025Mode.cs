using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.DzfpPush
{
    /// <summary>
    /// Roll invoice layout data; every amount and date is kept as preformatted text, so no
    /// arithmetic or date parsing is done here.
    /// </summary>
    public class Jsfp025Mode
    {
        /// <summary>
        /// 机打号码
        /// </summary>
        public string jdhm { get; set; }
        /// <summary>
        /// 机器编号
        /// </summary>
        public string jqbh { get; set; }
        /// <summary>
        /// 销售方名称
        /// </summary>
        public string xsfmc { get; set; }
        /// <summary>
        /// 销货单位识别号
        /// </summary>
        public string xhdwsbh { get; set; }
        /// <summary>
        /// 开票日期
        /// </summary>
        public string kprq { get; set; }
        /// <summary>
        /// 收款员
        /// </summary>
        public string sky { get; set; }
        /// <summary>
        /// 购方名称
        /// </summary>
        public string gfmc { get; set; }
        /// <summary>
        /// 商品信息清单
        /// </summary>
        public List<Splb> splb { get; set; }
        /// <summary>
        /// 合计金额小写
        /// </summary>
        public string hjjexx { get; set; }
        /// <summary>
        /// 合计金额大写
        /// </summary>
        public string hjjedx { get; set; }
        /// <summary>
        /// 校验码
        /// </summary>
        public string jym { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string bz { get; set; }
        /// <summary>
        /// 购货单位识别号
        /// </summary>
        public string ghdwsbh { get; set; }
    }

    /// <summary>
    /// One goods line; price, quantity and amount are strings, shown exactly as given.
    /// </summary>
    public class Splb
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string xm { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public string dj { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string sl { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string je { get; set; }
    }
}
