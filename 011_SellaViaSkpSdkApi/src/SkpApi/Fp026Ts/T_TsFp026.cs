using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;

namespace SellaVia.SkpSdkApi.SkpApi.Fp026Ts
{
    /// <summary>
    /// 发票推送模型
    /// </summary>
    public class T_TsFp026:T_Fp026
    {
        /// <summary>
        /// 手机号
        /// </summary>
        public string tel
        {
            // tel, email, pdfKey, tsjg, tsjgxx, returncode and returnmsg share names with members
            // of T_Fpkj026. Everything else this push model carries comes from
            // T_Fp026.
            get;
            set;
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string email
        {
            get;
            set;
        }
        /// <summary>
        ///  根据该节点返回的值通过公式： base64 decode + md5的签名算法，得出校验码，将 原始申请单 组成： Base64_Str + 公钥 +校验码 由上三部分组成(Base64_Str是根据发票代数字和发票号码字段通过base64加密后的字符串)，组成后通过 HTTPS 请求发往服务端，服务端下载指定的PDF发票
        /// </summary>
        public string pdfKey
        {
            // Only carried here. Nothing in this model derives or checks it.
            get; set;
        }

        /// <summary>
        /// 推送结果
        /// </summary>
        public bool tsjg
        {
            get;
            set;
        }

        /// <summary>
        /// 推送结果信息
        /// </summary>
        public string tsjgxx
        {
            get;
            set;
        }
        /// <summary>
        /// 返回代码
        /// </summary>
        public string returncode
        {
            get;
            set;
        }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string returnmsg
        {
            get;
            set;
        }
    }
}
