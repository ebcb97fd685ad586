using System;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    /// <summary>
    /// 开票并发送发票商品数据交互
    /// </summary>
     [Serializable]
    public class T_Fpkj025_mx : Ifpkj_mx
    {
         /// <summary>
         /// Each goods line gets its own identity and version stamp at construction. The link to
         /// its header is left to the caller through fp_Id.
         /// </summary>
         public T_Fpkj025_mx()
         {
             // The default Guid format gives 36 characters with hyphens. The value is new for
             // every instance, so two lines never share an Id even with identical content.
             this.Id = Guid.NewGuid().ToString();
             // This is local time from DateTime.Now, taken separately for each line. Lines created
             // at different moments therefore carry different stamps.
             this.VersionCode = DateTime.Now;
             // This is the default line kind. Assigning it here makes the default explicit, since
             // an int would read 0 anyway.
             this.fphxz = 0;
             // Starting as "" keeps the field non-null when the caller gives no specification.
             this.ggxh = "";
             // Starting as "" keeps the field non-null when the caller gives no unit.
             this.dw = "";
         }
         /// <summary>
         /// 请求业务ID
         /// </summary>
         public string RequestId { get; set; }
        /// <summary>
        /// 可开额
        /// </summary>
         private string _kcje;
        /// <summary>
        /// 编号
        /// </summary>
        private string _id;
        /// <summary>
        /// 发票ID
        /// </summary>
        private string _fp_id;
        /// <summary>
        /// 发票行性质
        /// </summary>
        private int _fphxz;
        /// <summary>
        /// 商品名称
        /// </summary>
        private string _spmc;
        /// <summary>
        /// 商品税目
        /// </summary>
        private string _spsm;
        /// <summary>
        /// 规格型号
        /// </summary>
        private string _ggxh;
        /// <summary>
        /// 商品单位名称
        /// </summary>
        private string _dw;
        /// <summary>
        /// 商品数量
        /// </summary>
        private string _spsl;
        /// <summary>
        /// 单价
        /// </summary>
        private string _dj;
        /// <summary>
        /// 金额
        /// </summary>
        private string _je;
        /// <summary>
        /// 税额税率
        /// </summary>
        private string _sl;
        /// <summary>
        /// 税额
        /// </summary>
        private string _se;
        /// <summary>
        /// 含税标志
        /// </summary>
        private int _hsbz;
        /// <summary>
        /// 含税单价
        /// </summary>
        private string _hsdj;
        /// <summary>
        /// 含税金额
        /// </summary>
        private string _hsje;
        /// <summary>
        /// 商品编码
        /// </summary>
        private string _spbm;
        /// <summary>
        /// 自行编码标志
        /// </summary>
        private string _zxbm;
        /// <summary>
        /// 优惠特殊政策标志
        /// </summary>
        private string _yhzcbs;
        /// <summary>
        /// 商品零税率标志
        /// </summary>
        private string _slbs;
        /// <summary>
        /// 增值税特殊管理
        /// </summary>
        private string _zzstsgl;
        /// <summary>
        /// SFTB
        /// </summary>
        private bool _sftb;
        /// <summary>
        /// TBSJ
        /// </summary>
        private DateTime _tbsj;
        private DateTime _versioncode;
        /// <summary>
        /// Unlike the header, this is not defaulted, so qdbz is null on a line until assigned. It
        /// is not copied from the header.
        /// </summary>
        private string _qdbz;


        /// <summary>
        /// 可开额
        /// </summary>
        /// <remarks>Column:kcje</remarks>
        public string kcje
        {
            get { return _kcje; }
            set { _kcje = value; }
        }
        /// <summary>
        /// 编号
        /// </summary>
        /// <remarks>Column:id</remarks>
        public String Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 发票ID
        /// </summary>
        /// <remarks>Column:fp_Id</remarks>
        public string fp_Id
        {
            // The constructor does not set this. A line whose fp_Id is never assigned stays null
            // and is not linked to any header Id.
            get { return _fp_id; }
            set { _fp_id = value; }
        }
        /// <summary>
        /// 发票行性质
        /// </summary>
        /// <remarks>Column:fphxz</remarks>
        public int fphxz
        {
            get { return _fphxz; }
            set { _fphxz = value; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        /// <remarks>Column:spmc</remarks>
        public string spmc
        {
            get { return _spmc; }
            set { _spmc = value; }
        }
        /// <summary>
        /// 商品税目
        /// </summary>
        /// <remarks>Column:spsm</remarks>
        public string spsm
        {
            get { return _spsm; }
            set { _spsm = value; }
        }
        /// <summary>
        /// 规格型号
        /// </summary>
        /// <remarks>Column:ggxh</remarks>
        public string ggxh
        {
            get { return _ggxh; }
            set { _ggxh = value; }
        }
        /// <summary>
        /// 商品单位名称
        /// </summary>
        /// <remarks>Column:dw</remarks>
        public string dw
        {
            get { return _dw; }
            set { _dw = value; }
        }
        /// <summary>
        /// 商品数量
        /// </summary>
        /// <remarks>Column:spsl</remarks>
        public string spsl
        {
            get { return _spsl; }
            set { _spsl = value; }
        }
        /// <summary>
        /// 单价
        /// </summary>
        /// <remarks>Column:dj</remarks>
        public string dj
        {
            get { return _dj; }
            set { _dj = value; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        /// <remarks>Column:je</remarks>
        public string je
        {
            get { return _je; }
            set { _je = value; }
        }
        /// <summary>
        /// 税额税率
        /// </summary>
        /// <remarks>Column:sl</remarks>
        public string sl
        {
            get { return _sl; }
            set { _sl = value; }
        }
        /// <summary>
        /// 税额
        /// </summary>
        /// <remarks>Column:se</remarks>
        public string se
        {
            get { return _se; }
            set { _se = value; }
        }
        /// <summary>
        /// 含税标志
        /// </summary>
        /// <remarks>Column:hsbz</remarks>
        public int hsbz
        {
            // This reads 0 when never assigned.
            get { return _hsbz; }
            set { _hsbz = value; }
        }
        /// <summary>
        /// 含税单价
        /// </summary>
        /// <remarks>Column:hsdj</remarks>
        public string hsdj
        {
            get { return _hsdj; }
            set { _hsdj = value; }
        }
        /// <summary>
        /// 含税金额
        /// </summary>
        /// <remarks>Column:hsje</remarks>
        public string hsje
        {
            get { return _hsje; }
            set { _hsje = value; }
        }
        /// <summary>
        /// 商品编码
        /// </summary>
        /// <remarks>Column:spbm</remarks>
        public string spbm
        {
            get { return _spbm; }
            set { _spbm = value; }
        }
        /// <summary>
        /// 自行编码标志
        /// </summary>
        /// <remarks>Column:zxbm</remarks>
        public string zxbm
        {
            get { return _zxbm; }
            set { _zxbm = value; }
        }
        /// <summary>
        /// 优惠特殊政策标志
        /// </summary>
        /// <remarks>Column:yhzcbs</remarks>
        public string yhzcbs
        {
            get { return _yhzcbs; }
            set { _yhzcbs = value; }
        }
        /// <summary>
        /// 商品零税率标志
        /// </summary>
        /// <remarks>Column:slbs</remarks>
        public string slbs
        {
            get { return _slbs; }
            set { _slbs = value; }
        }
        /// <summary>
        /// 增值税特殊管理
        /// </summary>
        /// <remarks>Column:zzstsgl</remarks>
        public string zzstsgl
        {
            get { return _zzstsgl; }
            set { _zzstsgl = value; }
        }
        /// <summary>
        /// SFTB
        /// </summary>
        /// <remarks>Column:sftb</remarks>
        public bool sftb
        {
            // This reads false when never assigned.
            get { return _sftb; }
            set { _sftb = value; }
        }
        /// <summary>
        /// TBSJ
        /// </summary>
        /// <remarks>Column:tbsj</remarks>
        public DateTime tbsj
        {
            // This reads DateTime.MinValue when never assigned.
            get { return _tbsj; }
            set { _tbsj = value; }
        }
        /// <remarks>Column:VersionCode</remarks>
        [JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            // This is written to and read from JSON through the same converter as the header's
            // VersionCode.
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        /// <summary>
        /// 清单标志
        /// </summary>
        public string qdbz
        {
            get
            {
                return _qdbz;
            }
            set
            {
                _qdbz = value;
            }
        }
    }
}
