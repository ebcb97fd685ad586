/*
 * Serializable record for one database version entry. The constructor assigns a new Guid string as
 * Id and stamps both gxrq and VersionCode with the current local time. Every property only reads
 * or writes its private field.
 */
using System;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Mode.InvoiceManagement
{
    [Serializable]
    public class T_DBVersion
    {
        public T_DBVersion() {
            this._id = System.Guid.NewGuid().ToString();
            this._gxrq = DateTime.Now;
            this._versioncode = DateTime.Now;
        }

        private string _id;
        private string _gxbbh;
        private string _gxsm;
        private DateTime _gxrq;
        /// <summary>
        /// sftb and tbsj stay false and DateTime.MinValue until set, since the constructor leaves
        /// them alone.
        /// </summary>
        private bool _sftb;
        private DateTime _tbsj;

        private DateTime _versioncode;


        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        public string gxbbh
        {
            get { return _gxbbh; }
            set
            {
                _gxbbh = value;
            }
        }
        public string gxsm
        {
            get { return _gxsm; }
            set
            {
                _gxsm = value;
            }
        }
        public DateTime gxrq
        {
            get { return _gxrq; }
            set
            {
                _gxrq = value;
            }
        }
        public bool sftb
        {
            get { return _sftb; }
            set
            {
                _sftb = value;
            }
        }
        public DateTime tbsj
        {
            get { return _tbsj; }
            set
            {
                _tbsj = value;
            }
        }


        /// <summary>
        /// Only VersionCode goes through ChinaTimeStampDateTimeConverter when written to or read
        /// from JSON; the other DateTime properties use Json.NET's default handling.
        /// </summary>
        [JsonConverter(typeof(SellaVia.Common.Util.Helpers.ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set
            {
                _versioncode = value;
            }
        }
    }
}
