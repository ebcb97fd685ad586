/*
 * Runs start-up checks on stored settings. CheckIsHaveUpdate repairs the plugin directory's
 * registration, settings file and shortcut link, records the start directory, and reports when no
 * PC GUID is stored; StartUpdateDb then creates that GUID.
 */
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Business.MyShortcut;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.GDISkin.Helper;
using SellaVia.SkpSdkApi.Config;
using System;
using System.IO;

namespace SellaVia.Cszs.Business.RunCheckUpdate
{
    public class SystemUpdate
    {
        #region 系统更新
        public static String CheckIsHaveUpdate()
        {
            if (Directory.Exists(CszsParamConfig.KpAppDir))
            {
                KpAppBussiness.FixKpReg(false);
            }
            var ssx = CszsParamConfig.KpAppDir + "\\system.ini";
            if (!File.Exists(ssx))
            {
                KpAppBussiness.CheckAddKpSetingFile();
            }
            KpAppBussiness.UpdateKpLnk();
            // The start directory is written and then read back until the two match. Each failed
            // read-back shows a message box and retries, so a persistent failure keeps the loop
            // running.
            while (true)
            {
                ConfigBusiness.SaveCszsParam("CszsStartDir", Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName);
                if (ConfigBusiness.GetCszsParam("CszsStartDir") != Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName)
                {
                    NotifacionHelper.SellaViaMessageBox("财税助手访问注册表失败!");
                }
                else
                {
                    break;
                }
            }

            //加载注册信息
            var guid = ConfigBusiness.GetPcGuidParam();
            if (String.IsNullOrEmpty(guid))
            {
                return "添加注册信息!";
            }



            return "";
        }

        public static void StartUpdateDb()
        {
            var guid = ConfigBusiness.GetPcGuidParam();
            if (String.IsNullOrEmpty(guid))
            {
                // A new GUID is stored only when none exists, so an existing value is never
                // replaced.
                ConfigBusiness.SaveCszsParam("PcGuid", Guid.NewGuid().ToString());
            }


        }



    }
    #endregion
}
