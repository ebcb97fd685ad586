/*
 * Backs up invoice data from the tax control disk into per-year SQLite stores on request.
 * HandleRequestSysnSkpFp queues each request and drains the queue under _sysnLocker. For each
 * request it runs DoRequestSysSkpFp, which splits the date range into start/end pairs and, per
 * pair, calls QueryInvoice to fetch and decode raw data for each invoice type code before
 * SyncSkpFpBussiness stores it. Progress goes out as SysLogMsgEvent messages, and
 * ReplySysnSkpFpEvent returns each finished request with its success flag and summary.
 */
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Business;
using SellaVia.Cszs.Business.InvoiceManagement;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.Cszs.Mode.SysData;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore;
using NLog;
using System.Drawing;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.UserConfig;
using System.Collections.Concurrent;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
namespace SellaVia.Cszs.PluginServer.SubClientPlugin
{
    /// <summary>
    /// 开票系统订阅服务
    /// </summary>
    [PluginInfo("税控盘开票入库数据服务", PluginType.SubscriptionServer)]
    public class SysnSkpServer :
        IPubServerPlugin,
        ISubscriberRequestSysnSkpFp,
        IPublisherReplySysnSkpFp,
        IPublisherSysLogMsg,
        IPublisherSysnAccessSkpFinish
    {
        public SysnSkpServer()
        {
        }
        /// <summary>
        /// Shared storage helper whose conStr is rewritten for every date pair, so two requests
        /// must not run through it at once.
        /// </summary>
        private SyncSkpFpBussiness syncDiscData = new SyncSkpFpBussiness();
        /// <summary>
        /// Pending requests; any handler call may dequeue and process requests enqueued by other
        /// calls.
        /// </summary>
        public ConcurrentQueue<SysnSkpFpDataRquest> SysnSkpFpRquests = new ConcurrentQueue<SysnSkpFpDataRquest>();
        public Object _sysnLocker = new Object();
        public PluginInfoAttribute PluginInfo { get; set; }
        /// <summary>
        /// 插件宿主
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }
        #region 自己发布的事件
        public event EventHandler<EventBrokerArgs<SysnSkpFpDataRquest>> ReplySysnSkpFpEvent;

        public event EventHandler<EventBrokerArgs<SysLogMsgMode>> SysLogMsgEvent;

