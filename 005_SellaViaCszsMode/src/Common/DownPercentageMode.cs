/*
 * Pairs an application shortcut with its download progress as an integer percentage.
 */
using SellaVia.Cszs.Mode.MyShortcut;

namespace SellaVia.Cszs.Mode.Common
{
    /// <summary>
    /// 下载进度
    /// </summary>
    public class DownPercentageMode
    {
        public MyShortcutMode AppliactionMode { get; set; }
        public int DownPercentage { get; set; }
    }
}
