/*
 * Deletes outdated log files from three folders under the application startup path. Each call uses
 * the KeepDataMaxDay value from the plugin host's system configuration, and AppLogClearHelper
 * decides which files count as outdated. The logfiles folder is created before it is cleared.
 */
using SellaVia.CommonApp.TrayApp.ExtendHelper;
using SellaVia.ImportInvoiceLauncher.Config;
using System.IO;
using System.Windows.Forms;
namespace SellaVia.ImportInvoiceLauncher.Bll
{
    public class FileLogerBusiness
    {
        public static void DeleteOutTimeLoger()
        {
            string logfilePath = Application.StartupPath + "\\NISEC\\_skplog";

            AppLogClearHelper.ClearLogFile(logfilePath, ImportInvoicePluginHost.GetSingleton().SystemConfig.KeepDataMaxDay);

            logfilePath = Application.StartupPath + "\\NISEC\\_skplog";

            AppLogClearHelper.ClearLogFile(logfilePath, ImportInvoicePluginHost.GetSingleton().SystemConfig.KeepDataMaxDay);

            logfilePath = Application.StartupPath + "\\logfiles";

            if (!Directory.Exists(logfilePath))
            {
                Directory.CreateDirectory(logfilePath);
            }
            AppLogClearHelper.ClearLogFile(logfilePath, ImportInvoicePluginHost.GetSingleton().SystemConfig.KeepDataMaxDay);
        }
    }
}
