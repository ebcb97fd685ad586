namespace SellaVia.SkpSdkApi.kp
{
    /// <summary>
    /// Plain holder for the [importfp] INI section; every field is read and written as a raw
    /// string, and a missing key reads back as an empty string.
    /// </summary>
    public class DzfpKpSetingMode
    {
        /// <summary>
        /// 导入FP目录
        /// </summary>
        public string filedir_imp { get; set; }
        /// <summary>
        /// 备份FP目录
        /// </summary>
        public string filedir_bak { get; set; }
        /// <summary>
        /// 冲红FP目录
        /// </summary>
        public string filedir_rul { get; set; }
        /// <summary>
        /// 定时导入时间
        /// </summary>
        public string importTime { get; set; }
           
    }
}
