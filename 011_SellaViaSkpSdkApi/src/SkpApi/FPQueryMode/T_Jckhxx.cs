/*
 * Holds one record as plain get/set properties: the four gh-prefixed strings, fplxdm, kprqsj,
 * sftb, tbsj and a VersionCode stamp. The constructor seeds Id and VersionCode. Of the DateTime
 * properties, only VersionCode is written through ChinaTimeStampDateTimeConverter.
 */
using Newtonsoft.Json;
using System;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// Buyer record built from an invoice header by GetJckhxx. Each instance gets a new GUID, so
    /// buyer records made from the same invoice never share an Id.
    /// </summary>
    [Serializable]
    public class T_Jckhxx
    {
        private string _id;

        private string _ghdwsbh;

        private string _ghdwmc;

        private string _ghdwdzdh;

        private string _ghdwyhzh;

        private DateTime _versioncode;

        private string _fplxdm;

        private bool _sftb;

        private DateTime _tbsj;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string fplxdm
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        public string ghdwsbh
        {
            get { return _ghdwsbh; }
            set { _ghdwsbh = value; }
        }

        public string ghdwmc
        {
            get { return _ghdwmc; }
            set { _ghdwmc = value; }
        }

        public string ghdwdzdh
        {
            get { return _ghdwdzdh; }
            set { _ghdwdzdh = value; }
        }

        public string ghdwyhzh
        {
            get { return _ghdwyhzh; }
            set { _ghdwyhzh = value; }
        }

        /// <summary>
        /// Auto-property with no backing field. It stays DateTime.MinValue until a caller sets it.
        /// </summary>
        public DateTime kprqsj
        {
            get;
            set;
        }

        public bool sftb
        {
            get { return _sftb; }
            set { _sftb = value; }
        }

        public DateTime tbsj
        {
            get { return _tbsj; }
            set { _tbsj = value; }
        }

        [JsonConverter(typeof(SellaVia.Common.Util.Helpers.ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        /// <summary>
        /// Newtonsoft runs this parameterless constructor before copying JSON values in. A record
        /// read from JSON that lacks Id or VersionCode therefore keeps the fresh GUID and current
        /// time set here.
        /// </summary>
        public T_Jckhxx()
        {
            this.Id = Guid.NewGuid().ToString();
            // DateTime.Now gives local time, so the stamp depends on the machine's time zone.
            this.VersionCode = DateTime.Now;
        }
    }
}
