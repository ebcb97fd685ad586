/*
 * Defines two catalog entry records with the same plain get/set shape. T_Jcspml is filled by
 * T_Fp025_mx.GetJcspml from an invoice goods line and its header. T_JdcJcspml is a parallel entry
 * carrying cllx and cpxh. Both give each new instance a fresh GUID Id and a local-time VersionCode
 * in the constructor. Both serialize VersionCode through ChinaTimeStampDateTimeConverter, while
 * kprqsj and tbsj use the default DateTime format. T_Jcspml also exposes Dis_sl, a value derived
 * from sl.
 */
using Newtonsoft.Json;
using System;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// The explicit null initializers match the default for string fields. A fresh entry therefore
    /// has every string but Id null, hsbz 0, sftb false, and both kprqsj and tbsj at
    /// DateTime.MinValue.
    /// </summary>
    [Serializable]
    public class T_Jcspml
    {
        private string _id;

        private string _spmc = null;

        private string _sl = null;

        private int _hsbz;

        private string _spbm = null;

        private string _zxbm = null;

        private string _yhzcbs = null;

        private string _slbs = null;

        private string _zzstsgl = null;

        private DateTime _versioncode;

        private string _fplxdm;

        private string _spsm = null;

        private string _dw = null;

        private bool _sftb;

        private DateTime _tbsj;

        private string _ggxh = null;

        public string fplxdm
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        public string spsm
        {
            get { return _spsm; }
            set { _spsm = value; }
        }

        public string dw
        {
            get { return _dw; }
            set { _dw = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string ggxh
        {
            get { return _ggxh; }
            set { _ggxh = value; }
        }

        public string spmc
        {
            get { return _spmc; }
            set { _spmc = value; }
        }

        public string sl
        {
            get { return _sl; }
            set { _sl = value; }
        }

        /// <summary>
        /// Read-only view of sl with one trailing "%" removed. Examples: "13%" gives "13",
        /// "0.13" is returned unchanged, "13%%" gives "13%", and null or empty gives "". Having no
        /// setter, it is written out by Newtonsoft but ignored when reading back.
        /// </summary>
        public string Dis_sl
        {
            get
            {
                string result = "";
                // This check must come first: with sl null, the EndsWith call below would throw a
                // NullReferenceException instead of returning the empty result.
                if (string.IsNullOrEmpty(sl))
                {
                    return result;
                }
                if (sl.EndsWith("%"))
                {
                    return sl.Substring(0, sl.Length - 1);
                }
                // ToString on a string returns that same string, so any value not ending in "%"
                // passes through as stored, surrounding spaces included. For example, "13% " is
                // returned whole because its last character is a space.
                return sl.ToString();
            }
        }

        public int hsbz
        {
            get { return _hsbz; }
            set { _hsbz = value; }
        }

        public string spbm
        {
            get { return _spbm; }
            set { _spbm = value; }
        }

        public string zxbm
        {
            get { return _zxbm; }
            set { _zxbm = value; }
        }

        public string yhzcbs
        {
            get { return _yhzcbs; }
            set { _yhzcbs = value; }
        }

        public string slbs
        {
            get { return _slbs; }
            set { _slbs = value; }
        }

        public string zzstsgl
        {
            get { return _zzstsgl; }
            set { _zzstsgl = value; }
        }

        /// <summary>
        /// Auto-property without a backing field. GetJcspml copies it from the header's kprqsj.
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
        /// Newtonsoft calls this constructor before applying JSON values, so an entry deserialized
        /// without Id keeps the new GUID generated here. Two entries built from the same goods line
        /// therefore get distinct Ids.
        /// </summary>
        public T_Jcspml()
        {
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }
    }

    /// <summary>
    /// Vehicle catalog entry. It carries cllx and cpxh where the goods catalog has
    /// name and specification, and it has no tax-included flag.
    /// </summary>
    [Serializable]
    public class T_JdcJcspml
    {
        /// <summary>
        /// Unlike T_Jcspml, this entry has no Dis_sl view, so sl is only available in its stored
        /// form, with any percent sign still in place.
        /// </summary>
        private string _id;

        private string _cllx;

        private string _fplxdm;

        private string _sl;

        private string _spbm;

        private string _zxbm;

        private string _yhzcbs;

        private string _slbs;

        private string _spsm;

        private string _cpxh;

        private string _dw;

        private string _zzstsgl;

        private bool _sftb;

        private DateTime _tbsj;

        private DateTime _versioncode;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string cllx
        {
            get { return _cllx; }
            set { _cllx = value; }
        }

        public string fplxdm
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        public string sl
        {
            get { return _sl; }
            set { _sl = value; }
        }

        public string spbm
        {
            get { return _spbm; }
            set { _spbm = value; }
        }

        public string zxbm
        {
            get { return _zxbm; }
            set { _zxbm = value; }
        }

        public string yhzcbs
        {
            get { return _yhzcbs; }
            set { _yhzcbs = value; }
        }

        public string slbs
        {
            get { return _slbs; }
            set { _slbs = value; }
        }

        public string spsm
        {
            get { return _spsm; }
            set { _spsm = value; }
        }

        public string cpxh
        {
            get { return _cpxh; }
            set { _cpxh = value; }
        }

        public string dw
        {
            get { return _dw; }
            set { _dw = value; }
        }

        public string zzstsgl
        {
            get { return _zzstsgl; }
            set { _zzstsgl = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until set; nothing in this class fills it.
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

        /// <summary>
        /// Any reader of this JSON needs the same converter for VersionCode that the other records
        /// here use.
        /// </summary>
        [JsonConverter(typeof(SellaVia.Common.Util.Helpers.ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        /// <summary>
        /// Same seeding as T_Jcspml: a new GUID Id and a local-time VersionCode, both overwritten
        /// by any values present in deserialized JSON.
        /// </summary>
        public T_JdcJcspml()
        {
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }
    }
}
