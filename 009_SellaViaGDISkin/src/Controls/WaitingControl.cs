/*
 * Gives a user control a busy overlay by forwarding every call to one runner owned by the control,
 * with the control itself as owner, so the busy check and tip updates share that runner's state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SellaVia.GDISkin.Controls.OpaqueLayer;

namespace SellaVia.GDISkin.Controls
{
    /// <summary>
    /// 可在遮罩层下执行后台操作的用户控件基类
    /// </summary>
    public class WaitingControl : UserControl
    {
        private readonly OpaqueLayerRunner _opaqueRunner = new OpaqueLayerRunner();

        public void DoActionWithOpaqueLayer(Control cover, Action action, string tipMsg)
        {
            // Asks the runner for the loading animation and background execution, with no
            // kept-visible controls and no related control.
            _opaqueRunner.Run(this, cover, action, tipMsg, true, null, null, true);
        }

        /// <summary>
        /// 在 cover 上显示遮罩层（showLoading 是否显示等待动画）并执行 action；runInBackground 为 true 时在后台线程执行
        /// </summary>
        public void DoActionWithOpaqueLayer(Control cover, Action action, string tipMsg, bool showLoading, List<Control> notHideControls, bool runInBackground)
        {
            _opaqueRunner.Run(this, cover, action, tipMsg, showLoading, notHideControls, null, runInBackground);
        }

        /// <summary>
        /// 更新遮罩层提示文字（可在后台线程调用）
        /// </summary>
        public void UpdateOpaqueLayerTipMsg(string msg)
        {
            _opaqueRunner.UpdateTipMsg(msg);
        }

        /// <summary>
        /// Callers can check this before starting another overlaid action.
        /// </summary>
        public bool IsBusyOpaqueLayer()
        {
            return _opaqueRunner.IsBusy;
        }
    }
}
