namespace SellaVia.SkpSdkApi.DzfpPush
{
    /// <summary>
    /// Buyer contact details used when pushing an electronic invoice.
    /// </summary>
    public class Fp026PushInforMode
    {
        /// <summary>
        /// 联系电话
        /// </summary>
        public string tel { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }
    }
}
