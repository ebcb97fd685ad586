using System;

namespace SellaVia.SkpSdkApi.SkpApi.BaseMode
{
    /// <summary>
    /// 开票参数结果类
    /// </summary>
    public class KpParamMode
    {
        /// <summary>
        /// 返回信息
        /// </summary>
        public string Returnmsg { get; set; }

        /// <summary>
        /// 返回码
        /// </summary>
        public string Returncode { get; set; }

        /// <summary>
        /// 版本编码
        /// </summary>
        public string Bmbbbh { get; set; }

        /// <summary>
        /// 强制上报时间
        /// </summary>
        public string QYSJ { get; set; }

        /// <summary>
        /// 获取小数位数
        /// </summary>
        public int Version { get; set; }
    }
}
