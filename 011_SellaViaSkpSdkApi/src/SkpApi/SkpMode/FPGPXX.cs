/*
 * Plain data holders with no parsing or encoding. FpGpxx groups a date, return fields, several
 * strings, an int and a list of GpxcItem entries, and each GpxcItem holds seven strings. Only
 * GetDiskpjzsj computes anything.
 */
using System;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    public class FpGpxx
    {
        public FpGpxx()
        {
            // DateTime.MinValue marks the date as unset, and GetDiskpjzsj relies on that marker.
            // The list starts empty rather than null.
            kpjzsj = DateTime.MinValue;
            GpxcItems = new List<GpxcItem>();
        }
        public DateTime kpjzsj { get; set; }
            
        private string _returncode = null;

        public string returncode
        {
            get { return _returncode; }
            set { _returncode = value; }
        }

        private string _returnmsg = null;

        public string returnmsg
        {
            get { return _returnmsg; }
            set { _returnmsg = value; }
        }

        public string GetDiskpjzsj()
        {
            // An unset date shows as a dash. Any other value is formatted as two-digit year, month
            // and day joined by literal hyphens.
            if (kpjzsj == DateTime.MinValue)
                return "-";
            return kpjzsj.ToString("yy-MM-dd");
        }

        public string fplxdm { get; set; }
        public string fplgbw { get; set; }
        public string dqfpdm { get; set; }
        public string dqfphm { get; set; }
        public int zsyfs { get; set; }
        public List<GpxcItem> GpxcItems { get; set; }
    }

    public class GpxcItem
    {
        public string fpdm { get; set; }
        public string qshm { get; set; }
        public string zzhm { get; set; }
        public string fpfs { get; set; }
        public string syfs { get; set; }
        public string lgrq { get; set; }
        public string lgry { get; set; }
    }
}
