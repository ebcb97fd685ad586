/*
 * Raises timer events for plugin subscribers from one thread-pool loop that starts two seconds
 * after Start and wakes about once a second. Each pass raises the seconds tick. It raises the
 * daily tick on the first pass and whenever the local date changes, and the 35-minute tick on the
 * first pass and once at least 35 minutes have passed since the last one. Stop cancels the token
 * source that the loop checks. Handlers run on the loop's own thread, so a slow handler delays
 * every later tick.
 */
using System;
using SellaVia.CommonPluginCore.Core;
using System.Threading;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.PrivPlugServer
{
    /// <summary>
    /// 闹钟的发布服务
    /// </summary>
    [PluginInfo("AlarmClockPubServer", PluginType.PubServer, "1.0.0.0", "dev", true, PluginLoadAreaType.Inside, true)]
    public class AlarmClockPubServer : IPubServerPlugin, IPublisherTimeTick, IPublisheMinuteTimeTick, IPublisherSecondsTimeTick
    {
        public PluginInfoAttribute PluginInfo { get; set; }


        public AbstractPluginHost PluginHost { get; set; }

        private CancellationTokenSource _cancelTokenSource = null;
        private volatile bool _isExit = true;


        public bool IsExit()
        {
            return this._isExit;
        }

        /// <summary>
        /// 取消线程标志
        /// </summary>
        public CancellationTokenSource CancelTokenSource
        {
            get { return _cancelTokenSource; }
            set { _cancelTokenSource = value; }
        }

        public void Start()
        {
            // Each Start creates a new token source, so a server stopped earlier can be started
            // again; Stop cancels whichever source is current.
            _cancelTokenSource = new CancellationTokenSource();

            ThreadPool.QueueUserWorkItem(a =>
         {
             // DoTask runs on the pool thread after a two-second delay, so Start returns without
             // blocking.
             Thread.Sleep(2000);
             DoTask();

         });
        }

        /// <summary>
        /// 日期时间
        /// </summary>
        public DateTime CurrenDayTime = DateTime.MinValue;

        /// <summary>
        /// 35分钟的时间
        /// </summary>
        public DateTime Curren35MinuteTime = DateTime.MinValue;

        public void DoTask()
        {
            // The source is read once on entry, so assigning a different source to
            // CancelTokenSource later does not stop a loop that is already running.
            CancellationTokenSource cancelTokenSource = CancelTokenSource;
            while (!cancelTokenSource.IsCancellationRequested)
            {
                //每日
                if (CurrenDayTime == DateTime.MinValue || CurrenDayTime.Date != DateTime.Now.Date)
                {
                    CurrenDayTime = DateTime.Now;

                    if (this.RequestDayTimeTickEvent != null)
                    {
                        RequestDayTimeTickEvent(this, new EventBrokerArgs<int>(new MessageData<int>(1)));
                    }
                }


                //每秒
                if (this.RequestSecondsTimeTickEvent != null)
                {
                    RequestSecondsTimeTickEvent(this, new EventBrokerArgs<int>(new MessageData<int>(1)));
                }


                //每35分钟
                if (Curren35MinuteTime == DateTime.MinValue || DateTime.Now.Subtract(Curren35MinuteTime).TotalMinutes >= 35)
                {
                    Curren35MinuteTime = DateTime.Now;

                    if (this.RequestMinuteTimeTickEvent != null)
                    {
                        RequestMinuteTimeTickEvent(this, new EventBrokerArgs<int>(new MessageData<int>(35)));
                    }
                }

                // The gap between passes is one second plus handler time, so the seconds tick
                // drifts and cancellation is noticed within about a second.
                Thread.Sleep(1000);
            }
        }

        public void Stop()
        {
            if (this.CancelTokenSource != null)
            {
                this.CancelTokenSource.Cancel();
            }
        }

        #region IPublisherTimeTick 成员

        public event EventHandler<EventBrokerArgs<int>> RequestDayTimeTickEvent;

        #endregion

        #region IPublisherSecondsTimeTick 成员

        public event EventHandler<EventBrokerArgs<int>> RequestSecondsTimeTickEvent;

        #endregion

        #region IPublisheMinuteTimeTick 成员

        public event EventHandler<EventBrokerArgs<int>> RequestMinuteTimeTickEvent;

        #endregion
    }
}
