/*
 * Record of twelve values, each a public property over its own private field: Id, kssj, jssj,
 * tqtsts, jgsj, jgdw, tsnr, je, sftb, tbsj, tsjf and VersionCode. It has no constructor or logic,
 * so strings start null, numbers zero, sftb false and each DateTime at DateTime.MinValue. Unlike
 * T_DBVersion and T_Yhcs, VersionCode carries no JsonConverter attribute, so Json.NET handles it
 * as a plain DateTime.
 */
using System;
using Newtonsoft.Json;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Mode.UserConfig
{
    public class T_Fwfcj
    {
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private System.DateTime _kssj;
        public System.DateTime kssj
        {
            get { return _kssj; }
            set { _kssj = value; }
        }
        private System.DateTime _jssj;
        public System.DateTime jssj
        {
            get { return _jssj; }
            set { _jssj = value; }
        }
        /// <summary>
        /// tqtsts, jgsj and jgdw are plain ints with no range checks, so zero or negative values
        /// are stored as given.
        /// </summary>
        private int _tqtsts;
        public int tqtsts
        {
            get { return _tqtsts; }
            set { _tqtsts = value; }
        }
        private int _jgsj;
        public int jgsj
        {
            get { return _jgsj; }
            set { _jgsj = value; }
        }
        private int _jgdw;
        public int jgdw
        {
            get { return _jgdw; }
            set { _jgdw = value; }
        }
        private string _tsnr;
        public string tsnr
        {
            get { return _tsnr; }
            set { _tsnr = value; }
        }
        private decimal _je;
        public decimal je
        {
            get { return _je; }
            set { _je = value; }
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
        private string _tsjf;
        public string tsjf
        {
            get { return _tsjf; }
            set { _tsjf = value; }
        }
        private System.DateTime _versioncode;
        public System.DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }
    }
}
