/*
 * Handles backup requests received through ISubscriberRequestSysnDbFp by uploading unbacked
 * invoices from every local SQLite database and answering through ReplySysnDbFpEvent.
 * HandleRequestSysnDbFp queues each request and drains the queue under _sysnLocker. DoSysDbFpTask
 * counts pending invoices per database, DoSysFpToServer walks each invoice type of one database,
 * and DoFpLx sends batches and marks each confirmed invoice. Progress goes out as log lines
 * through PublishData and as a percentage through SysnSysnUploadProcentEvent, while the request
 * object collects TotalCount, DoSuccessCount, IsSuccess and SysDataResult.
 */
using SellaVia.Cszs.Business.InvoiceManagement;
using SellaVia.Cszs.Business.SqliteDB;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.Cszs.Mode.SysData;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.Cszs.Business.HttpSysData;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using System.Drawing;

namespace SellaVia.Cszs.PluginServer.PubServerPlugin
{
    /// <summary>
    /// 此插件功能：
    /// 监听备份数据的请求，将本地未备份的发票上传到服务器，
    /// 并返回备份结果
    /// </summary>

    [PluginInfoAttribute("税控盘同步数据服务", PluginType.Server, "1.0.0.0", "author", true, 1, true)]
    public class SyncDiscDataPubServer : ISubClientPlugin, 
        IPublisherSysLogMsg,
        IRegisterEvent,
        IPublisherSysnUploadProcent,
        ISubscriberRequestSysnDbFp,
        IPublisherReplySysnDbFp
    {

        public SyncDiscDataPubServer()
        {
           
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

        #region 主发票备份到服务器
        /// <summary>
        /// Taken by both HandleRequestSysnDbFp and DoSysDbFpTask; C# locks are reentrant, so the
        /// nested acquisition on the same thread does not block.
        /// </summary>
        public object _sysnLocker = new object();
        /// <summary>
        /// Requests waiting to be processed; any caller draining the queue may handle requests that
        /// other callers enqueued.
        /// </summary>
        public ConcurrentQueue<SysnDbFpDataRquest> SysnFpToServerRquests = new ConcurrentQueue<SysnDbFpDataRquest>();
        /// <summary>
        /// One business instance shared by every upload for counting, querying and marking
        /// invoices.
        /// </summary>
        SyncDbFpToServedrBussiness syncDbFpToServedrBussiness = new SyncDbFpToServedrBussiness();
        /// <summary>
        /// 备份发票到服务器
        /// </summary>
        /// <returns></returns>
        public int DoSysFpToServer(string connStr,SysnDbFpDataRquest reDataRquest)
        {
            int fpCount = 0;
            UserLoginBusiness userLoginBusiness = new UserLoginBusiness();
            //拿到登录发票信息
            T_RegSkpxx  regSkpxx = userLoginBusiness.QuerySkpxx(connStr);
            // The disc record is read from the same database, and its description opens the log
            // for that database.
            PublishData("开始备发票：" + regSkpxx.GetDesInfor());

            //发票类型
            foreach (var fplxdm in Fplxdm.GetAllFpLxdms())
            {
                // Per-type counts are summed; a type that stops midway contributes only the
                // invoices it got confirmed.
                var fpCountItem= DoFpLx(connStr,fplxdm, regSkpxx, reDataRquest);
                fpCount       += fpCountItem;

            }
            return fpCount;
        }

        public void DoSysDbFpTask(SysnDbFpDataRquest reDataRquest)
        {

            PublishData("------------------------------------------");
            PublishData("第二阶段，开始备份发票.....");

            lock (_sysnLocker)
            {
                List<string> unUploadConstrs = SQLiteHelper.GetSingleton().GetDbConstrs();
                // Maps each database connection string to its pending count; the keys are later
                // passed to DoSysFpToServer as connection strings.
                Dictionary<string, int> currUploadCountpyTaxNums = syncDbFpToServedrBussiness.CheckUnUpdateData(unUploadConstrs);
               

                // Sum over all databases, e.g. counts of 20 and 10 give a TotalCount of 30.
                reDataRquest.TotalCount = currUploadCountpyTaxNums.Values.Sum();
                PublishData($"检测到当前系统需要备份的发票数据合计：{reDataRquest.TotalCount}张");
                int fpCount = 0;
                foreach (var item in currUploadCountpyTaxNums)
                {
                   
                    var uploadCountByevery = DoSysFpToServer(item.Key, reDataRquest);

                    fpCount += uploadCountByevery;
                }
                // Remaining = total minus confirmed, e.g. 30 minus 28 leaves 2 and reports
                // failure; a total of 0 reports plain success without a count.
                int currSicnyCOunt = reDataRquest.TotalCount - fpCount;
                if (currSicnyCOunt == 0)
                {
                    reDataRquest.IsSuccess = true;
                    if (reDataRquest.TotalCount == 0)
                    {
                        reDataRquest.SysDataResult = "备份成功";
                    }
                    else
                    {
                        reDataRquest.SysDataResult = $"备份成功，完成{reDataRquest.TotalCount}张备份";
                    }
                }
                else
                {
                    reDataRquest.IsSuccess = false;
                    // Appends whatever Error text the request already carries.
                    reDataRquest.SysDataResult = $"备份失败，当前还有{currSicnyCOunt}张发票需要备份\r\n{reDataRquest.Error}";
                }
            }


        }
        public void HandleRequestSysnDbFp(object sender, EventBrokerArgs<SysnDbFpDataRquest> eventArgs)
        {
           
            SysnFpToServerRquests.Enqueue(eventArgs.Data.Message);

            // Runs until the queue is empty; each dequeue happens inside the lock, so two callers
            // never process the same request.
            while (true)
            {
                lock (_sysnLocker)
                {
                    SysnDbFpDataRquest reDataRquest = null;
                    if (!SysnFpToServerRquests.TryDequeue(out reDataRquest))
                    {
                        break;
                    }
                    Stopwatch stopwatch = new Stopwatch();

                    stopwatch.Start();


                    DoSysDbFpTask(reDataRquest);
                    stopwatch.Stop();
                    string strmsg = $"执行备份完成，备份结果：";
                    // The result gets a line-break prefix and the elapsed time from the stopwatch
                    // appended.
                    reDataRquest.SysDataResult = "\r\n" + strmsg + reDataRquest.SysDataResult + "，" + WatchTimeHelper.GetRunTime(stopwatch);
                    
                    if (ReplySysnDbFpEvent != null)
                    {
                        // Raised while the lock is held, and subscribers run on this thread before
                        // the next request is taken.
                        ReplySysnDbFpEvent(this, new EventBrokerArgs<SysnDbFpDataRquest>(new MessageData<SysnDbFpDataRquest>(reDataRquest)));
                    }
                }
            }
           
        }

        /// <summary>
        /// 处理发票信息
        /// </summary>
        /// <param name="fplxdm"></param>
        private int DoFpLx(string connStr,string fplxdm, T_RegSkpxx skpxx,SysnDbFpDataRquest reDataRquest)
        {
            int fpCount = 0;
            
            // Empty means nothing of this type needs backing up, and 0 is returned without
            // logging.
            var fpWraper = syncDbFpToServedrBussiness.QueryUnSysFp(connStr,fplxdm);
            if (fpWraper.Count == 0)
            {
                return fpCount;
            }
            var fpHeard = new FpHeard();
            fpHeard.fplxdm = fplxdm;
            fpHeard.nsrsbh = skpxx.nsrsbh;
            fpHeard.skpbh = skpxx.skpbh;

            // Each pass sends the current batch, marks the confirmed invoices and queries again.
            // The pass ends when the new query is empty after some success, or returns the partial
            // count on any bad reply.
            while (true)
            {
                if (fpWraper.Count == 0 && fpCount > 0)
                {
                    PublishData($"备份数据，{Fplxdm.GetFplxmc(fplxdm)}....{fpCount}");
                    PublishData("备份数据完成：" + skpxx.GetDesInfor());
                    break;
                }
                DoFpSysState doFpSysState = new DoFpSysState(fpWraper, fpHeard);
                // A false result means the server gave no usable reply for this batch.
                var replyWaper = doFpSysState.SendRequest();
                if (replyWaper.result)
                {
                    FpSysReplyWarper fpSysReplyWarper = (FpSysReplyWarper)replyWaper;
                    // The reply payload must be decoded before data can be read.
                    fpSysReplyWarper.DecodeData();

                    // Only entries with status true are handled, and each must match an invoice id
                    // in the batch just sent.
                    foreach (var fpSysResult in fpSysReplyWarper.data.FindAll(p => p.status))
                    {
                        FpWraper fpWraper1 = fpWraper.Find(p => p.fp.Id == fpSysResult.id);
                        if (fpWraper1 != null)
                        {
                            string error = "";
                            // A non-empty error while marking the invoice stops this whole invoice
                            // type.
                            syncDbFpToServedrBussiness.UpdateSysFp(connStr,fplxdm, fpSysResult.id,ref error);
                            if (string.IsNullOrEmpty(error))
                            {
                                fpCount++;
                                reDataRquest.DoSuccessCount++;
                                if (SysnSysnUploadProcentEvent != null)
                                {
                                    // The percentage uses the success count accumulated across all
                                    // databases and types against TotalCount, e.g. 15 of 30.
                                    int procent = ProcentHelper.GetProcent(reDataRquest.DoSuccessCount, reDataRquest.TotalCount);
                                    SysnSysnUploadProcentEvent(this, new EventBrokerArgs<int>(new MessageData<int>(procent)));
                                }
                            }
                            else
                            {
                                PublishData("应答有误...." + error, Color.Red);
                                return fpCount;
                                
                            }
                        }
                        else
                        {
                            PublishData("应答有误....", Color.Red);
                            return fpCount;
                        }

                    }
                    // Fewer confirmations than invoices sent stops this type instead of querying
                    // again, which could return the unconfirmed invoices once more.
                    if (fpSysReplyWarper.data.FindAll(p => p.status).Count != fpWraper.Count)
                    {
                        PublishData($"×");
                        return fpCount;
                    }

                    // Queries again for this type, and the loop ends when nothing unsynced is
                    // returned.
                    fpWraper = syncDbFpToServedrBussiness.QueryUnSysFp(connStr,fplxdm);
                    continue;
                }
                else
                {
                    PublishData("?");
                    PublishData($"{Fplxdm.GetFplxmc(fplxdm)}备份数据无应答....", Color.Red);
                    return fpCount;

                }
            }
            // Reached through the break once every invoice of this type has been confirmed.
            return fpCount;
        }
        #endregion

        #region 消息管理

      


        #region 同步服务器开票数据端口发布服务


        #region IPublisherSysLogMsg

        public event EventHandler<EventBrokerArgs<SysLogMsgMode>> SysLogMsgEvent;
        /// <summary>
        /// 发布信息
        /// </summary>
        /// <param name="str"></param>
        public void PublishData(string str)
        {
            if (SysLogMsgEvent != null)
            {
                // Uses a fixed default colour; the overload below lets callers pick one, such as
                // red for errors.
                var modeSysLogMsgMode = new SysLogMsgMode(str, Color.FromArgb(50, 156, 255));

                SysLogMsgEvent(this, new EventBrokerArgs<SysLogMsgMode>(new MessageData<SysLogMsgMode>(modeSysLogMsgMode)));
            }
        }
        /// <summary>
        /// 发布信息,指定颜色
        /// </summary>
        /// <param name="str"></param>
        public void PublishData(string str,Color color)
        {
            if (SysLogMsgEvent != null)
            {
                var modeSysLogMsgMode = new SysLogMsgMode(str, color);

                SysLogMsgEvent(this, new EventBrokerArgs<SysLogMsgMode>(new MessageData<SysLogMsgMode>(modeSysLogMsgMode)));
            }
        }
        #endregion



        #region IPublisherSysnUploadProcent
        /// <summary>
        /// Carries the upload percentage computed in DoFpLx.
        /// </summary>
        public event EventHandler<EventBrokerArgs<int>> SysnSysnUploadProcentEvent;

        /// <summary>
        /// Carries the finished request back to the requester, with its result text and timing.
        /// </summary>
        public event EventHandler<EventBrokerArgs<SysnDbFpDataRquest>> ReplySysnDbFpEvent;

        #endregion
        #endregion
        #endregion
    }
}
