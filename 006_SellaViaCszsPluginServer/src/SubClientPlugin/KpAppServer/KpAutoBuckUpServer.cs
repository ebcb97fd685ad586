/*
 * Runs a backup of the invoicing program once the system has finished loading, and forwards print
 * settings when the user saves settings. On the load-finished event it asks KpBuckUpBusiness
 * whether the KpBuckUp folder under the system root needs a new backup. If it does, it blocks the
 * calling thread for 600000 ms (ten minutes) and then calls BuckUpKpDb. BuckUpKpDb first clears
 * the old backup folder, then backs up the program directory. A non-empty result message is logged
 * and shown to the user, and any failure becomes a user message plus a warning log.
 */
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Mode.Config;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Common.Util.CreateHelper;
using System.IO;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Business.SqliteDB;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.HttpSysData;

namespace SellaVia.Cszs.PluginServer.SubClientPlugin.KpAppServer
{
    /// <summary>
    /// 开票备份服务
    /// </summary>
    [PluginInfoAttribute("开票自动备份服务", PluginType.SubServer, "1.0.0.0", "dev", true, 1, true)]
    public class KpAutoBuckUpServer : ISubClientPlugin,ISubscriberSysLoadFinish, IRegisterEvent,ISubscriberSaveUserSeting
    {
        public PluginInfoAttribute PluginInfo { get; set; }

        public AbstractPluginHost PluginHost { get; set;  }

        #region ISubscriberSaveUserSeting 成员


        //保存用户的开票打印配置参数：开票总部，发票名称。

        public void HandleSaveUserSeting(object sender, EventBrokerArgs<bool> eventArgs)
        {
            // The event arguments are ignored: each settings save builds a fresh print-parameter
            // request and sends it.
            DoSysKpPrintParam sysPrintParam = new DoSysKpPrintParam();

            sysPrintParam.SendRequest();
        }

        #endregion

        #region ISubscriberSysLoadFinish 成员

        public void HandleSysLoadFinish(object sender, EventBrokerArgs<bool> eventArgs)
        {
            // The backup check looks at a fixed subfolder of the system root, so changing
            // SystemRootFolder changes which backups count as existing.
            string bakpath = StartFormPluginHost.GetSingleton().SystemConfig.SystemRootFolder + @"\KpBuckUp";
            try
            {
                if (!KpBuckUpBusiness.IsNeedBuckUp(bakpath))
                {
                    return;
                }
                System.Threading.Thread.Sleep(600000);//缓冲10分钟
                BuckUpKpDb();//自动备份开票软件
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 自动备份开票程序
        /// </summary>
        public void BuckUpKpDb()
        {
           FolderOpHelper folderOpHelper=new FolderOpHelper();
            try
            {
                //首先删除掉旧数据库备份
                folderOpHelper.DeleteFileByDirectory(new DirectoryInfo(CszsParamConfig.OldKpBuckUpFolder));
                KpBuckUpBusiness kpBuckUpBusiness = new KpBuckUpBusiness();
                string msg=kpBuckUpBusiness.AutoBuckUpKp(CszsParamConfig.KpAppDir);
                // An empty or null message means there is nothing to report, so nothing is logged
                // or published.
                if (!string.IsNullOrEmpty(msg))
                {
                    NLog.LogManager.GetCurrentClassLogger().Info("开票软件自动备份:" + msg);
                    PluginHost.PubSysMessage(msg);
                }
      
            }
            catch (Exception ex)
            {
                // A failure in either the deletion or the backup ends up here, so the user sees
                // the short message and the log gets the full exception text.
                PluginHost.PubSysMessage("自动备份开票软件错误,通常是在备份时打开了开票软件，你可以手动进行备份！错误原因：\r\n"+ex.Message);
                NLog.LogManager.GetCurrentClassLogger().Warn("自动备份开票软件错误"+ex.ToString());
            }

        }

        #endregion
    }
}
