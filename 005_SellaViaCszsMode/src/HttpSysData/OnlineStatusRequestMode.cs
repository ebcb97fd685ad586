/*
 * Request model that gathers many status values into one object. Most properties wrap explicit
 * private fields, some declared further down the class, while yggh, ypph, pcGuid, time and the
 * version strings are auto-properties. It has no logic, so it acts as a plain bag of values.
 */
using System;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class OnlineStatusRequestMode
    {

        public int nsrsblx { get; set; }

        public int nsrlx { get; set; }

        /// <summary>
        /// _skpbh and the other underscored fields are only passed through by their properties;
        /// nothing validates or converts a value on the way in or out.
        /// </summary>
        private string _skpbh;
        /// <summary>
        /// 税控盘编号
        /// </summary>
        public string skpbh { get { return _skpbh; } set { _skpbh = value; } }

        private string _nsrsbh;
        public string nsrsbh { get { return _nsrsbh; } set { _nsrsbh = value; } }
        private string _nsrmc;
        public string nsrmc { get { return _nsrmc; } set { _nsrmc = value; } }
        private string _swjgdm;
        public string swjgdm { get { return _swjgdm; } set { _swjgdm = value; } }
        private string _swjgmc;
        public string swjgmc
        {
            get { return _swjgmc; }
            set { _swjgmc = value; }
        }

        public string yggh { get; set; }
        private string _fplxdm;


        public string ypph { get; set; }

        public string pcGuid { get; set; }

        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string fplxdm { get { return _fplxdm; } set { _fplxdm = value; } }
        /// <summary>
        /// dqsz and qysj are DateTime values, so an unset one reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime dqsz { get { return _dqsz; } set { _dqsz = value; } }
        public DateTime qysj { get { return _qysj; } set { _qysj = value; } }

        public string soft_version { get; set; }
        public string db_version { get; set; }
        private string _bbh;
        public string bbh { get { return _bbh; } set { _bbh = value; } }
        private int _kpjh;
        /// <summary>
        /// kpjh, nsrsblx and nsrlx are ints, so when unset they hold 0 rather than null.
        /// </summary>
        public int kpjh { get { return _kpjh; } set { _kpjh = value; } }

        private string _qylx;
        public string qylx { get { return _qylx; } set { _qylx = value; } }
        private DateTime _dqsz;
        private DateTime _qysj;
        private string _blxx;
        private string _qtkzxx;

        public string blxx { get { return _blxx; } set { _blxx = value; } }

        public string qtkzxx { get { return _qtkzxx; } set { _qtkzxx = value; } }


        /// <summary>
        /// time, kprj_sj and the version strings are free text; no format is imposed or checked
        /// here.
        /// </summary>
        public string time { get; set; }


        public string kprj_version { get; set; }

        public string kprj_sj { get; set; }
    }



}
