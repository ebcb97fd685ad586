/*
 * Describes one step of the update state sequence with a numeric step id, the name of the class
 * type that handles it and a display name. It is a plain settable data holder with no logic, so
 * nothing checks that StateStepId stays in the documented range.
 */
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using SellaVia.Common.UpdateCore.Properties;
using SellaVia.Common.Util.Helpers;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.Common.Util.Event;
using SellaVia.Common.Util.Wcf;
using NLog;
using System.Security.Cryptography;
using SellaVia.NetSocket.Util.DotNetFtpLib;

namespace SellaVia.Common.UpdateCore.Core
{
    public class BaseStateStepMode
    {
        /// <summary>
        /// 状态的唯一序列号（步骤编号）0.开始误删检查，1.抓取远程服务器版本信息，2.检测更新内容md5信息，3.检测可用空间，4.下载完整文件包,5.重启杀死更新包，6.开始升级
        /// </summary>
        public int StateStepId {get;set;}
        /// <summary>
        /// 处理类的类型
        /// </summary>
        public string StateHandlerClassType { get; set; }
        /// <summary>
        /// 当前步骤的名称
        /// </summary>
        public string StepName { get; set; }
    }
}
