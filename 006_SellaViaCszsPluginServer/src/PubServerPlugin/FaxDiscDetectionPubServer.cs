/*
 * Polls every CheckInterval milliseconds on a thread-pool worker to see whether exactly one NISEC
 * TCG-01 USB device is attached, and turns changes in that state into plugin events. When the disc
 * appears, it reads the disc record with the saved default password. If that fails, it raises
 * RequestSetSkpkl and retries with the password the user entered, then stores the disc data
 * locally through SysSkpData and raises RequestUserLoginEvent with a disc login. When the disc
 * disappears, it requests an anonymous login instead. Stop cancels the token source that Start
 * creates, and the worker sets _isExit once it sees the cancellation. While the disc stays
 * connected, and whenever user data loads, a reminder message is fetched over HTTP at most once
 * per day of month and published through RushPayDataEvent.
 */
using SellaVia.BugReport;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using NLog;
using System;
using System.Threading;
using SellaVia.GDISkin.Helper;
using SellaVia.Cszs.Mode.UserConfig;

namespace SellaVia.Cszs.PluginServer.PubServerPlugin
{
    /// <summary>
    /// 用来检测税控盘是否连接
    /// </summary>
    [PluginInfoAttribute("税控盘检测服务", PluginType.Server, "1.0.0.0", "author", true, 1, true)]
    public class FaxDiscDetectionPubServer :
        IPublisherFaxDiscConnectState,
        ISubscriberApplicationExitNotice,
        IPubServerPlugin,
        IPublisherRequestUserLogin,
        ISubscriberUserLoadData,
        IPublisherSetSkpkl,
        IPublisherUserRushPay
    {
        /// <summary>
        /// 取消执行 令牌
        /// </summary>
        public CancellationTokenSource CancelTokenSource { get => _cancelTokenSource; set => _cancelTokenSource = value; }
        /// <summary>
        /// Stays null until Start runs, which is why Stop checks it before cancelling.
        /// </summary>
        private CancellationTokenSource _cancelTokenSource = null;

        /// <summary>
        /// 税控盘是否连接
        /// </summary>
        public volatile bool IsConnect = false;

       

        /// <summary>
        /// 间隔时间
        /// </summary>
        public int CheckInterval = 200;
        Logger _logger = null;
        /// <summary>
        /// Registers SkpFycWorkHelper.MyOperateDisk with BaseSkpHelper before any disc access can
        /// happen through this plugin.
        /// </summary>
        public FaxDiscDetectionPubServer()
        {
            _logger = LogManager.GetCurrentClassLogger();

            //设置自定义烈发
            BaseSkpHelper.SetMyOperateDiskFunc(SkpFycWorkHelper.MyOperateDisk);
        }
        public PluginInfoAttribute PluginInfo
        {
            get;
            set;
        }

        public AbstractPluginHost PluginHost
        {
            get;
            set;
        }

        /// <summary>
        /// 线程终止标识
        /// </summary>
        volatile bool _isExit = true;

        /// <summary>
        /// 是否已退出
        /// </summary>
        /// <returns></returns>
        public bool IsExit()
        {
            return _isExit;
        }
        /// <summary>
        /// 开始循环检测
        /// </summary>
        public void Start()
        {
            // A fresh token source on each Start; the worker loop below polls this instance for
            // cancellation.
            this._cancelTokenSource = new CancellationTokenSource();

            _isExit = false;

            //先设置一个默认状态

            IsConnect = CheckIsConnect();
            // With nothing connected at start, an anonymous login is requested at once, and the
            // loop later sees no change and only sleeps.
            if (IsConnect == false)
            {
                if (RequestUserLoginEvent != null)
                {
                    RequestUserLoginEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(UserLoginMode.GetAnonymousUserLoginMode())));//设置匿名登录
                }

            }
            else
            {
                // With a disc already present, IsConnect is forced back to false so the first loop
                // pass sees a change from false to true and runs the full login path.
                IsConnect = false;
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback((a) =>
            {
               
                // Cancellation is checked once per pass, so Stop takes effect only after the
                // current sleep or login attempt finishes.
                while (this.CancelTokenSource.IsCancellationRequested == false)
                {
                    bool connected = CheckIsConnect();
               

                    // Unchanged state: when connected, the daily reminder may be fetched; then the
                    // worker sleeps and polls again.
                    if (IsConnect == connected)
                    {

                        //如果税控盘已经插入，那么检查发票角标提醒信息
                        if (IsConnect == true)
                        {
                            //检测发贸信息
                            if (StartFormPluginHost.GetSingleton().SkpLogin != null && StartFormPluginHost.GetSingleton().SkpLogin.RegSkpxx != null)
                            {
                                // DoPublishRushPayData returns at once after today's fetch has
                                // happened, so calling it on every poll costs little.
                                DoPublishRushPayData(StartFormPluginHost.GetSingleton().SkpLogin);
                            }
                        }

                        Thread.Sleep(CheckInterval);
                        continue;//如果没有发生变化，那就算了
                    }
                    else
                    {
                        // The two values differ here, so flipping IsConnect makes it equal to
                        // connected.
                        IsConnect = !IsConnect;
                    }

                    //先广播出去状态,状态变化了，进行状态释放。
                    if (FaxDiscConnectStateEvent != null)
                    {
                        // Listeners learn the new state before any login switching below.
                        FaxDiscConnectStateEvent(this, new EventBrokerArgs<bool>(new MessageData<bool>(IsConnect)));
                    }

                    //状态变化了，当前不是匿名状态，且处于离线，切换为匿名登录
                    if ((StartFormPluginHost.GetSingleton().SkpLogin == null || StartFormPluginHost.GetSingleton().SkpLogin.LoginType != LoginTypeEnum.Anonymous1) && IsConnect == false)
                    {
                        // On disconnect while a non-anonymous login (or none) is active, an
                        // anonymous login is requested and the rest is skipped without sleeping,
                        // so the next pass polls again immediately.
                        PluginHost.Logger.Info("用户离线...");
                        //必须为匿名状态
                        var userLoginModeinit = UserLoginMode.GetAnonymousUserLoginMode();
                        if (RequestUserLoginEvent != null)
                            RequestUserLoginEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(userLoginModeinit)));//设置匿名登录

                        continue;
                    }

                    //走后续流程
                    if (IsConnect)
                    {
                        //税控盘弹出时间
                        if (ProcessHelper.ProcessIsRunning("kp"))
                        {
                            // Waits 6000 ms before reading the disc, but only while a process
                            // named kp is running.
                            Thread.Sleep(6000);
                        }

                        UserLoginMode userLogin = new UserLoginMode();
                        string error = "";




                        // The first attempt uses the saved default password; later attempts use
                        // the one the user enters.
                        string pws = StartFormPluginHost.GetSingleton().SystemConfig.DefSkpkl;
                        T_RegSkpxx regSkpxx1 = null;   
                        // Repeats while the disc is still attached. It leaves by break on success,
                        // or when the disc is removed, in which case regSkpxx1 keeps a failing
                        // return code.
                        do
                        {
                            regSkpxx1 = new T_RegSkpxx();


                            //查询税控盘信息
                            AccessSkpHelper.GetSkpxxReply(regSkpxx1, pws);
                            // Success needs the code 00000000 and non-empty fplxdm and swjgdm; a
                            // success code with a blank field still takes the retry path.
                            if (regSkpxx1.returncode == "00000000" && !string.IsNullOrEmpty(regSkpxx1.fplxdm) && !string.IsNullOrEmpty(regSkpxx1.swjgdm))
                            {
                                // Id joins disc number and taxpayer number, e.g. skpbh A1 and
                                // nsrsbh B2 give A1_B2.
                                regSkpxx1.Id = regSkpxx1.skpbh + "_" + regSkpxx1.nsrsbh;
                                userLogin.Nsrsbh = regSkpxx1.nsrsbh;
                                userLogin.Skpbh = regSkpxx1.skpbh;
                                // Stored user configuration for this disc overrides keypwd and
                                // skpkl; when none is found, the values from the disc reply stay.
                                T_Yhcs yhcs = UserConfigBusiness.GetYhcsWithCurrentYearAndLastYear(userLogin);
                                if (yhcs != null)
                                {
                                    regSkpxx1.keypwd = yhcs.keypwd;
                                    regSkpxx1.skpkl = yhcs.Skpkl;
                                }
                                break;
                            }

                            SellaVia.GDISkin.Helper.NotifacionHelper.SellaViaMessageBox($"使用密码{StartFormPluginHost.GetSingleton().SystemConfig.DefSkpkl}访问税控盘失败：{ regSkpxx1.returnmsg}!!");

                            if (RequestSetSkpkl != null)
                            {
                                // Event handlers run synchronously, and CurrentInpurtSkpkl is read
                                // right after this returns, so a handler must set it before
                                // returning.
                                RequestSetSkpkl(this, new EventBrokerArgs<bool>(new MessageData<bool>(true)));
                            }
                            if (string.IsNullOrEmpty(StartFormPluginHost.GetSingleton().CurrentInpurtSkpkl))
                            {
                                // An empty entered password ends the whole process with exit code
                                // 0.
                                Environment.Exit(0);
                            }
                            else
                            {
                                pws = StartFormPluginHost.GetSingleton().CurrentInpurtSkpkl;
                            }
                        } while (CheckIsConnect());
                     
                        // Reached with a failing code only when the disc was removed during the
                        // retries.
                        if (regSkpxx1.returncode != "00000000")
                        {
                            PluginHost.PubSysMessage("登录税控盘登录失败" + regSkpxx1.returnmsg);
                             
                             PluginHost.Logger.Warn("登录税控盘登录失败" + regSkpxx1.returnmsg);

                        }
                        if (regSkpxx1.returncode == "00000000")
                        {
                            // The working password is remembered, and the config file is written
                            // only when it differs from the saved default.
                            StartFormPluginHost.GetSingleton().CurrentInpurtSkpkl = pws;
                            if (StartFormPluginHost.GetSingleton().SystemConfig.DefSkpkl != pws)
                            {
                                StartFormPluginHost.GetSingleton().SystemConfig.DefSkpkl = pws;
                                StartFormPluginHost.GetSingleton().SystemConfig.SaveFile();
                            }


                            PluginHost.Logger.Debug("检测到插入税控盘：" + JsonConvert.SerializeObject(new { regSkpxx1.Id, regSkpxx1.nsrsbh, regSkpxx1.skpbh, regSkpxx1.swjgdm, regSkpxx1.fplxdm }));



                            // Built as a disc login for the subscribers of RequestUserLoginEvent.
                            userLogin.LoginType = LoginTypeEnum.SkpDisk2;
                            userLogin.RegSkpxx = regSkpxx1;
                            userLogin.Nsrsbh = regSkpxx1.nsrsbh;
                            userLogin.Skpbh = regSkpxx1.skpbh;
                            userLogin.Swjgdm = regSkpxx1.swjgdm;

                            var str = JsonConvert.SerializeObject(new { regSkpxx1.Id, regSkpxx1.nsrsbh, regSkpxx1.skpbh, regSkpxx1.swjgdm, regSkpxx1.fplxdm });
                            PluginHost.Logger.Info($"用户登录：\r\n"+str);

                            //向报表同步运行注册参数
                            ApplicationHelper.RegisterRunParm("用户信息", userLogin.GetAccountInofr());


                            //取数据
                            if (SysSkpData(userLogin, ref error))
                            {
                                // The login is requested only after the local save succeeded;
                                // otherwise the error is published and the previous login state
                                // remains.
                                if (RequestUserLoginEvent != null)
                                    RequestUserLoginEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(userLogin)));//设置用户登录

                            }
                            else
                            {
                                PluginHost.PubSysMessage("登录保存税控盘信息出错..." + error);
                                PluginHost.Logger.Warn("登录保存税控盘信息出错..." + error);
                            }



                        }
                        else
                        {
                            PluginHost.PubSysMessage("登录税控盘登录失败" + regSkpxx1.returnmsg);
                            PluginHost.Logger.Warn("登录税控盘登录失败" + regSkpxx1.returnmsg);
                        }

                }
            


                }

                //退出标识置真
                _isExit = true;

            }), this.CancelTokenSource.Token);
            
        }
        /// <summary>
        /// 保存税控盘信息
        /// </summary>
        /// <param name="userLogin"></param>
        /// <param name="eror"></param>
        /// <returns></returns>
        public bool SysSkpData(UserLoginMode userLogin,ref string eror)
        {
            Business.InvoiceManagement.SyncSkpFpBussiness syncSkpFpBussiness = new Business.InvoiceManagement.SyncSkpFpBussiness();

            // The connection string comes from the user's personal directory and disc number, so
            // each disc gets its own SQLite database.
            syncSkpFpBussiness.conStr = UserLoginBusiness.GetSqliteConnectStr(userLogin.GetPersionDir(), userLogin.Skpbh);

           


            // Returns false with the error text from the sync call, which is also logged at debug
            // level.
            if (syncSkpFpBussiness.SysncSkpxxData(out eror,userLogin.RegSkpxx) == false)
            {
                this._logger.Debug(eror);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 取消连续检测
        /// </summary>
        public void Stop()
        {
            // Only requests cancellation and does not wait; IsExit reports when the worker has
            // actually ended.
            if (this.CancelTokenSource != null)
            {
                this.CancelTokenSource.Cancel();
            }
        }

        /// <summary>
        /// 终端连接盘数
        /// </summary>
        public volatile int SkpConnectCount = 0;
        /// <summary>
        /// Last published detection error, kept so each distinct error text is published once
        /// rather than on every poll.
        /// </summary>
        public string ConnError = "";
        /// <summary>
        /// 检测是否插入税控盘
        /// </summary>
        /// <returns></returns>
        public bool CheckIsConnect()
        {
            string Enjec = "";
            //验证税控盘的连接方式
            int nConnectCount = DiscDetectionHelper.LoadNisecByEnjecCount(ref Enjec, "NISEC TCG-01 USB Device");
            // A non-empty error from the first counting method triggers a recount through
            // LoadNisecByManagement.
            if (!string.IsNullOrEmpty(Enjec))
            {
                if (this.ConnError!= Enjec)
                {
                    this.ConnError = Enjec;
                    PluginHost.PubSysMessage("财税助手检测税控盘错误："+ Enjec);
                }
                nConnectCount = DiscDetectionHelper.LoadNisecByManagement(ref Enjec, "NISEC TCG-01 USB Device");

            }

            // Exactly one device counts as connected; any other count returns false.
            if (nConnectCount == 1)
            {
                SkpConnectCount = nConnectCount;
                return true;
            }
            else
            {
                if (nConnectCount == 0)
                {
                    SkpConnectCount = nConnectCount;
                }
                else
                {
                    // More than one device: warn only when the count changes, e.g. polls of 2 then
                    // 2 give one message, and 2 then 3 a second. With no login object, it returns
                    // without recording the count, so the warning comes once a login exists.
                    if (SkpConnectCount != nConnectCount)
                    {
                        if(StartFormPluginHost.GetSingleton().SkpLogin == null)
                        {
                            return false;
                        }
                        StartFormPluginHost.GetSingleton().SkpLogin.SkpCount = nConnectCount;

                        SkpConnectCount = nConnectCount;
                        PluginHost.PubSysMessage("财税助手检测到你插入了：" + nConnectCount + "个税控盘，为避免出现错误，现已将当前用户注销，请不要同时插入多个税控盘！");
                    
                    }


                }

                return false;
            }
        
        }



        #region IPublisherFaxDiscConnectState 成员
        /// <summary>
        /// 税控盘连接状态
        /// </summary>
        public event EventHandler<EventBrokerArgs<bool>> FaxDiscConnectStateEvent;

        #endregion


        #region ISubscriberApplicationExitNotice 成员

        /// <summary>
        /// Application exit stops the polling loop.
        /// </summary>
        public void HandleApplicationExitNotice(object sender, EventBrokerArgs<string> eventArgs)
        {
            this.Stop();
        }

        #endregion


        #region IPublisherRequestUserLogin 成员

        /// <summary>
        /// 要求用户登录
        /// </summary>
        public event EventHandler<EventBrokerArgs<UserLoginMode>> RequestUserLoginEvent;

        #endregion


        #region ISubscriberUserLoadData 成员

        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            // Anonymous logins never trigger the reminder fetch.
            if (eventArgs.Data.Message.LoginType == LoginTypeEnum.Anonymous1)
            {
                return;
            }

            var rushPayData = GetRushPayData(eventArgs.Data.Message.Nsrsbh);
            if (rushPayData == null)
            {
                return;
            }
            // Attaches the login so subscribers know which user the reminder belongs to.
            rushPayData.UserLogin = eventArgs.Data.Message;

            PublishRushPayData(rushPayData, eventArgs.Data.Message.Skpbh);

        }

        #endregion

        #region IPublisherUserRushPay 成员

        public event EventHandler<EventBrokerArgs<RushPayDataRequestMode>> RushPayDataEvent;

        public void PublishRushPayData(RushPayDataRequestMode dataRequest,string skpbh)
        {
            // Nothing is published when there is no reminder (null) or no subscriber; Skpbh is set
            // only when the event is raised.
            if (RushPayDataEvent != null&& dataRequest!=null)
            {
                dataRequest.Skpbh = skpbh;
                RushPayDataEvent(this, new EventBrokerArgs<RushPayDataRequestMode>(new MessageData<RushPayDataRequestMode>(dataRequest)));
            }
        }
        /// <summary>
        /// Serializes the day check and fetch in GetRushPayData across all instances and threads.
        /// </summary>
        private static object lockHelper = new object();
        /// <summary>
        /// Day of month (1 to 31) of the last fetch attempt; 0 before any attempt.
        /// </summary>
        public static volatile int CheckRushDay = 0;
        public static RushPayDataRequestMode GetRushPayData(string nsrsbh)
        {
            //一天只检测一次
            // The lock makes check-and-set of the day atomic so two threads cannot both fetch on
            // the same day.
            lock (lockHelper)
            {
                if (CheckRushDay == DateTime.Now.Day)
                {
                    return null;
                }
                // The day is recorded before the request, so a failed or empty fetch is not
                // retried until the day number changes.
                CheckRushDay = DateTime.Now.Day;

                RushPayMode rushPayMode = null;
                var url = "http://www.invoice-notice.example/piaoju/pcmsg/fillData.do";
                // The placeholder param is replaced by the taxpayer number, e.g. nsrsbh X gives
                // {"nsrsbh":"X"}.
                var data = "{\"nsrsbh\":\"param\"}";
                try
                {
                    var str = PostHelper.PostJsonUtf8(url, data.Replace("param", nsrsbh), 100000);
                    // Responses of 10 characters or fewer are treated as no data.
                    if(str.Length>10)
                    {
                        rushPayMode = JsonConvert.DeserializeObject<RushPayMode>(str);
                        if (rushPayMode.info.Length == 0)
                        {
                            return null;
                        }
                        // Only the first info entry's MSG decides whether there is a reminder.
                        if (string.IsNullOrEmpty(rushPayMode.info[0].MSG))
                        {
                            return null;
                        }
                        return rushPayMode.GetRushPayData();
                    }
                    else
                    {
                        return null;
                    }
                   
                    
                }
                catch
                {
                    // Any exception during the post or parse yields null, with the day already
                    // recorded.
                    return null;
                }
            }

          

          
        }
        /// <summary>
        /// 发布开票服务异步接口
        /// </summary>
        /// <param name="userLogin"></param>
        public void DoPublishRushPayData(UserLoginMode userLogin)
        {
            var skpxx = userLogin.RegSkpxx;
            if (skpxx == null)
            {
                return;
            }
            // This check without the lock avoids queuing work items once today's fetch is done;
            // GetRushPayData checks again under the lock, so two queued items still fetch only
            // once.
            if (DateTime.Now.Day == CheckRushDay)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(c =>
            {



                var rushPayData = GetRushPayData(skpxx.nsrsbh);
                if (rushPayData != null) rushPayData.UserLogin = userLogin;
                // A null result is passed on and ignored by PublishRushPayData.
                PublishRushPayData(rushPayData, skpxx.skpbh);

            });
        }



        #endregion
        #region IPublisherSetSkpkl 成员
        /// <summary>
        /// 请求设置税控盘口令
        /// </summary>
        public event EventHandler<EventBrokerArgs<bool>> RequestSetSkpkl;

        #endregion

    }
}
