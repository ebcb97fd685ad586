/*
 * Holds an update record with the sftb flag and two DateTime values.
 */
using System;
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    /// <summary>
    /// 应用更新
    /// </summary>
    public class UpdateSysMode
    {
        /// <summary>
        /// Defaults sftb to true and both times to the local time at construction, so fields
        /// missing from incoming JSON keep these values.
        /// </summary>
        public UpdateSysMode()
        {
            this._sftb = true;
            this._tbsj = DateTime.Now;
            this._versioncode = DateTime.Now;
        }
        private bool _sftb;
        public bool sftb
        {
            get { return _sftb; }
            set { _sftb = value; }
        }
        private DateTime _tbsj;
        public DateTime tbsj
        {
            get { return _tbsj; }
            set { _tbsj = value; }
        }
        private DateTime _versioncode;
        /// <summary>
        /// Only VersionCode goes through ChinaTimeStampDateTimeConverter; tbsj uses Json.NET's
        /// default date handling.
        /// </summary>
        [JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }
    }
}
