/*
 * Runs the system check pages on a thread-pool task and reports each page through
 * CheckSystemFinishEventHandler as soon as its groups are built. StartCheck calls Finish for three
 * pages in a fixed order, and Finish times the check delegate and wraps its groups, the page and
 * the elapsed time in the event args. The first two pages are reported with empty group lists; the
 * host page uses HostPcCheckBussiness.GetCheckResult.
 */
#region using

using SellaVia.Cszs.Mode.CheckSystem;
using SellaVia.Cszs.Resource;
using SellaVia.GDISkin.Helper;
using System;
using System.Windows.Forms;

#endregion using

namespace SellaVia.Cszs.Business.CheckSystem
{
    public class CheckSystemBussiness
    {
        #region Event Handlers

        /// <summary>
        /// 参数检测完毕了
        /// </summary>
        public event EventHandler<CheckSystemFinishEventArgs> CheckSystemFinishEventHandler;

        #endregion Event Handlers

        /// <summary>
        /// Runs the kp, hardware and host checks in the background and raises the finish event once per page.
        /// </summary>
        public void StartCheck()
        {
            // Subscribers run on this pool thread, so a WinForms handler has to marshal to the UI
            // thread. An exception from a check ends the task, and the later pages are not
            // reported.
            System.Threading.Tasks.Task.Run(() =>
            {
                Finish(CheckPage.开票环境, () => new System.Collections.Generic.List<CheckGroupMode>());
                Finish(CheckPage.硬件检测, () => new System.Collections.Generic.List<CheckGroupMode>());
                Finish(CheckPage.主机环境, HostPcCheckBussiness.GetCheckResult);
            });
        }

        private void Finish(CheckPage page, Func<System.Collections.Generic.List<CheckGroupMode>> check)
        {
            DateTime start = DateTime.Now;
            var groups = check();
            // The elapsed time covers only the check delegate, not the handlers. With no
            // subscriber the result is dropped.
            CheckSystemFinishEventHandler?.Invoke(this, new CheckSystemFinishEventArgs(new CheckPageMode(groups, page), DateTime.Now - start));
        }

        public class CheckSystemFinishEventArgs : EventArgs
        {
            public CheckSystemFinishEventArgs(CheckPageMode checkPageMode, TimeSpan timespan)
            {
                CheckPageMode = checkPageMode;
                Timespan = timespan;
            }

            public CheckPageMode CheckPageMode { get; set; }

            public TimeSpan Timespan { get; set; }
        }
    }
}
