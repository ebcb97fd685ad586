/*
 * Returns a waiting notice that names the parent of the startup folder when the configured app
 * directory is missing, and an empty string otherwise. StartUpdateDb has no body.
 */
using System.IO;
using System.Windows.Forms;
using SellaVia.Cszs.Mode.Config;

namespace SellaVia.Cszs.Business.RunCheckUpdate
{
    public class AppSetUpHelper
    {
        public static string CheckIsHaveUpdate()
        {
            if (!Directory.Exists(CszsParamConfig.KpAppDir))
            {
                return "解压时，等待界面会暂时卡死，请稍等！开票软件到"+Directory.GetParent(Application.StartupPath).FullName;
            }
            return "";
        }

        public static void StartUpdateDb()
        {
        }
    }
}
