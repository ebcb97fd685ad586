/*
 * Shared state for one update run: current version maps, lists of apps by role (to update, to
 * stop, to auto-start), the stored DoStateMode and the loaded version wrapper. RiseStateChange and
 * RaiseUpdateResultHandler notify subscribers, and the handlers run on the calling thread.
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SellaVia.Cszs.UpdateCore
{
    public class BaseStateContent
    {
        /// <summary>
        /// Static, so one value is shared by every instance.
        /// </summary>
        public static Boolean IsDebugMode = false;
        public Dictionary<String, PublishFileVs> UpdateAppCurrentRunVss = new Dictionary<string, PublishFileVs>();
        public UpdateDoStateMode DoStateMode;
        public List<String> AddressCodes { get; set; }
        public Dictionary<String, PublishFileVs> CurrentAllRunVersionDic { get; set; }
        public PublishFileVs sysFileVersion { get; set; }

        public List<UpdateAppConfigMode> NeedUpdateApps = new List<UpdateAppConfigMode>();
        public List<UpdateAppConfigMode> AllNeedUpdate = new List<UpdateAppConfigMode>();
        /// <summary>
        /// Starts as null, unlike the other lists, so code that reads it must check for null first.
        /// </summary>
        public List<PublishFileVs> DownFinishSysVersion = null;
        public List<UpdateAppConfigMode> StopApps = new List<UpdateAppConfigMode>();
        public List<UpdateAppConfigMode> AutoStartApp = new List<UpdateAppConfigMode>();


        /// <summary>
        /// 状态变化时触发此事件
        /// </summary>
        public event EventHandler StateChangeHandler;

        public void RiseStateChange()
        {
            // Without subscribers the event field is null, so this check keeps the call from
            // throwing.
            if (StateChangeHandler != null)
            {
                // The event arguments are always null, so handlers must not read them.
                StateChangeHandler(this, null);
            }
        }

        /// <summary>
        /// 当更新操作完成后触发此事前，参数 为是否更新成功
        /// </summary>
        public event EventHandler<UpdateResultEventArgs> UpdateResultHandler;
        /// <summary>
        /// 加载此次升级的最新版本信息
        /// </summary>
        public SystemLoadVersionWarper SystemLoadVersion { get; set; }

        public void RaiseUpdateResultHandler(UpdateResultEventArgs eventArgs)
        {
            if (UpdateResultHandler != null)
            {
                UpdateResultHandler(this, eventArgs);
            }

        }

    }
}
