/*
 * Holds a version string, a tip message and a log file time; LogerFileTime is DateTime.MinValue
 * until set.
 */
using System;

namespace SellaVia.Cszs.Mode.KpPlugin
{
    public class KpFileVersionMode
    {

        public KpFileVersionMode() { }

        public string KpFileVersion { set; get; }

        /// <summary>
        /// 获取或设置日志中驱动文件和产品文件对应的文件时间
        /// </summary>
        public DateTime LogerFileTime { get; set; }

        public string TipMsg { set; get; }
    }
}
