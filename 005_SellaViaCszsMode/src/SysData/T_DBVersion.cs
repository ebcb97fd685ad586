/*
 * Serializable record of one database version entry: Id, gxbbh, gxsm, gxrq, sftb, tbsj and
 * VersionCode, each a public property over its own private field. It has no constructor, so
 * strings start null, sftb false and each DateTime at DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Mode.SysData
{
    [Serializable]
    public class T_DBVersion
    {
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _gxbbh;
        public string gxbbh
        {
            get { return _gxbbh; }
            set { _gxbbh = value; }
        }
        private string _gxsm;
        public string gxsm
        {
            get { return _gxsm; }
            set { _gxsm = value; }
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
        /// VersionCode alone is read and written through ChinaTimeStampDateTimeConverter by
        /// Json.NET; gxrq and tbsj use the default DateTime handling.
        /// </summary>
        [JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
        public System.DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }
    }
}
