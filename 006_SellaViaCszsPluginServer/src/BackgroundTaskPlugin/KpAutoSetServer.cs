/*
 * On a login whose type is SkpLogin, registers the user's shortcut configuration file. It then
 * rewrites the network settings in the billing application's system.ini. The defaults come from
 * KpSystemBusiness, which gets the ini path, the user's site code, and a sheet read from the
 * copy-report-address workbook. If system.ini is absent, the handler returns quietly after the
 * registration. If the workbook is missing or cannot be read as a table, it throws.
 */
using SellaVia.BugReport;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.SkpSdkApi.kp;
using NLog;
using System;

namespace SellaVia.Cszs.PluginServer.BackgroundTaskPlugin
{
    /// <summary>
    /// 开票参数自动设置服务
    /// </summary>
    [PluginInfo("开票参数自动设置服务", PluginType.SubClient, "1.0.0.0", "dev", true, 1, true)]
    public class KpAutoSetServer : ISubClientPlugin, ISubscriberUserLoadData
    {
        public PluginInfoAttribute PluginInfo { get; set; }
        public AbstractPluginHost PluginHost { get; set; }
        public bool IsExit()
        {
            return true;
        }

        /// <summary>
        /// Other login types do nothing, so the shortcut registration and the ini update only
        /// happen for SKP logins.
        /// </summary>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            if (eventArgs.Data.Message.LoginType == LoginTypeEnum.SkpLogin)
            {
                string newShotCutFilePath = eventArgs.Data.Message.GetMyShortcutSavePath();
                // Runs before the system.ini check, so the shortcut file is registered even when
                // the billing application is not installed.
                ApplicationHelper.RegisterExtendFile("用户快捷方式配置文件", newShotCutFilePath);

                var systemIniFile = CszsParamConfig.KpAppDir + "\\system.ini";
                if (!System.IO.File.Exists(systemIniFile))
                {
                    return;
                }

                if (!System.IO.File.Exists(CszsParamConfig.KpCbdzFilePath))
                {
                    throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
                }
                // Both a missing file and a null sheet raise the same exception text, which names
                // the file path and the sheet.
                var sheetData = ExcleHelper.ExcelToDataTable(CszsParamConfig.KpCbdzFilePath, "升级版开票软件抄报地址", true);
                if (sheetData == null)
                {
                    throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
                }
                //获取网络配置
                var wscbHttpMode = KpSystemBusiness.GetDefautKpNetSet(systemIniFile, eventArgs.Data.Message.GetSiteCode(), sheetData);
                // A null result leaves system.ini untouched.
                if (wscbHttpMode != null)
                {
                    //修改开票配置文件
                    KpSystemBusiness.SaveKpNetSetConfig(systemIniFile, wscbHttpMode);
                }
            }
        }


    }
}
