/*
 * Three plugins that react to login and timer events, all reading the current login from the
 * StartFormPluginHost singleton. RushServerPayServer loads service-fee reminder settings at login
 * and after a payment query, then shows a form notice. Each second it checks whether the reminder
 * time is due and shows a popup. When a payment-result reply reports success, it downloads that
 * invoice PDF. HeartBeatOnLineLoginServer reports online state at login and on each day tick, and
 * republishes the reply only while that login is still current. LoadAppReCommadAppServer fetches
 * recommended apps at login, publishes the list, and queues a download request for each on a
 * thread-pool thread.
 */
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.Cszs.Business.HttpSysData;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.RecommendedApplication;
using SellaVia.Cszs.Business.RushServerPay;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.Mode.RushServerPay;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment;
using SellaVia.Common.Util.Mode;
using SellaVia.GDISkin.Helper;
using SellaVia.NetSocket.Util;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SellaVia.Cszs.PluginServer.SubClientPlugin
{
    /// <summary>
    /// 催缴服务：服务费到期提醒，下载服务费电子发票
    /// </summary>
    [PluginInfo("催缴服务", PluginType.SubClient, "1.0.0.0", "dev", true, 1, true)]
    public class RushServerPayServer : ISubClientPlugin, ISubscriberUserLoadData, IPublisherShowFormNotifaction, IRegisterEvent, IPublisherShowPopNotifacion, ISubscriberSecondsTimeTick, ISubscriberQueryPagePayment, ISubscriberDowServicePayPdf, ISubscriberReturnPaymentResult
    {
        #region  接口实现
        public event EventHandler<EventBrokerArgs<List<UseNotifactionMode>>> ShowFormNotifactionEvent;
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
        /// 处理登录用户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            // The event payload is ignored. Settings are loaded for whatever login the singleton
            // holds at that moment.
            SetRushServerPayTime();
        }

        /// <summary>
        /// 催缴参数获取初始化
        /// </summary>
        public void SetRushServerPayTime()
        {
            UserLoginMode userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            // Any login type other than DefaultUser passes here. TimeFwfcj, by contrast, requires
            // SkpLogin.
            if (userLogin == null || userLogin.LoginType == LoginTypeEnum.DefaultUser)
            {
                return;
            }
            // The timestamp is set before any request, so it is updated even when the loads below
            // throw.
            userLogin.LasTimeServerPayCj = DateTime.Now;

            try
            {
                //获取线上参数
                T_Fwfcj webFwflg = UserConfigBusiness.GetServerPay(userLogin);
                // A null reply keeps the previously stored Fwfcj instead of clearing it.
                if (webFwflg != null)
                {
                    userLogin.Fwfcj = webFwflg;
                }

                string msg = "";
                //获取线上配置
                T_Fwfcj webFwfcj = RushServerPayBusiness.LoadWebSetingFwfcj(userLogin, ref msg);
                if (webFwfcj != null)
                {
                    this.PluginHost.Logger.Info("催缴服务." + JsonHelper.JsonFormatSerializeObject(webFwfcj));
                }
                else
                {
                    this.PluginHost.Logger.Info("催缴服务获取异常...");
                }

                // At login the notice goes to the notification form (isShowPop false). The popup
                // path is used only from the timer.
                if (RushServerPayBusiness.CheckAndPubJftz(userLogin.Fwfcj))
                {
                    ShowRushServerPay(userLogin, webFwfcj, false);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one inside ShowRushServerPay, is logged at Info level and
                // the handler returns normally.
                this.PluginHost.Logger.Info("催缴服务异常..." + ex.ToString());
            }
        }

        /// <summary>
        /// 显示缴费通知
        /// </summary>
        /// <param name="userLogin"></param>
        /// <param name="fwfcj"></param>
        public void ShowRushServerPay(UserLoginMode userLogin, T_Fwfcj fwfcj, bool isShowPop)
        {
            // The gate reads userLogin.Fwfcj.tsjf, not the fwfcj argument. Only the value "1" lets
            // a notice through.
            if (userLogin.Fwfcj.tsjf != "1")
            {
                return;
            }


            // The reminder start is jssj minus tqtsts days. For example, tqtsts 15 gives a date
            // fifteen days before jssj. The body shows that date with the 15 in brackets.
            var tqTime = fwfcj.jssj.AddDays(fwfcj.tqtsts * -1);
            NotifactionMode notifactionMode = new NotifactionMode();
            List<UseNotifactionMode> useNotifactionModes = new List<UseNotifactionMode>();
            // A single UseNotifactionMode is built and then sent either inside a one-item list to
            // the form event, or alone to the popup event, depending on isShowPop.
            var useNotification = new UseNotifactionMode(userLogin, notifactionMode);
            notifactionMode.IsPubClick = true;
            notifactionMode.FormAddress = "系统服务";
            notifactionMode.Subject = "缴费通知服务";
            // The message text lists the login's tax-device description, the expiry date (jssj),
            // the reminder text (tsnr), and the reminder start date.
            notifactionMode.Body = "尊敬的用户：\r\n" +
                userLogin.RegSkpxx.GetDesInfor() +
                "\r\n您的服务费到期时间为：" + fwfcj.jssj.ToString("yyyy-MM-dd") +
                "\r\n提醒内容：" + fwfcj.tsnr + "\r\n提示开始时间：" + tqTime.ToString("yyyy-MM-dd") + "（" + fwfcj.tqtsts + ")";
            //show
            if (!isShowPop && ShowFormNotifactionEvent != null)
            {
                useNotifactionModes.Add(useNotification);
                this.ShowFormNotifactionEvent(this, new EventBrokerArgs<List<UseNotifactionMode>>(new MessageData<List<UseNotifactionMode>>(useNotifactionModes)));

            }

            //弹窗
            if (isShowPop && ShowPopNotifacionEvent != null)
            {

                // Raised only when isShowPop is true and someone has subscribed. Otherwise nothing
                // is shown on this path.
                this.ShowPopNotifacionEvent(this, new EventBrokerArgs<UseNotifactionMode>(new MessageData<UseNotifactionMode>(useNotification)));
            }
        }

        public event EventHandler<EventBrokerArgs<UseNotifactionMode>> ShowPopNotifacionEvent;
        /// <summary>
        /// 每秒计时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleSecondsTimeTick(object sender, EventBrokerArgs<int> eventArgs)
        {
            // Runs on every second tick, so the work in TimeFwfcj repeats once per second while a
            // login is present.
            TimeFwfcj();
        }
        /// <summary>
        /// 到达提醒时间时检查
        /// </summary>
        public void TimeFwfcj()
        {
            UserLoginMode userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            // Needs an SkpLogin whose Fwfcj has already been loaded, for example by
            // SetRushServerPayTime.
            if (userLogin == null || userLogin.LoginType != LoginTypeEnum.SkpLogin || userLogin.Fwfcj == null)
            {
                return;
            }
            T_Fwfcj lowFwfcj = userLogin.Fwfcj;
            DateTime armTime = RushServerPayBusiness.GetArmTime(userLogin);

            // Fires on every tick at or after the time returned by GetArmTime.
            if (DateTime.Now >= armTime)
            {
                // Records when this reminder check ran, the same field SetRushServerPayTime
                // stamps.
                userLogin.LasTimeServerPayCj = DateTime.Now;
                if (RushServerPayBusiness.CheckAndPubJftz(userLogin.Fwfcj))
                {
                    // Uses the stored Fwfcj for both the check and the display, unlike the login
                    // path, which displays the freshly loaded web copy.
                    ShowRushServerPay(userLogin, lowFwfcj, true);
                }
            }
        }

        /// <summary>
        /// 在线缴费后刷新参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleQueryPagePayment(object sender, EventBrokerArgs<QueryRushServerPayRequestMode> eventArgs)
        {
            // Reloads the reminder settings after a payment query so that a new expiry can take
            // effect. DoQueryServerPayServer also subscribes to this same event.
            SetRushServerPayTime();
        }





        public void HandleDowServicePayPdf(object sender, EventBrokerArgs<DownServerPayPdf> eventArgs)
        {
            // Locks on this instance, as DownDzfp does, so only one download-and-save runs at a
            // time. Two requests for the same file cannot both see it as missing and write it.
            lock (this)
            {
                DownServerPayPdf downServerPayPdf = eventArgs.Data.Message;
                DoVeiwDownDzfp doVeiwDownDzfp = new DoVeiwDownDzfp(downServerPayPdf.Pzxh, "2");
                this.DoTask(doVeiwDownDzfp, downServerPayPdf.FilePath, downServerPayPdf.IsView);
            }
        }

        public void DoTask(DoVeiwDownDzfp doVeiwDownDzfp, string filePath, bool isView)
        {
            // When viewing and the file already exists, the folder is opened with the file
            // selected and no request is sent.
            if (isView && System.IO.File.Exists(filePath))
            {
                ProcessHelper.OpenFolderAndSelectFile(filePath, false);
                return;
            }

            ReplyWarper replyWarper = doVeiwDownDzfp.SendRequest();

            VeiwDownDzfpRePlyWarper viewDown = null;
            // Success requires both the result flag and a non-empty rows payload before casting
            // and decoding.
            if (replyWarper.result && !string.IsNullOrEmpty(replyWarper.rows))
            {
                try
                {
                    viewDown = (VeiwDownDzfpRePlyWarper)replyWarper;
                    viewDown.DecodeData();
                    // An existing file is never overwritten. The success box is shown, then fpsj
                    // is written as a Base64 file.
                    if (!System.IO.File.Exists(filePath))
                    {
                        NotifacionHelper.SellaViaMessageBox("下载服务费发票成功：" + filePath);
                        FileHelper.SaveBase64File(filePath, viewDown.data.fpsj);
                    }

                    // After a download, the folder is opened only when viewing was requested and
                    // the file now exists.
                    if (isView && System.IO.File.Exists(filePath))
                    {
                        ProcessHelper.OpenFolderAndSelectFile(filePath, false);
                    }
                }
                catch (Exception ex)
                {
                    // Decode and save errors reach the user as a message box and are not logged.
                    NotifacionHelper.SellaViaMessageBox("保存文件异常：" + ex.Message);
                }

            }
            else
            {
                // On failure the user is told the fetch failed and that the invoice can be
                // downloaded later from the online-payment query page.
                viewDown = new VeiwDownDzfpRePlyWarper();
                viewDown.result = false;
                viewDown.msg = "获取失败！" + replyWarper.msg + ",你可以稍后在“在线支付查询”下载电子发票！";
                NotifacionHelper.SellaViaMessageBox(viewDown.msg);
            }
        }
        /// <summary>
        /// 处理下载文件的单子
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleReturnPaymentResult(object sender, EventBrokerArgs<SelectPaymentWarper> eventArgs)
        {

            SelectPaymentWarper selectPayment = eventArgs.Data.Message;
            try
            {
                // Runs synchronously on the thread that raised the payment result, including the
                // wait and download inside DownDzfp.
                this.DownDzfp(selectPayment);
            }
            catch (Exception ex)
            {
                this.PluginHost.Logger.Warn("下载在线缴费pdf异常：" + ex.ToString());

            }
        }

        /// <summary>
        /// 下载电子发票
        /// </summary>
        /// <param name="selectPayment"></param>
        public void DownDzfp(SelectPaymentWarper selectPayment)
        {
            // Requires a successful reply with data, a non-empty outer list, and a non-empty first
            // inner list. Only the first record of the first list is examined.
            if (selectPayment.result && selectPayment.data != null && selectPayment.data.list.Count > 0 && selectPayment.data.list[0].Count > 0)
            {
                List<QueryPaymentReply> row0 = selectPayment.data.list[0];
                QueryPaymentReply Queryrow = row0[0];
                //缴费成功后，下载电子单子
                if (Queryrow.jfjg.Equals("1"))
                {
                    //准备数据后，展示出来 
                    Thread.Sleep(30000);
                    // Reached only when jfjg is "1", after the thread has slept 30 seconds. The
                    // login is read after the wait, so a logout during the pause stops the
                    // download.
                    UserLoginMode userLogin = StartFormPluginHost.CszsPluginHost.SkpLogin;
                    if (userLogin == null || userLogin.LoginType != LoginTypeEnum.SkpLogin)
                    {
                        return;
                    }
                    // For example, a PersionFileDownPath of D:\Down and a pzxh of A1 give
                    // D:\Down\ServicePayPdf\A1.pdf.
                    var filePath = userLogin.UserSetMode.PersionFileDownPath + "\\ServicePayPdf\\" + Queryrow.pzxh + ".pdf";
                    lock (this)
                    {
                        // IsView is true, so the folder opens once the file exists. An already
                        // downloaded file is opened without a new request.
                        DownServerPayPdf downServerPayPdf = new DownServerPayPdf(filePath, true, Queryrow.pzxh);
                        DoVeiwDownDzfp doVeiwDownDzfp = new DoVeiwDownDzfp(downServerPayPdf.Pzxh, "2");
                        this.DoTask(doVeiwDownDzfp, downServerPayPdf.FilePath, downServerPayPdf.IsView);

                    }
                }

            }
        }

        #endregion

    }


    /// <summary>
    /// 心跳在线服务：发送在线状态
    /// </summary>
    [PluginInfo("心跳在线服务", PluginType.SubClient, "1.0.0.0", "dev", true, 1, true)]
    public class HeartBeatOnLineLoginServer : ISubClientPlugin, ISubscriberUserLoadData, ISubscriberTimeTick, IRegisterEvent, IPublisherOnlineStateResult
    {
        #region  接口实现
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

        public event EventHandler<EventBrokerArgs<UserLoginMode>> ReceiveOnlineStateResultEvent;
        /// <summary>
        /// Guards only the login-triggered send. The day-tick path calls DoSysOnLineSate without
        /// taking this lock.
        /// </summary>
        private readonly object _lockHelper = new object();
        /// <summary>
        /// Holds the most recent online-state request. It is replaced on every send.
        /// </summary>
        private DoSysOnlineState _doSysOnlineState = null;
        /// <summary>
        /// 处理登录用户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            lock (_lockHelper)
            {
                UserLoginMode userLogin = eventArgs.Data.Message;
                // Only SKP logins report online state.
                if (userLogin.LoginType != LoginTypeEnum.SkpLogin)
                {
                    return;
                }
                this.DoSysOnLineSate(userLogin);
            }
        }

        public void DoSysOnLineSate(UserLoginMode userLogin)
        {
            // The current login is captured before the request so that it can be compared once the
            // reply arrives.
            UserLoginMode lastUserLogin = StartFormPluginHost.GetSingleton().SkpLogin;

            // The request carries the tax-device record, the plugin host's application version,
            // the login's database version, and the configured server work number.
            this._doSysOnlineState = new DoSysOnlineState(userLogin.RegSkpxx, this.PluginHost.AppVsion, userLogin.DbVsion, StartFormPluginHost.GetSingleton().SystemConfig.ServerWorkNum);
            ReplyWarper replyWarper = this._doSysOnlineState.SendRequest();
            if (replyWarper.result)
            {
                // Logs through NLog's class logger directly rather than PluginHost.Logger.
                LogManager.GetCurrentClassLogger().Info("上线成功！" + userLogin.RegSkpxx.skpbh);
            }
            else
            {
                LogManager.GetCurrentClassLogger().Info("上线失败了！" + userLogin.RegSkpxx.skpbh + "," + replyWarper.msg);

            }
            // Reference comparison. If another login replaced this one while the request ran, the
            // reply is neither stored nor published.
            if (userLogin == lastUserLogin)
            {
                userLogin.LoginReplyWarper = replyWarper;
                //发布在线状态事件
                if (ReceiveOnlineStateResultEvent != null)
                    this.ReceiveOnlineStateResultEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(userLogin)));
            }



        }

        /// <summary>
        /// 定时发送在线状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleDayTimeTick(object sender, EventBrokerArgs<int> eventArgs)
        {
            // Re-sends online state on each day tick for the current SKP login. Without a login,
            // the tick does nothing.
            UserLoginMode userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            if (userLogin == null || userLogin.LoginType != LoginTypeEnum.SkpLogin)
            {
                return;
            }
            this.DoSysOnLineSate(userLogin);
        }
        #endregion
    }

    /// <summary>
    /// 推荐应用服务：加载推荐应用并请求下载
    /// </summary>
    [PluginInfo("推荐应用服务", PluginType.SubClient, "1.0.0.0", "dev", true, 1, true)]
    public class LoadAppReCommadAppServer : ISubClientPlugin, ISubscriberUserLoadData, IPublisherRequestDownFile, IRegisterEvent, IPublisherLoadAppReCommadApp
    {
        #region  接口实现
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

        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestDownFileEvent;
        public event EventHandler<EventBrokerArgs<List<Cszs.Mode.RecommendedApplication.AppMode>>> LoadAppReCommadAppEvent;

        /// <summary>
        /// 处理登录用户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            // Only DefaultUser is skipped. Any other login type loads recommendations.
            if (eventArgs.Data.Message.LoginType == LoginTypeEnum.DefaultUser)
            {
                return;
            }
            // LoadData returns an empty list rather than null on any failure, so the event below
            // still fires with an empty list.
            var infoAppReCommads = LoadData(eventArgs.Data.Message.RegSkpxx);

            //发布推荐应用事件
            if (LoadAppReCommadAppEvent != null)
            {
                this.LoadAppReCommadAppEvent(this, new EventBrokerArgs<List<Mode.RecommendedApplication.AppMode>>(new MessageData<List<Mode.RecommendedApplication.AppMode>>(infoAppReCommads)));
            }
            SendDownloadMessige(infoAppReCommads);


        }

        public List<Mode.RecommendedApplication.AppMode> LoadData(T_RegSkpxx regSkpxx)
        {

            List<Mode.RecommendedApplication.AppMode> result = new List<Mode.RecommendedApplication.AppMode>();
            try
            {
                // Identifies the caller by the tax authority code, taxpayer number, and device
                // number from the registration record.
                DoGetAppList doGetAppList = new DoGetAppList(regSkpxx.swjgdm, regSkpxx.nsrsbh, regSkpxx.skpbh);

                ReplyWarper replyWarper = doGetAppList.SendRequest();
                // A failed reply returns the empty list without logging.
                if (!replyWarper.result)
                {
                    return result;
                }

                GetAppListReplyWarper getAppListReply = (GetAppListReplyWarper)replyWarper;
                getAppListReply.DecodeData();
                // Copies each reply entry's id, name, detail URL, introduction, and icon URL into
                // an AppMode, keeping the server's order.
                foreach (GetAppListReplyMode theData in getAppListReply.data)
                {
                    Mode.RecommendedApplication.AppMode appMode = new Mode.RecommendedApplication.AppMode();
                    appMode.id = theData.id;
                    appMode.name = theData.yymc;
                    appMode.appxqurl = theData.yyxqurl;
                    appMode.appjs = theData.yyjj;
                    appMode.imgPanthUrl = theData.tbxzurl;
                    result.Add(appMode);
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a failed cast or decode, are logged and whatever was
                // collected before the failure is returned.
                this.PluginHost.Logger.Warn("获取推荐应用异常：" + ex.ToString());
            }

            return result;
        }

        private void SendDownloadMessige(List<Mode.RecommendedApplication.AppMode> apps)
        {
            // Conversion to download requests happens on the caller's thread. The events
            // themselves are raised on a thread-pool thread, so subscribers receive them off the
            // login thread.
            List<SingleFileDownMode> singleFileDowns = RecommendedApplicationBussiness.GetAppDitalDownModes(apps);
            ThreadPool.QueueUserWorkItem(delegate (object a)
            {
                foreach (SingleFileDownMode singleFileDownMode in singleFileDowns)
                {
                    // The subscriber check runs per item, so if subscribers are removed mid-loop,
                    // the remaining requests are not sent.
                    if (RequestDownFileEvent != null)
                    {
                        this.RequestDownFileEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(singleFileDownMode)));

                    }
                }
            }
            );
        }
        #endregion
    }

}
