using System;
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;

namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    /// <summary>
    /// Line item used by T_Fpkj007.EncodeSkpKpXml and EncodKprjXML. Both builders
    /// require this concrete type and copy each property into the element with the matching short
    /// name.
    /// </summary>
    [Serializable]
    public class T_Fpkj007_mx : Ifpkj_mx
    {
        /// <summary>
        /// Each new item gets a fresh GUID as Id and the current local time as VersionCode.
        /// ggxh and Unit start as empty strings so their elements carry empty text. Other
        /// string fields stay null until set.
        /// </summary>
        public T_Fpkj007_mx()
        {
            VersionCode = DateTime.Now;
            Id = Guid.NewGuid().ToString();
            fphxz = 0;
            this.ggxh = "";
            this.dw = "";
        }

        #region 扣除金额
        private string _kcje;
        /// <summary>
        /// 扣除金额
        /// </summary>
        public string kcje
        {
            set { _kcje = value; }
            get { return _kcje; }
        }
        #endregion
        #region 模型
        private string _id;
        private string _fp_id;
        private int _fphxz;
        private string _spmc;
        private string _spsm;
        private string _ggxh;
        private string _dw;
        private string _spsl;
        private string _dj;
        private string _je;
        private string _sl;
        private string _se;
        private int _hsbz;
        private string _spbm;
        private string _zxbm;
        private string _yhzcbs;
        private string _slbs;
        private string _zzstsgl;
        private bool _sftb;
        private DateTime _tbsj;
        private DateTime _versioncode;
        private string _qdbz;

        #region RequestId 相应请求ID
        /// <summary>
        /// 相应请求ID
        /// </summary>
        public string RequestId { get; set; }
        #endregion
        /// <summary>
        /// 编号
        /// </summary>
        public string Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 发票Id编号
        /// </summary>
        public string fp_Id
        {
            set { _fp_id = value; }
            get { return _fp_id; }
        }
        /// <summary>
        /// 发票行性质 head
        /// </summary>
        public int fphxz
        {
            set { _fphxz = value; }
            get { return _fphxz; }
        }
        /// <summary>
        /// 商品名称 head
        /// </summary>
        public string spmc
        {
            set { _spmc = value; }
            get { return _spmc; }
        }
        /// <summary>
        /// 商品说明 head
        /// </summary>
        public string spsm
        {
            set { _spsm = value; }
            get { return _spsm; }
        }
        /// <summary>
        /// 规格型号 head
        /// </summary>
        public string ggxh
        {
            set { _ggxh = value; }
            get { return _ggxh; }
        }
        /// <summary>
        /// 单位 head
        /// </summary>
        public string dw
        {
            set { _dw = value; }
            get { return _dw; }
        }
        /// <summary>
        /// 商品数量 head
        /// </summary>
        public string spsl
        {
            set { _spsl = value; }
            get { return _spsl; }
        }
        /// <summary>
        /// 单价 head
        /// </summary>
        public string dj
        {
            set { _dj = value; }
            get { return _dj; }
        }
        /// <summary>
        /// 金额 head
        /// </summary>
        public string je
        {
            set { _je = value; }
            get { return _je; }
        }
        /// <summary>
        /// 税率 head
        /// </summary>
        public string sl
        {
            // Read as a fraction when hsbz is non-zero. For example, Amount "113" at
            // "0.13" adds 100.00 to the amount total.
            set { _sl = value; }
            get { return _sl; }
        }
        /// <summary>
        /// 税额 head
        /// </summary>
        public string se
        {
            // Added to the tax total as given in both cases and never recomputed from the rate.
            set { _se = value; }
            get { return _se; }
        }
        /// <summary>
        /// 含税标志 head
        /// </summary>
        public int hsbz
        {
            // 0 means Amount excludes tax; any other value makes EncodeSkpKpXml remove the tax
            // from Amount. Defaults to 0.
            set { _hsbz = value; }
            get { return _hsbz; }
        }
        /// <summary>
        /// 商品编码 head
        /// </summary>
        public string spbm
        {
            set { _spbm = value; }
            get { return _spbm; }
        }
        /// <summary>
        /// 自行编码 head
        /// </summary>
        public string zxbm
        {
            set { _zxbm = value; }
            get { return _zxbm; }
        }
        /// <summary>
        /// 优惠政策方式 head
        /// </summary>
        public string yhzcbs
        {
            set { _yhzcbs = value; }
            get { return _yhzcbs; }
        }
        /// <summary>
        /// 零税率方式 head
        /// </summary>
        public string slbs
        {
            set { _slbs = value; }
            get { return _slbs; }
        }
        /// <summary>
        /// 增值税特殊管理 head
        /// </summary>
        public string zzstsgl
        {
            set { _zzstsgl = value; }
            get { return _zzstsgl; }
        }
        /// <summary>
        /// 是否同步 head
        /// </summary>
        public bool sftb
        {
            set { _sftb = value; }
            get { return _sftb; }
        }
        /// <summary>
        /// 同步时间 head
        /// </summary>
        public DateTime tbsj
        {
            set { _tbsj = value; }
            get { return _tbsj; }
        }

        /// <summary>
        /// 版本号 head
        /// </summary>
        [JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            set { _versioncode = value; }
            get { return _versioncode; }
        }
        /// <summary>
        /// 清单标志
        /// </summary>
        public string qdbz
        {
            set { _qdbz = value; }
            get { return _qdbz; }
        }
        #endregion Model
    }
}
