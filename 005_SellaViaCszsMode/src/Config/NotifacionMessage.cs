/*
 * Holds UI message texts as constants and three message colors as static fields. The colors are
 * not readonly, so reassigning one changes it for every later reader.
 */
using System.Drawing;

namespace SellaVia.Cszs.Mode.Config
{
    /// <summary>
    /// 消息界面提示语
    /// </summary>
    public class NotifacionMessage
    {
        /// <summary>
        /// 正常        
        /// </summary>
        public static Color NorlColor = Color.White;
        /// <summary>
        /// 提示消息  紫罗兰红色
        /// </summary>
        public static Color TipColor = Color.MediumVioletRed;
        /// <summary>
        /// 警告消息  
        /// </summary>
        public static Color WarColor = Color.Red;
        /// <summary>
        /// 在开票软件的配置中没有配置的情况下，
        /// </summary>
        public const string NoConfigKp = "您尚未在财税助手中配开票软件！";

        public const string NoBuckUpKp = "您尚未在“财税助手-系统设置”中配置过，暂不能还原备份！";

        /// <summary>
        /// Contains a {0} placeholder, so it must go through string.Format with one argument; the
        /// \r\n splits it over two lines.
        /// </summary>
        public const string HaveLoadKpBuckUp = "已经为你加载了上次备份的软件{0}备份\r\n请仔细核对后点“保存”，更新开票软件参数！";

        public const string SaveConfigTip = "已经完成备份，保存成功，你可以重启动开票软件";

        public const string AnonymousLoginConfig = "未插盘登录，暂未加载用户设置";
    }
}
