/*
 * Pairs an application shortcut with a flag telling whether its downloaded file passed checking.
 */
using SellaVia.Cszs.Mode.MyShortcut;

namespace SellaVia.Cszs.Mode.Common
{
    /// <summary>
    /// 验证下载的文件是否正确
    /// </summary>
    public class CheckDownFileMode
    {
        public MyShortcutMode AppliactionMode { get; set; }

        public bool IsCheckSuccess { get; set; }
    }
}
