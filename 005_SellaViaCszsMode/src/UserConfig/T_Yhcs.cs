/*
 * Serializable record holding Id, Skpkl, keypwd, gxrq, sftb, tbsj, VersionCode and fwfdqsj, mostly
 * as properties over private fields. The constructor gives each instance a new GUID Id, stamps
 * gxrq and VersionCode with the current time, sets a default Skpkl and sets fwfdqsj to
 * DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Mode.UserConfig
{
    [Serializable]
    public class T_Yhcs
    {
        public T_Yhcs()
        {
            _id = Guid.NewGuid().ToString();
            this._gxrq = DateTime.Now;
            this._versioncode = DateTime.Now;
            // Skpkl defaults to the same literal as SystemConfigMode.DefSkpkl, but nothing in this
            // class reads that setting.
            this.Skpkl = "88888888";
            this.fwfdqsj = DateTime.MinValue;
        }
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _skpkl;
        public string Skpkl
        {
            get { return _skpkl; }
            set { _skpkl = value; }
        }
        private string _keypwd;
        public string keypwd
        {
            get { return _keypwd; }
            set { _keypwd = value; }
        }
        private System.DateTime _gxrq;
        public System.DateTime gxrq
        {
            get { return _gxrq; }
            set { _gxrq = value; }
        }
        private bool _sftb;
        public bool sftb
        {
            get { return _sftb; }
            set { _sftb = value; }
        }
        private System.DateTime _tbsj;
        public System.DateTime tbsj
        {
            get { return _tbsj; }
            set { _tbsj = value; }
        }
        private System.DateTime _versioncode;
        /// <summary>
        /// VersionCode goes through ChinaTimeStampDateTimeConverter in Json.NET, as in T_DBVersion;
        /// gxrq and tbsj use default DateTime handling.
        /// </summary>
        [JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
        public System.DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }
        /// <summary>
        /// 上次获取服务费到期时间
        /// </summary>
        public System.DateTime fwfdqsj { get; set; }

    }
}
