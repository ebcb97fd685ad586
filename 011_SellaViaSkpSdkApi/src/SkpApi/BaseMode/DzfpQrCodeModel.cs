namespace SellaVia.SkpSdkApi.SkpApi.BaseMode
{
    /// <summary>
    /// 数电二维码信息
    /// </summary>
    public class DzfpQrCodeModel
    {
        //二维码中第2~3段分别为纳税人识别号、订单流水号，由短横线连接起来活动校验码，校验码为对前2段验签的签名。
        /// <summary>
        /// 销方企业税号
        /// </summary>
        public string nsrsbh
        {
            get; set;
        }
        /// <summary>
        /// 唯一流水号
        /// </summary>
        public string order_num
        {
            get; set;
        }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string time
        {
            // Kept as a string. This model neither parses nor validates the timestamp.
            get; set;
        }
        /// <summary>
        /// 安全码
        /// </summary>
        public string ck
        {
            // Stored as given. Nothing here computes or verifies it.
            get; set;
        }
    }
}
