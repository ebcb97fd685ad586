/*
 * Watches a tax control disk from a polling thread and turns each change in its connection state
 * into plugin events and login requests. Start reads the current state and queues a worker that
 * compares SkpAccessHelper.CheckIsConnect with IsConnect every CheckInterval milliseconds. On a
 * difference it flips the flag and raises FaxDiscConnectStateEvent. A disconnect can lead to an
 * anonymous login request. A connect reads the disk with the saved password, asking the user for
 * another until a read succeeds, then stores the reply on the host singleton and requests a disk
 * login. Stop cancels the worker and waits until it sets _isExit.
 */
using System;
using System.Collections.Generic;
using SellaVia.CommonPluginCore.Core;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;
using System.Threading;
using System.Windows.Forms;
using SellaVia.GDISkin.Helper;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.Common.Util.Helpers;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEvent;
using NLog;

namespace SellaVia.ImportInvoiceLauncher.PrivPlugServer
{
    /// <summary>
    /// 税控盘检测发布服务
    /// </summary>
    [PluginInfo("税控盘检测服务", PluginType.PubServer, "1.0.0.0", "dev", true, PluginLoadAreaType.Inside, true)]
    public class FaxDiscDetectionPubServer : IPubServerPlugin, IPublisherFaxDiscConnectState, IPublisherRequestUserLogin, ISubscriberUserLoadData, ISubscriberRestartServer, IPublisherSetSkpkl, ISubscriberFaxDiscConnectState, IPublisherRequestRegSkp
    {

        public CancellationTokenSource CancelTokenSource
        {
            get { return _cancelTokenSource; }
            set { _cancelTokenSource = value; }
        }
        private CancellationTokenSource _cancelTokenSource = null;


        /// <summary>
        /// 是否已经连上了
        /// </summary>
        public volatile bool IsConnect = false;


        /// <summary>
        /// 检测间隔时间，默认100毫秒
        /// </summary>
        public int CheckInterval = 100;


        /// <summary>
        /// Starts true, so Stop returns at once before any Start; Start clears it and the worker
        /// sets it back when its loop ends.
        /// </summary>
        private volatile bool _isExit = true;

        public FaxDiscDetectionPubServer()
        {



        }
        public PluginInfoAttribute PluginInfo { get; set; }


        public AbstractPluginHost PluginHost { get; set; }

        /// <summary>
        /// 检测是否成功退出线程
        /// </summary>
        public bool IsExit()
        {
            return this._isExit;
        }
        public void Start()
        {
            _cancelTokenSource = new CancellationTokenSource();
            // Cleared before the worker is queued, so a Stop issued right after Start waits for
            // the worker instead of returning at once.
            _isExit = false;

            // With no disk present an anonymous login is requested at once. With a disk present
            // the flag is forced back to false, so the worker's first check sees a change and runs
            // the full connect path for the disk already inserted.
            IsConnect = SkpAccessHelper.CheckIsConnect();

            if (!IsConnect)
            {
                if (RequestUserLoginEvent != null)
                    //未登录的状态
                    this.RequestUserLoginEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(UserLoginMode.GetAnonymousUserLoginMode())));
            }
            else
                IsConnect = false;



