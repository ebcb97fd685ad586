/*
 * Reports this installation to a server and raises a reply event carrying the resulting sent flag.
 * Three subscribed events all lead to UploadInstatllState: system load finish (only when its flag
 * is true), the login request and user data load. UploadInstatllState checks the persisted
 * SystemConfig flags and reads the PC identifier. It then sends a DoSysInstallState request while
 * holding the host's DUpdatetSetingLocker. On a successful reply the serial, sent flag and time
 * are saved to file; the reply event fires after every attempted send.
 */
using SellaVia.Cszs.Business.HttpSysData;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using System;
using System.Collections.Generic;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Business;
using SellaVia.Cszs.Business.InvoiceManagement;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.Cszs.Mode.SysData;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore;
using NLog;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Common.Util.Mode;
namespace SellaVia.Cszs.PluginServer.SubClientPlugin
{
    /// <summary>
    /// 首次安装状态上报服务
    /// </summary>
    [PluginInfo("首次安装服务", PluginType.SubscriptionServer)]
    public class SysInstallStateServer : 
        ISubClientPlugin,
        ISubscriberSysLoadFinish,
        ISubscriberRequestUploadInstatllState,
        ISubscriberUserLoadData,
        IPublisherReplyUploadInstatllState
    {
        
        public PluginInfoAttribute PluginInfo { get; set; }
        /// <summary>
        /// 插件宿主
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }
        #region 自己发布的事件
        /// <summary>
        /// 安装状态上报结果返回
        /// </summary>
        public event EventHandler<EventBrokerArgs<bool>> ReplyUploadInstatllState;
        #endregion

        #region 自己订阅的事件
        /// <summary>
        /// Acts only when the published load-finish flag is true, and reads the printer parameters
        /// before attempting the upload.
        /// </summary>
        public void HandleSysLoadFinish(object sender, EventBrokerArgs<Boolean> eventArgs)
        {
            if(eventArgs.Data.Message)
            {
                UserConfigBusiness.GetSysKpPrinterParam();
                this.UploadInstatllState();
            }
        }

        /// <summary>
        /// Does nothing once IsInstallStateSend is true and InstallHardDiskSn is non-empty, so a
        /// send is retried on each call until a success has been recorded. Without a non-empty PC
        /// identifier it returns silently, sending nothing and raising no event.
        /// </summary>
        public void UploadInstatllState()
        {
            if (StartFormPluginHost.GetSingleton().SystemConfig.IsInstallStateSend && !String.IsNullOrEmpty(StartFormPluginHost.GetSingleton().SystemConfig.InstallHardDiskSn))
            {
             
            }
            else
            {
                String macAddress = ConfigBusiness.GetPcGuidParam();
                if (String.IsNullOrEmpty(macAddress))
                {
                    return;
                }
                // Holding the host's shared settings lock keeps this request and the SystemConfig
                // writes from interleaving with other code that takes the same lock.
                lock (PluginHost.DUpdatetSetingLocker)//上报安装
                {
                    DoSysInstallState doSysInstallState = new DoSysInstallState(PluginHost.AppVsion, StartFormPluginHost.GetSingleton().SystemConfig.ServerWorkNum, macAddress);
                    var reply = doSysInstallState.SendRequest();
                    // A null reply or a false result leaves the flags unchanged, so the next
                    // handler call tries again.
                    if (reply != null && reply.result)
                    {
                        StartFormPluginHost.GetSingleton().SystemConfig.InstallHardDiskSn = doSysInstallState.InstallStateRequest.ypph;
                        StartFormPluginHost.GetSingleton().SystemConfig.IsInstallStateSend = true;
                        StartFormPluginHost.GetSingleton().SystemConfig.UpLoadInstallStateTime = DateTime.Now;
                        StartFormPluginHost.GetSingleton().SystemConfig.UpLoadInstallStateTime = StartFormPluginHost.GetSingleton().SystemConfig.UpLoadInstallStateTime;
                        StartFormPluginHost.GetSingleton().SystemConfig.SaveFile();
                    }
                    List<UseNotifactionMode> obj = new List<UseNotifactionMode>();
                    NotifactionMode mm = new NotifactionMode();
                    mm.FormAddress = "系统提示";
                    mm.Body = StartFormPluginHost.GetSingleton().SystemConfig.GetUpInstatllTipMsg();
                    obj.Add(new UseNotifactionMode(null, mm));
                    // Subscribers receive the current IsInstallStateSend, which is true after a
                    // success in this call and false after a failed first send.
                    if (this.ReplyUploadInstatllState != null)
                    {
                        this.ReplyUploadInstatllState(this, new EventBrokerArgs<bool>(new MessageData<bool>(StartFormPluginHost.GetSingleton().SystemConfig.IsInstallStateSend)));
                    }
                    // These three values are set in memory after every attempt, successful or not;
                    // SaveFile is called only in the success branch above.
                    StartFormPluginHost.GetSingleton().SystemConfig.InstallAppVersion = doSysInstallState.InstallStateRequest.soft_version;
                    StartFormPluginHost.GetSingleton().SystemConfig.ServerWorkNum = doSysInstallState.InstallStateRequest.yggh;
                    StartFormPluginHost.GetSingleton().SystemConfig.InstallHardDiskSn = doSysInstallState.InstallStateRequest.ypph;
                }
            }
        }
        #endregion

        /// <summary>
        /// Ignores the string payload and simply reruns the upload check.
        /// </summary>
        public void HandleRequestUserLogin(object sender, EventBrokerArgs<string> eventArgs)
        {
            this.UploadInstatllState();
        }

        /// <summary>
        /// Ignores the login model and reruns the upload check when user data loads.
        /// </summary>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            this.UploadInstatllState();
        }
    }
}