        public event EventHandler<EventBrokerArgs<string>> SysnAccessSkpFinishEvent;
        #endregion
        /// <summary>
        /// Fills in the outer request's IsSuccess, SysDataResult, Error and SuccessSysnDatas rather
        /// than returning a value. Processing stops at the first failing pair, so pairs after it
        /// are never queried.
        /// </summary>
        public void DoRequestSysSkpFp(SysnSkpFpDataRquest sysnSkpFpDataRquest)
        {
            String msg = "";
            String successmsg = "";
          // Each key is a segment start and its value the matching end; the count becomes
          // TotalCount, which QueryInvoice compares against Index to detect the last segment.
          Dictionary<DateTime,DateTime> tMps= DateTimeHelper.GetStartEndByAddMonth(sysnSkpFpDataRquest.StartTime, sysnSkpFpDataRquest.EndTime);
            sysnSkpFpDataRquest.TotalCount = tMps.Count;
            int index = 0;
            // One item object is reused for every pair, so the flags copied to the outer request
            // at the end come from the last pair processed.
            SysnSkpFpDataRquest sysnRquestItem= new SysnSkpFpDataRquest();
            sysnRquestItem.IsSysByDay = sysnSkpFpDataRquest.IsSysByDay;
            sysnRquestItem.UserLogin = sysnSkpFpDataRquest.UserLogin;
            sysnRquestItem.TotalCount = tMps.Count;
            String MenubMsg = "";
            // An empty range runs no loop and reports success with an empty summary.
            if(tMps.Count==0)
            {
                sysnRquestItem.IsSuccess = true;
                successmsg = "无数据";
            }
            foreach (var item in tMps)
            {
                index++;
                sysnRquestItem.StartTime = item.Key;
                sysnRquestItem.EndTime = item.Value;
                sysnRquestItem.Index = index;
                this.PublishData("第一阶段，启动备份任务---------------"+ sysnRquestItem.GetStartEndText() + "------------------");
                SysnDataMode sysnData = this.QueryInvoice(sysnRquestItem);
                
                if (sysnData != null)
                {
                    this.PublishData("开始准备入库发票数据..." + sysnData.GetSysnMessage() + "\r\n");
                    sysnData.TotalCount = sysnData.GetAllDataCount();
                    if (sysnData.TotalCount>0)
                    {
                        // The store is chosen by the year of the segment's start time, so data in
                        // each pair is written to that year's database.
                        this.syncDiscData.conStr = UserLoginBusiness.GetSqliteConnstr(sysnData.Year, sysnSkpFpDataRquest.UserLogin.GetPersionDir(), sysnSkpFpDataRquest.UserLogin.Skpbh);
                        // successmsg is passed by reference and carries over between pairs, while
                        // msg is reset by each call through out.
                        sysnRquestItem.IsSuccess = this.syncDiscData.SysncFpData(sysnData.UserLogin, sysnSkpFpDataRquest.UserLogin.Fplxdms, sysnData, out msg, ref successmsg);
                        if (!sysnRquestItem.IsSuccess)
                        {
                            sysnRquestItem.SysDataResult = successmsg;
                            sysnRquestItem.Error = msg;
                            this.PluginHost.Logger.Debug(sysnRquestItem.SysDataResult + "\r\n" + msg);
                            break;
                        }
                        sysnSkpFpDataRquest.SuccessSysnDatas.Add(sysnData);
                    }
                    else
                    {
                        // A pair with zero invoices still counts as success and is added to the
                        // successful results.
                        sysnRquestItem.IsSuccess = true;
                        successmsg = "无数据";
                        sysnSkpFpDataRquest.SuccessSysnDatas.Add(sysnData);
                    }
                    sysnRquestItem.SysDataResult = successmsg;
                    sysnRquestItem.Error = msg;
                    this.PluginHost.Logger.Debug(sysnRquestItem.SysDataResult + "\r\n" + msg);
                }
                else
                {
                    // A null from QueryInvoice means a disk access, connection change or decode
                    // failure. Any Error that QueryInvoice set on the item is kept, and an empty
                    // SysDataResult is replaced by a line break followed by that Error.
                    sysnRquestItem.IsSuccess = false;
                    if(string.IsNullOrEmpty(sysnRquestItem.SysDataResult))
                    {
                        sysnRquestItem.SysDataResult = sysnRquestItem.SysDataResult + "\r\n" + sysnRquestItem.Error;
                    }
                    if(string.IsNullOrEmpty(sysnRquestItem.Error))
                    {
                        sysnRquestItem.Error ="";
                    } 
                    break;
                }
                // Each segment line is prepended, so the summary lists the most recent segment
                // first; for example segments 1 then 2 give lines for 2 then 1.
                MenubMsg = "\r\n" + sysnRquestItem.GetSuccessStartEndText() + ":" + sysnRquestItem.SysDataResult + MenubMsg;
            }
            sysnSkpFpDataRquest.IsSuccess = sysnRquestItem.IsSuccess;
            sysnSkpFpDataRquest.SysDataResult = MenubMsg;
            sysnSkpFpDataRquest.Error = sysnRquestItem.Error;
        }
        /// <summary>
        /// Runs in two phases. First it reads raw data for every valid invoice type code from the
        /// disk, then it decodes each one. Any failure returns null; a decode failure also sets
        /// IsSuccess false and Error on the item.
        /// </summary>
        public SysnDataMode QueryInvoice(SysnSkpFpDataRquest rquestItem)
        {
            UserLoginMode userLogin = rquestItem.UserLogin;
            DateTime stime = rquestItem.StartTime;
            DateTime etime = rquestItem.EndTime;
            T_Yhcs yhcs = rquestItem.UserLogin.yhcs;
            List<String> fplxdms = rquestItem.UserLogin.Fplxdms;
            // Stopwatch.Start resumes without resetting, so each reported time is the running
            // total since the first type code, not that code's own duration.
            Stopwatch stopwatch = new Stopwatch();
            SysnDataMode sysndata = new SysnDataMode();
            sysndata.UserLogin = userLogin;
            sysndata.Year = stime.Year;
            DateTime loginTime = userLogin.LoginTime;
            Dictionary<String, String> NeedDoMsg = new Dictionary<string, string>();
            this.PublishData("开始访问税控盘....");
            String successmsg = "";
            foreach (var item in fplxdms)
            {
                if (!SellaVia.SkpSdkApi.SkpApi.BaseMode.Fplxdm.CheckIsVildFplxdm(item))
                {
                    continue;
                }
                stopwatch.Start();
                try
                {
                    // The login time is checked before and after each disk read; a missing session
                    // or a different login time aborts the whole query through the catch below.
                    if (StartFormPluginHost.GetSingleton().SkpLogin == null || loginTime != StartFormPluginHost.GetSingleton().SkpLogin.LoginTime)
                    {
                        throw new Exception("备份期间税控盘连接发生变动，取消本次操作。");
                    }
                    var dataStr = AccessSkpHelper.GetFpxx(userLogin.RegSkpxx.nsrsbh, userLogin.RegSkpxx.skpbh, item, stime, etime, yhcs.Skpkl, StartFormPluginHost.GetSingleton().SystemConfig.MaxRequestLenght);
                    if (StartFormPluginHost.GetSingleton().SkpLogin == null || loginTime != StartFormPluginHost.GetSingleton().SkpLogin.LoginTime)
                    {
                        throw new Exception("备份期间税控盘连接发生变动，取消本次操作。");
                    }
                    // A type code listed twice in Fplxdms would make Add throw, which is caught
                    // and ends the query with null.
                    NeedDoMsg.Add(item, dataStr);
                    stopwatch.Stop();
                    successmsg = Fplxdm.GetFplxmc(item) + " ,查询" + WatchTimeHelper.GetRunTime(stopwatch) + ",  " + successmsg;
                }
                catch (Exception ex)
                {
                    stopwatch.Stop();
                    LogManager.GetCurrentClassLogger().Warn("备份数据发生异常，" + ex.ToString());
                    this.PublishData("备份数据发生异常，" + ex.ToString(), Color.Red);
                    return null;
                }
            }
            this.PublishData(successmsg);
            this.PublishData("------------------------------------------");
            // When the last segment's disk reads are done, listeners learn that the disk is free
            // even though decoding and storage continue afterwards.
            if(rquestItem.TotalCount== rquestItem.Index)
            {
                String msgtext = "已暂停税控盘的访问，你现在可以开始进行开票等其他税控盘的访问工作！";
                if (this.SysnAccessSkpFinishEvent != null)
                {
                    this.SysnAccessSkpFinishEvent(this, new EventBrokerArgs<String>(new MessageData<String>(msgtext)));
                }
                this.PublishData(msgtext, Color.Green);
            }
            
            // Holds the wrapper for the current code. A code without a matching branch below
            // leaves it on the previous code's wrapper, or null for the first code.
            MutilFpQueryWarper sec = null;
            successmsg = "";
            foreach (var item in NeedDoMsg)
            {
                string key = item.Key;
                string value = item.Value;
                stopwatch.Start();
                LogManager.GetCurrentClassLogger().Trace("开始解码," + Fplxdm.GetFplxmc(key) + "....");
                try
                {
                    if (key == "005")
                    {
                        sysndata.Fp005Warpers = Fp005SkpHelper.MutilFpQuery((string)value, key);
                        sec = sysndata.Fp005Warpers;
                    }
                    else if (key == "025")
                    {
                        sysndata.Fp025Warpers = Fp025SkpHelper.MutilFpQuery((string)value);
                        sec = sysndata.Fp025Warpers;
                    }
                    else if (key == "026")
                    {
                        string desortValue = (string)value;
                        LogManager.GetCurrentClassLogger().Debug("开始格式化电子发票数据....");
                        // A formatting error for this type does not abort the query. An empty
                        // wrapper is substituted instead, and GetQuerySuccess below decides the
                        // outcome.
                        try
                        {
                            sysndata.Fp026Warpers = Fp026SkpHelper.MutilFpQuery((string)value);
                            sec = sysndata.Fp026Warpers;
                        }
                        catch(Exception ex)
                        {
                            this.PublishData("格式化电子发票出现错误!",Color.Red);
                            LogManager.GetCurrentClassLogger().Debug("格式化电子发票出现错误....\r\n" + value+ "\r\n" + "错误原因：" + ex.Message);
                            sysndata.Fp026Warpers= new MutilFpQueryWarper();
                            sec = sysndata.Fp026Warpers;
                        }
                        
                    }
                    else if (key == "007")
                    {
                        sysndata.Fp007Warpers = Fp007SkpHelper.DecodeMutilFpQuery((string)value);
                        sec = sysndata.Fp007Warpers;
                    }
                    
                    else if (key == "004")
                    {
                        sysndata.Fp004Warpers = Fp004SkpHelper.DecodeMutilFpQuery(value);
                        sec = sysndata.Fp004Warpers;
                    }
                    stopwatch.Stop();
                }
                catch(Exception ex)
                {
                    stopwatch.Stop();
                    string jiemamsg = Fplxdm.GetFplxmc(key) + "解码异常"+ex.Message;
                    rquestItem.IsSuccess = false;
                    rquestItem.Error = jiemamsg;
                    LogManager.GetCurrentClassLogger().Warn(jiemamsg + "\r\n" + ex.ToString()+"\r\n"+value);
                    this.PublishData(jiemamsg + ex.ToString(), Color.Red);
                    return null;
                }
                successmsg = Fplxdm.GetFplxmc(key) + "," + sysndata.GetDisMsg(sec) + "," + WatchTimeHelper.GetRunTime(stopwatch) + ",  " + successmsg;
                // A wrapper that reports failure stops decoding of the remaining codes; the
                // accumulated message becomes the item's Error.
                if (!sysndata.GetQuerySuccess(sec))
                {
                    rquestItem.IsSuccess = false;
                    rquestItem.Error = successmsg;
                    return null;
                }

            }
            this.PublishData("解码完成:" + successmsg);
            this.PublishData("------------------------------------------");
            return sysndata;
        }
        #region 自己订阅的事件
        /// <summary>
        /// Enqueues the request and then drains the queue on the caller's thread. A request may
        /// therefore be processed and replied to by a different caller's loop.
        /// </summary>
        public void HandleRequestSysnSkpFp(object sender, EventBrokerArgs<SysnSkpFpDataRquest> eventArgs)
        {
            SysnSkpFpDataRquest sysnSkpFpDataRquest = eventArgs.Data.Message;
            this.SysnSkpFpRquests.Enqueue(sysnSkpFpDataRquest);
            while (true)
            {
                // The lock is taken per dequeued request, so concurrent handlers take turns
                // request by request. The loop ends when the queue is empty.
                lock (_sysnLocker)
                {
                    SysnSkpFpDataRquest nowRquest = null;
                    if (!this.SysnSkpFpRquests.TryDequeue(out nowRquest))
                    {
                        break;
                    }
                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();
                    this.DoRequestSysSkpFp(nowRquest);
                    stopwatch.Stop();
                    if (nowRquest.IsSuccess)
                    {
                        // On success the run time is appended to the segment summary; on failure
                        // the reply text is replaced by the error alone.
                        nowRquest.SysDataResult = "\r\n执行入库完成，" + nowRquest.SysDataResult + "，" + WatchTimeHelper.GetRunTime(stopwatch);
                    }
                    else
                    {
                        nowRquest.SysDataResult = nowRquest.Error;
                    }
                    if (this.ReplySysnSkpFpEvent != null)
                    {
                        this.ReplySysnSkpFpEvent(this, new EventBrokerArgs<SysnSkpFpDataRquest>(new MessageData<SysnSkpFpDataRquest>(nowRquest)));
                    }

                }
            }

        }
        #endregion

        /// <summary>
        /// Uses a fixed blue (50, 156, 255) as the default log colour; nothing is sent when no one
        /// subscribes.
        /// </summary>
        public void PublishData(String str)
        {
            if (this.SysLogMsgEvent != null)
            {
                SysLogMsgMode data = new SysLogMsgMode(str, Color.FromArgb(50, 156, 255));
                this.SysLogMsgEvent(this, new EventBrokerArgs<SysLogMsgMode>(new MessageData<SysLogMsgMode>(data)));
            }
        }
        public void PublishData(String str, Color color)
        {
            if (this.SysLogMsgEvent != null)
            {
                SysLogMsgMode data = new SysLogMsgMode(str, color);
                this.SysLogMsgEvent(this, new EventBrokerArgs<SysLogMsgMode>(new MessageData<SysLogMsgMode>(data)));
            }

        }
        public bool IsExit()
        {
            return true;
        }

        /// <summary>
        /// Registers the storage helper with the host's event broker so it can take part in the
        /// host's events.
        /// </summary>
        public void Start()
        {
            PluginHost.RegisterPluginEventBroker(this.syncDiscData);
        }

        public void Stop()
        {
         
        }
    }
}
