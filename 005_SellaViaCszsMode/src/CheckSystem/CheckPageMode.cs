/*
 * Ties a check page kind to its list of check groups.
 */
using System.Collections.Generic;

namespace SellaVia.Cszs.Mode.CheckSystem
{
    public enum CheckPage
    {
        /// <summary>
        /// 开发者检测
        /// </summary>
        devier = 0,
        /// <summary>
        /// 主机和服务器检测
        /// </summary>
        host = 1,
        /// <summary>
        /// 开票检测
        /// </summary>
        Kp = 2,
        /// <summary>
        /// These Chinese-named members are aliases with the same values 0, 1 and 2, so either name
        /// matches; default(CheckPage) is devier.
        /// </summary>
        硬件检测 = devier, 主机环境 = host, 开票环境 = Kp
    }

    public class CheckPageMode
    {
        /// <summary>
        /// Keeps the given list reference rather than a copy.
        /// </summary>
        public CheckPageMode(List<CheckGroupMode> groupModes, CheckPage checkPage)
        {
            this.CheckPage = checkPage;
            this.GroupModes = groupModes;
        }
        /// <summary>
        /// 页面名称
        /// </summary>
        public CheckPage CheckPage { get; set; }
        /// <summary>
        /// 检测分组
        /// </summary>
        public List<CheckGroupMode> GroupModes { get; set; }

    }
}
