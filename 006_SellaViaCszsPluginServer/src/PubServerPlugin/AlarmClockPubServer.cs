/*
 * Runs a background clock loop that publishes timer events. Start creates a cancellation source
 * and queues a thread-pool item that waits two seconds and then runs DoTask. DoTask loops about
 * once per second until Stop cancels the source. Each pass raises the seconds tick, raises the day
 * tick when the calendar date changes, and raises the minute tick once enough minutes have passed
 * since the last one.
 */
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.PubSubEvent;
using System.Threading;

namespace SellaVia.Cszs.PluginServer.PubServerPlugin
{
    [PluginInfoAttribute("AlarmClockPubServer", PluginType.PubServer, "1.0.0.0", "dev", true,1, true)]
    public class AlarmClockPubServer : IPubServerPlugin, IPublisherTimeTick, IPublisherSecondsTimeTick, IPublisheMinuteTimeTick
    {
        public PluginInfoAttribute PluginInfo { get; set; }
        public AbstractPluginHost PluginHost { get; set; }

        private CancellationTokenSource _cancelTokenSource = null;
        private volatile bool _isExit = true;

        /// <summary>
        /// Time of the last day tick. MinValue means none has been raised yet, so the first pass of
        /// DoTask always raises one.
        /// </summary>
        public System.DateTime CurrenDayTime = System.DateTime.MinValue;
        /// <summary>
        /// Time of the last minute tick. MinValue makes the first pass raise it at once.
        /// </summary>
        public System.DateTime Curren35MinuteTime = System.DateTime.MinValue;

        public bool IsExit()
        {
            return _isExit;
        }

        public CancellationTokenSource CancelTokenSource
        {
            get
            {
                return this._cancelTokenSource;
            }
            set
            {
                this._cancelTokenSource = value;
            }
        }

        public void Start()
        {
            this._cancelTokenSource = new CancellationTokenSource();
       

            // The loop runs on a thread-pool thread, so subscribers are called there and not on
            // the caller of Start.
            ThreadPool.QueueUserWorkItem(p =>
                        {
                          Thread.Sleep(2000);
                            DoTask();
                        });


             
           

        }

        public void DoTask()
        {


            // Cancellation is checked only at the top of each pass, so after Stop the loop ends
            // within about one second.
            while (!CancelTokenSource.IsCancellationRequested)
            {
                // Only dates are compared, so a pass at 23:59:59 followed by one at 00:00:00
                // raises the day tick once.
                if (CurrenDayTime == System.DateTime.MinValue || CurrenDayTime.Date != System.DateTime.Now.Date)
                {
                    CurrenDayTime = System.DateTime.Now;
                    if (RequestDayTimeTickEvent != null)
                    {
                        RequestDayTimeTickEvent(this, new EventBrokerArgs<int>(new MessageData<int>(1)));
                    }
                }

                //发布
                if (RequestSecondsTimeTickEvent != null)
                {
                    RequestSecondsTimeTickEvent(this, new EventBrokerArgs<int>(new MessageData<int>(1)));
                }

        

                //35分钟
                if (Curren35MinuteTime == System.DateTime.MinValue || Convert.ToInt32(System.DateTime.Now.Subtract( Curren35MinuteTime).TotalMinutes)>= Convert.ToInt32(AlarmClockMinuteTime.Minute35))
                {
                    // Convert.ToInt32 rounds the elapsed minutes to the nearest integer, so this
                    // tick can fire up to half a minute before the full interval has passed.
                    Curren35MinuteTime = System.DateTime.Now;
                    if (RequestMinuteTimeTickEvent != null)
                    {
                        RequestMinuteTimeTickEvent(this, new EventBrokerArgs<int>(new MessageData<int>(Convert.ToInt32(AlarmClockMinuteTime.Minute35))));
                    }
                }

           
        

 

                Thread.Sleep(1000);
            }

        }

        public void Stop()
        {
            if (CancelTokenSource != null)
            {
                CancelTokenSource.Cancel();
            }
        }


        public event EventHandler<EventBrokerArgs<int>> RequestDayTimeTickEvent;


        public event EventHandler<EventBrokerArgs<int>> RequestSecondsTimeTickEvent;



        public event EventHandler<EventBrokerArgs<int>> RequestMinuteTimeTickEvent;
    }
}
