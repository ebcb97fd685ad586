/*
 * Holds one record of string, int, bool and DateTime values, each behind a same-named pass-through
 * property, plus a VersionCode time stamp. The constructor sets VersionCode to the local clock and
 * qtkzxx to an empty string. GetDesInfor joins four identifying values into one line. SaveFile
 * serializes the object's current property values to JSON and writes that text to a file.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// Every public property reads and writes its private backing field directly, so values such as
    /// returncode or kpjh are stored exactly as given, with no range or null checks.
    /// </summary>
    public  class BaseSkp
    {
        /// <summary>
        /// Skp编号
        /// </summary>
        private string _skpbh;

        /// <summary>
        /// 识别号
        /// </summary>
        private string _nsrsbh;

        /// <summary>
        /// 纳税人名称
        /// </summary>
        private string _nsrmc;

        /// <summary>
        /// 税务机关代码
        /// </summary>
        private string _swjgdm;

        /// <summary>
        /// 税务机关名称
        /// </summary>
        private string _swjgmc;

        /// <summary>
        /// 发票种类代码
        /// </summary>
        private string _fplxdm;

        /// <summary>
        /// 当前时间
        /// </summary>
        private DateTime _dqsz;
        /// <summary>
        /// 企业时间
        /// </summary>
        private DateTime _qysj;

        /// <summary>
        /// 版本号
        /// </summary>
        private string _bbh;

        /// <summary>
        /// 控件号票机号
        /// </summary>
        private int _kpjh;

        /// <summary>
        /// 企业类型
        /// </summary>
        private string _qylx;


        /// <summary>
        /// 备案信息
        /// </summary>
        private string _blxx;


        /// <summary>
        /// 其他控制信息
        /// </summary>
        private string _qtkzxx;

        /// <summary>
        /// 返回代码
        /// </summary>
        private string _returncode;

        /// <summary>
        /// 返回消息
        /// </summary>
        private string _returnmsg;

        /// <summary>
        /// 是否读取
        /// </summary>
        private bool _sftb;

        /// <summary>
        /// 时间
        /// </summary>
        private DateTime _tbsj;

        /// <summary>
        /// 版本号
        /// </summary>
        private DateTime _versioncode;


        /// <summary>
        /// Fields not touched here keep their defaults: strings are null, kpjh is 0, Sftb is false,
        /// and dqsz, qysj and tbsj are DateTime.MinValue.
        /// </summary>
        public BaseSkp()
        {
            // Set through the property; when serialized, it is written by the converter named on
            // VersionCode, not in Newtonsoft's default date format.
            this.VersionCode = DateTime.Now;
            // This is the only string given a non-null start, so qtkzxx serializes as an empty
            // string rather than null unless a caller changes it.
            this._qtkzxx = "";
        }

        /// <summary>
        /// Skp编号
        /// </summary>
        public string skpbh
        {
            get { return this._skpbh; }
            set { this._skpbh = value; }
        }

        /// <summary>
        /// 识别号
        /// </summary>
        public string nsrsbh
        {
            get { return this._nsrsbh; }
            set { this._nsrsbh = value; }
        }

        /// <summary>
        /// 纳税人名称
        /// </summary>
        public string nsrmc
        {
            get { return this._nsrmc; }
            set { this._nsrmc = value; }
        }

        /// <summary>
        /// 税务机关代码
        /// </summary>
        public string swjgdm
        {
            get { return this._swjgdm; }
            set { this._swjgdm = value; }
        }

        /// <summary>
        /// 税务机关名称
        /// </summary>
        public string swjgmc
        {
            get { return this._swjgmc; }
            set { this._swjgmc = value; }
        }

        /// <summary>
        /// 发票种类代码
        /// </summary>
        public string fplxdm
        {
            get { return this._fplxdm; }
            set { this._fplxdm = value; }
        }

        /// <summary>
        /// 当前时间
        /// </summary>
        public DateTime dqsz
        {
            get { return this._dqsz; }
            set { this._dqsz = value; }
        }
        /// <summary>
        /// 企业时间
        /// </summary>
        public DateTime qysj
        {
            get { return this._qysj; }
            set { this._qysj = value; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        public string bbh
        {
            get { return this._bbh; }
            set { this._bbh = value; }
        }

        /// <summary>
        /// 控件号票机号
        /// </summary>
        public int kpjh
        {
            get { return this._kpjh; }
            set { this._kpjh = value; }
        }

        /// <summary>
        /// 企业类型
        /// </summary>
        public string qylx
        {
            get { return this._qylx; }
            set { this._qylx = value; }
        }

        public string blxx
        {
            get { return this._blxx; }
            set { this._blxx = value; }
        }


        /// <summary>
        /// 其他控制信息
        /// </summary>
        public string qtkzxx
        {
            get { return this._qtkzxx; }
            set { this._qtkzxx = value; }
        }


        /// <summary>
        /// 返回代码
        /// </summary>
        public string returncode
        {
            get { return this._returncode; }
            set { this._returncode = value; }
        }

        /// <summary>
        /// 返回消息
        /// </summary>
        public string returnmsg
        {
            get { return this._returnmsg; }
            set { this._returnmsg = value; }
        }

        /// <summary>
        /// 是否读取
        /// </summary>
        public bool Sftb
        {
            get { return this._sftb; }
            set { this._sftb = value; }
        }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime tbsj
        {
            get { return _tbsj; }
            set { _tbsj = value; }
        }

        /// <summary>
        /// Builds a single line from nsrmc, skpbh, nsrsbh and swjgdm in that fixed order, with a
        /// Chinese label before each value.
        /// </summary>
        public string GetDesInfor()
        {
            // String concatenation turns a null field into an empty string, so on a fresh instance
            // this returns the labels with nothing after them instead of throwing.
            return "纳税人：" + nsrmc + ",盘号：" + skpbh + ",纳税人识别号：" + nsrsbh + " 税务机关代码：" + swjgdm;

        }


        /// <summary>
        /// BaseSkp版本号，前端读取的时候，时间比较
        /// </summary>
        [JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get
            {
                return this._versioncode;

            }
            set
            {

                this._versioncode = value;
            }


        }


        public void SaveFile(string filePath)
        {

            // Newtonsoft serializes the public properties by default, not the private backing
            // fields, so the JSON keys are property names such as skpbh, Sftb and VersionCode.
            var content = JsonConvert.SerializeObject(this);
            // The JSON text goes through JsonHelper.ConvertJsonString before it is written;
            // anything that call changes affects the text only, not the object.
            content = JsonHelper.ConvertJsonString(content);
            // Writes UTF-8 text to the given path; the trailing true is passed to FileHelper
            // unchanged.
            FileHelper.WriteAllText(filePath, content, Encoding.UTF8, true);
        }
    }
}
