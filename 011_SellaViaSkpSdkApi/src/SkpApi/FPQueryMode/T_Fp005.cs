/*
 * Holds one motor-vehicle sales invoice read from a query and splits it into a buyer record and a
 * vehicle catalog record. SetKprqsj must run once fpdm, fphm, kprq and kpsj are filled, because it
 * builds both the Id key and kprqsj, the combined issue time. Both derived records copy kprqsj.
 * VersionCode is stamped when the object is constructed, and Newtonsoft.Json reads and writes it
 * through ChinaTimeStampDateTimeConverter.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// 机动车销售统一发票: header only, no goods lines.
    /// </summary>
    [Serializable]
    public class T_Fp005 : Ifp
    {
        public string Id { get; set; }
        public int yylxdm { get; set; }
        public string fplxdm { get; set; }
        public string fpdm { get; set; }
        public string fphm { get; set; }
        public string fpzt { get; set; }
        public int scbz { get; set; }
        public string kprq { get; set; }
        public string kpsj { get; set; }
        public DateTime kprqsj { get; set; }
        public string skpbh { get; set; }
        public string skm { get; set; }
        public string ghdwmc { get; set; }
        public string sfzhm { get; set; }
        public string ghfsbh { get; set; }
        public string scqymc { get; set; }
        public string cllx { get; set; }
        public string cpxh { get; set; }
        public string cd { get; set; }
        public string hgzh { get; set; }
        public string jkzmsh { get; set; }
        public string sjdh { get; set; }
        public string fdjhm { get; set; }
        public string cjhm { get; set; }
        public string jshj { get; set; }
        public string xhdwmc { get; set; }
        public string dh { get; set; }
        public string nsrsbh { get; set; }
        public string zh { get; set; }
        public string dz { get; set; }
        public string khyh { get; set; }
        public string zzssl { get; set; }
        public string zzsse { get; set; }
        public string swjgdm { get; set; }
        public string swjgmc { get; set; }
        public string bhsj { get; set; }
        public string wspzhm { get; set; }
        public string dw { get; set; }
        public string xcrs { get; set; }
        public string bmbbbh { get; set; }
        public string spbm { get; set; }
        public string zxbm { get; set; }
        public string yhzcbs { get; set; }
        public string slbs { get; set; }
        public string zzstsgl { get; set; }
        public string bz { get; set; }
        public string kpr { get; set; }
        public string yfpdm { get; set; }
        public string yfphm { get; set; }
        public DateTime zfrq { get; set; }
        public string zfr { get; set; }
        public string qmcs { get; set; }
        public string qmz { get; set; }
        public string ykfsje { get; set; }
        public string qdbz { get; set; }
        public bool sftb { get; set; }
        public DateTime tbsj { get; set; }
        [JsonConverter(typeof(SellaVia.Common.Util.Helpers.ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode { get; set; }

        public T_Fp005()
        {
            // DateTime.Now gives local time. Id and kprqsj are not set here, so they stay null and
            // DateTime.MinValue until SetKprqsj runs. When Newtonsoft.Json deserializes a record
            // it calls this constructor first, and a stored VersionCode then replaces the stamp.
            this.VersionCode = DateTime.Now;
        }

        /// <summary>
        /// The invoice type comes from the argument, not from this record's fplxdm. Only the buyer
        /// name, tax number and issue time are copied, and the buyer's address, phone and bank
        /// fields are left unset here.
        /// </summary>
        public T_Jckhxx GetJckhxx(string fplxdm)
        {
            T_Jckhxx model = new T_Jckhxx();
            model.fplxdm = fplxdm;
            // The buyer tax number is stored here as ghfsbh and copied into the buyer record's
            // ghdwsbh.
            model.ghdwsbh = this.ghfsbh;
            model.ghdwmc = this.ghdwmc;
            model.kprqsj = this.kprqsj;
            return model;
        }

        /// <summary>
        /// The vehicle's goods-catalog record (车辆类型, 厂牌型号, 编码...).
        /// </summary>
        public T_JdcJcspml GetJcspml(string fplxdm)
        {
            T_JdcJcspml pm = new T_JdcJcspml();
            pm.fplxdm = fplxdm;
            pm.cllx = this.cllx;
            pm.cpxh = this.cpxh;
            pm.dw = this.dw;
            // The catalog rate sl takes the invoice-level VAT rate zzssl, because this record has
            // no per-line rate.
            pm.sl = this.zzssl;
            pm.spbm = this.spbm;
            pm.zxbm = this.zxbm;
            pm.yhzcbs = this.yhzcbs;
            pm.slbs = this.slbs;
            pm.zzstsgl = this.zzstsgl;
            // kprqsj is copied as it stands, so it is DateTime.MinValue if SetKprqsj has not run
            // yet.
            pm.kprqsj = this.kprqsj;
            return pm;
        }

        public void SetKprqsj()
        {
            // Joins code and number with an underscore. For example, "1234567890" and "00012345"
            // give "1234567890_00012345". A null part becomes empty. This line runs before the
            // parse, so a parse failure leaves the new Id paired with the old kprqsj.
            this.Id = fpdm + "_" + fphm;
            // kprq must be 8 digits (yyyyMMdd) and kpsj 6 digits (HHmmss), 14 characters in all.
            // Any other length, a non-digit or an out-of-range part throws FormatException.
            this.kprqsj = DateTime.ParseExact(this.kprq + this.kpsj, "yyyyMMddHHmmss", CultureInfo.CurrentCulture);
        }
    }
}
