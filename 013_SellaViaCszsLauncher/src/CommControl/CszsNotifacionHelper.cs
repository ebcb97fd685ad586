/*
 * Shows queued notifications one at a time on a single background STA thread. Callers enqueue onto
 * the shared queue and start the worker with the setup method; the worker dequeues each item,
 * opens a popup form with 7000 passed in, and waits until it is disposed before taking the next.
 */
using SellaVia.Cszs.Mode.Notice;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.CommControl
{
    /// <summary>
    /// 消息提示
    /// </summary>
    public class CszsNotifacionHelper
    {
        public static ConcurrentQueue<UseNotifactionMode> PopMsgQueue = new ConcurrentQueue<UseNotifactionMode>();
        public static bool IsSetUp = false;
        public static volatile bool IsClose = false;

        public static void SetUpMessQueueTask()
        {
            // Later calls return here without starting another worker.
            if (IsSetUp)
            {
                return;
            }
            IsSetUp = true;
            Thread taskThread = new Thread(ShowNoti);
            // WinForms windows need a single-threaded apartment; as a background thread it won't
            // keep the process alive.
            taskThread.SetApartmentState(ApartmentState.STA);
            taskThread.IsBackground = true;
            taskThread.Start();
        }
        public static void ShowNoti()
        {
            while (true)
            {
                //开始循环提示处理
                if (CszsNotifacionHelper.PopMsgQueue.TryDequeue(out UseNotifactionMode notifactionMode))
                {
                    IsClose = false;
                    // Errors are swallowed so the loop keeps serving the queue.
                    try
                    {
                        SystemPopoForm systemPopo = new SystemPopoForm(notifactionMode.Notifaction, 7000, false, notifactionMode.UserLogin);
                        systemPopo.Show();
                        // Show is modeless, so this loop pumps the thread's messages every 10 ms
                        // until the form closes.
                        while (!systemPopo.IsDisposed)
                        {
                            Thread.Sleep(10);
                            Application.DoEvents();
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // When the queue is empty, wait a second before polling again.
                    Thread.Sleep(1000);
                }
            }
           
        }
    }
}
