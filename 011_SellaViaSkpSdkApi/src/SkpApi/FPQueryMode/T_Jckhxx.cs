using Newtonsoft.Json;
using System;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// Buyer record built from an invoice header by ToBuyerInfo. Each instance gets a new GUID, so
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

        public string InvoiceTypeCode
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        public string BuyerTaxId
        {
            get { return _ghdwsbh; }
            set { _ghdwsbh = value; }
        }

        public string BuyerName
        {
            get { return _ghdwmc; }
            set { _ghdwmc = value; }
        }

        public string BuyerAddressPhone
        {
            get { return _ghdwdzdh; }
            set { _ghdwdzdh = value; }
        }

        public string BuyerBankAccount
        {
            get { return _ghdwyhzh; }
            set { _ghdwyhzh = value; }
        }

        /// <summary>
        /// An auto-property without a converter, so it serializes in the default DateTime format,
        /// unlike VersionCode. It stays DateTime.MinValue when the source header never had its
        /// issue time set.
        /// </summary>
        public DateTime IssueDateTime
        {
            get;
            set;
        }

        public bool IsSynced
        {
            get { return _sftb; }
            set { _sftb = value; }
        }

        public DateTime SyncTime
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

        public T_Jckhxx()
        {
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }
    }
}