            // Each pass either sleeps CheckInterval milliseconds when the state is unchanged, or
            // handles one change without sleeping. With the default of 100 ms, a change is seen
            // within about 100 ms.
            ThreadPool.QueueUserWorkItem((a) =>
           {
               while (!CancelTokenSource.IsCancellationRequested)
               {

                   // Both are reset on every pass, so the password and reply used below always
                   // belong to the current connect event.
                   string oldSkpkl = "";
                   T_RegSkpxx regSkpxx = null;///请求注册税控信息

                   if (IsConnect == SkpAccessHelper.CheckIsConnect())
                   {
                       Thread.Sleep(CheckInterval);
                   }
                   else
                   {
                       IsConnect = !IsConnect;

                       if (FaxDiscConnectStateEvent != null)
                           this.FaxDiscConnectStateEvent(this, new EventBrokerArgs<bool>(new MessageData<bool>(IsConnect)));
                       // On disconnect, the host's disk info is cleared and an anonymous login
                       // requested only when there is no login or it is not a Normal one; a Normal
                       // login stays in place and only the state event is raised.
                       if ((ImportInvoicePluginHost.GetSingleton().SkpLogin == null || (ImportInvoicePluginHost.GetSingleton().SkpLogin.LoginType != LoginTypeEnum.Normal)) && !IsConnect)
                       {
                           ImportInvoicePluginHost.GetSingleton().ConnectSkpxx = null;

                           PluginHost.Logger.Debug("用户离线...");

                           //用户离线
                           UserLoginMode user = UserLoginMode.GetAnonymousUserLoginMode();
                           if (RequestUserLoginEvent != null) this.RequestUserLoginEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(user)));
                       }
                       else if (IsConnect)
                       {
                           UserLoginMode logUser = new UserLoginMode();
                           string logRetMsg = "";

                           // The saved password is read again after this first query. That reread
                           // value both starts the retry loop and is kept in savedSkpkl to decide
                           // later whether the config must be written.
                           oldSkpkl = ImportInvoicePluginHost.GetSingleton().SystemConfig.DefSkpkl;
                           regSkpxx = new T_RegSkpxx();
                           AccessSkpHelper.GetSkpxxReply(regSkpxx, oldSkpkl);
                           oldSkpkl = ImportInvoicePluginHost.GetSingleton().SystemConfig.DefSkpkl;
                           string savedSkpkl = oldSkpkl;

                           // Each pass queries the disk with oldSkpkl. A return code of 00000000
                           // counts as success: it stores the password and reply on the host and
                           // leaves the loop. On failure the user is told, RequestSetSkpkl asks
                           // subscribers for a new password, and an empty CurrentInpurtSkpkl ends
                           // the process; otherwise that input becomes the next password. The loop
                           // also ends when the disk is removed, leaving regSkpxx as the last
                           // failed reply.
                           do
                           {

                               regSkpxx = new T_RegSkpxx();
                               AccessSkpHelper.GetSkpxxReply(regSkpxx, oldSkpkl);

                               if (regSkpxx.returncode != "00000000")
                               {
                                   this.PluginHost.PubSysMessage("访问税控盘错误：" + regSkpxx.returnmsg);
                               }
                               else
                               {
                                   regSkpxx.skpkl = oldSkpkl;
                                   ImportInvoicePluginHost.GetSingleton().SystemConfig.DefSkpkl = oldSkpkl;
                                   ImportInvoicePluginHost.GetSingleton().ConnectSkpxx = regSkpxx;
                                   break;

                               }
                               NotifacionHelper.SellaViaMessageBox("使用密码" + ImportInvoicePluginHost.GetSingleton().SystemConfig.DefSkpkl + "访问税控盘失败：" + regSkpxx.returnmsg + "!!");


                               if (this.RequestSetSkpkl != null)
                               {
                                   this.RequestSetSkpkl(this, new EventBrokerArgs<bool>(new MessageData<bool>(true)));
                               }

                               // Environment.Exit ends the whole process from this worker thread,
                               // so nothing after this call runs.
                               if (String.IsNullOrEmpty(ImportInvoicePluginHost.GetSingleton().CurrentInpurtSkpkl))
                               {
                                   Environment.Exit(0);
                               }
                               else
                               {
                                   oldSkpkl = ImportInvoicePluginHost.GetSingleton().CurrentInpurtSkpkl;
                               }

                           } while (SkpAccessHelper.CheckIsConnect());



                           logUser.Dqsj = regSkpxx.dqsz;
                           logUser.LoginTime = DateTime.Now;
                           // The password last tried is kept as the current input even when the
                           // disk was pulled before a read succeeded.
                           ImportInvoicePluginHost.GetSingleton().CurrentInpurtSkpkl = oldSkpkl;

                           // The config file is written only after a successful read when the
                           // password in use differs from the saved one.
                           if (regSkpxx.returncode == "00000000" && savedSkpkl != oldSkpkl)
                           {
                               ImportInvoicePluginHost.GetSingleton().SystemConfig.DefSkpkl = oldSkpkl;

                               ImportInvoicePluginHost.GetSingleton().SystemConfig.SaveFile();
                           }

                           // The reply is serialised with the skpkl field removed, so the password
                           // does not reach the debug log.
                           var logSkpxx = JObject.FromObject(regSkpxx);
                           logSkpxx.Remove("skpkl");
                           PluginHost.Logger.Debug("检测到插入税控盘：" + logSkpxx.ToString(Formatting.None));



                           // A reply with an empty swjgdm produces no login request and leaves
                           // SkpIsRegister unchanged; only a system message and a warning are
                           // issued.
                           if (!String.IsNullOrEmpty(regSkpxx.swjgdm))
                           {

                               logUser.LoginType = LoginTypeEnum.SkpSkdk;
                               logUser.RegSkpxx = regSkpxx;

                               if (this.RequestRegSkpEvent != null)
                               {
                                   this.RequestRegSkpEvent(this, new EventBrokerArgs<T_RegSkpxx>(new MessageData<T_RegSkpxx>(regSkpxx)));
                               }

                               // SkpIsRegister and SkpRegisterTipMsg follow the reply's return
                               // code, so a reply left from a failed read marks the disk
                               // unregistered, with its returnmsg as the tip.
                               if (regSkpxx.returncode != "00000000")
                               {
                                   ImportInvoicePluginHost.GetSingleton().SkpIsRegister = false;
                                   ImportInvoicePluginHost.GetSingleton().SkpRegisterTipMsg = regSkpxx.returnmsg;
                               }
                               else
                               {
                                   ImportInvoicePluginHost.GetSingleton().SkpIsRegister = true;
                                   ImportInvoicePluginHost.GetSingleton().SkpRegisterTipMsg = "";
                               }



                               // Only a registered disk leads to RequestUserLoginEvent, which
                               // carries the SkpSkdk login built above.
                               if (ImportInvoicePluginHost.GetSingleton().SkpIsRegister)
                               {
                                   PluginHost.Logger.Info("当前税控盘信息，正在验证盘信息...\r\n");

                                   if (this.RequestUserLoginEvent != null) this.RequestUserLoginEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(logUser)));
                               }
                               else
                               {
                                   PluginHost.PubSysMessage("登录保存税控盘信息出错..." + logRetMsg);
                                   PluginHost.Logger.Debug("税控盘登录失败..." + logRetMsg);

                               }

                           }
                           else
                           {
                               PluginHost.PubSysMessage("登录保存税控盘信息出错...swjgdm 为空" + logRetMsg);
                               PluginHost.Logger.Warn("登录保存税控盘信息出错...swjgdm 为空" + logRetMsg);
                           }
                       }


                   }



               }

               _isExit = true;
           }, this.CancelTokenSource.Token);
        }

        /// <summary>
        /// 重启应用程序
        /// eg 初始化完成税控盘时重启应用程序
        /// </summary>
        public void ReStartApp(int runType)
        {
            // The five locks are taken in a fixed order. The restart therefore waits for any
            // thread currently holding one of them, and no operation they guard is running when
            // the config is saved and the process exits. Any other code that takes several of
            // these locks must take them in this same order, or the two could deadlock.
            lock (FpKjConst.Kp004Locker)
            {
                lock (FpKjConst.Kp026Locker)
                {
                    lock (FpKjConst.Kp007Locker)
                    {
                        lock (FpKjConst.Kp025Locker)
                        {
                            lock (BaseSkpHelper.apiLockHelper)
                            {

                                ImportInvoicePluginHost.GetSingleton().SystemConfig.SaveFile();

                                // A new instance of the same executable is launched before this
                                // process exits.
                                ProcessHelper.StartExtApp(Application.ExecutablePath);
                                Environment.Exit(0);
                            }
                        }
                    }
                }
            }
        }

        public void Stop()
        {

            // Cancelling lets the worker leave its loop after its current sleep or change
            // handling; if an event handler on that thread blocks, the wait below blocks too.
            if (this.CancelTokenSource != null)
            {
                this.CancelTokenSource.Cancel();
            }

            // Blocks every 10 ms until the worker exits. Calling this before Start has set _isExit
            // to false returns immediately, since it starts true.
            while (!_isExit)
            {
                Thread.Sleep(10);
            }
        }


        #region IPublisherFaxDiscConnectState 成员

        public event EventHandler<EventBrokerArgs<bool>> FaxDiscConnectStateEvent;

        #endregion

        #region ISubscriberApplicationExitNotice 成员

        public void HandleApplicationExitNotice(object sender, EventBrokerArgs<string> eventArgs)
        {
            Stop();
        }

        #endregion

        #region ISubscriberUserLoadData 成员

        /// <summary>
        /// 请不要在用户加载完成的时候，做重启服务程序，会造成错乱现象
        /// 用户加载完成
        /// </summary>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {

        }

        #endregion

        #region ISubscriberRestartServer 成员

        public void HandleRestartServer(object sender, EventBrokerArgs<string> eventArgs)
        {
            // Only a restart message whose text matches this service's PluginInfo name is handled;
            // all others are ignored.
            if (eventArgs.Data.Message != "税控盘检测服务") return;

            // Stop waits for the old worker to finish before Start creates a new token source, so
            // two workers never poll at the same time.
            LogManager.GetCurrentClassLogger().Info("正在重启" + eventArgs.Data.Message + "...");
            //关闭线程
            Stop();
            //启动线程
            Start();
            LogManager.GetCurrentClassLogger().Info("完成重启" + eventArgs.Data.Message);
        }

        #endregion

        #region ISubscriberFaxDiscConnectState 成员

        public void HandleFaxDiscConnectState(object sender, EventBrokerArgs<bool> eventArgs)
        {
            // Any connect-state change, in either direction, clears FpKjConst.FplxdmJksjs.
            FpKjConst.FplxdmJksjs = null;//清空接口时间
        }

        #endregion

        #region IPublisherRequestUserLogin 成员

        public event EventHandler<EventBrokerArgs<UserLoginMode>> RequestUserLoginEvent;

        #endregion

        #region IPublisherRequestRegSkp 成员

        public event EventHandler<EventBrokerArgs<T_RegSkpxx>> RequestRegSkpEvent;

        #endregion

        #region IPublisherSetSkpkl 成员

        public event EventHandler<EventBrokerArgs<bool>> RequestSetSkpkl;

        #endregion
    }
}
