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
