/*
 * Provides a static call that passes the directory and day count unchanged to
 * FolderOpHelper.DeleteFileByDay.
 */
using SellaVia.Common.Util.CreateHelper;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.CommonApp.TrayApp.ExtendHelper;
namespace SellaVia.CommonApp.TrayApp.ExtendHelper
{
    public class AppLogClearHelper
    {
        /// <summary>
        /// 清除日志
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="day"></param>
        public static void ClearLogFile(string dir, int day)
        {
            // A new helper is made on each call, so nothing is kept between calls.
            FolderOpHelper f = new FolderOpHelper();
            f.DeleteFileByDay(dir, day);
        }
    }
}
