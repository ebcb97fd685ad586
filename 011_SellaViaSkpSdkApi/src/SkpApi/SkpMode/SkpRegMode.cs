using System.Xml.Serialization;
using SellaVia.Common.Util.SequelMaxNet;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 开票机注册信息
    /// </summary>
    public class SkpRegMode
    {
        /// <summary>
        /// 税号
        /// </summary>
        public string nsrsbh
        {
            get;
            set;
        }
        /// <summary>
        /// 开票机编号
        /// </summary>
        public string skpbh
        {
            get;
            set;
        }
        /// <summary>
        /// 上网卡地址
        /// </summary>
        public string swjdz
        {
            get;
            set;
        }
        /// <summary>
        /// 上网卡卡号
        /// </summary>
        public string swjdk
        {
            get;
            set;
        }
        /// <summary>
        /// 开票机口令
        /// </summary>
        public string skpkl
        {
            get;
            set;
        }
        /// <summary>
        /// 征收率密码
        /// </summary>
        public string szzsmm
        {
            get;
            set;
        }
        /// <summary>
        /// 地址及开户行信息
        /// </summary>
        public string dzfpdz
        {
            get;
            set;
        }
        /// <summary>
        /// 授权开始时间
        /// </summary>
        public string sqkssj
        {
            get;
            set;
        }
        /// <summary>
        /// 授权结束时间
        /// </summary>
        public string sqjssj
        {
            get;
            set;
        }
    }
}
