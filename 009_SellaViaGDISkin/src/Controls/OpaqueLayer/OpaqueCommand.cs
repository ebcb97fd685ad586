using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using NLog;
using SellaVia.GDISkin.Helper;

namespace SellaVia.GDISkin.Controls.OpaqueLayer
{
    public static class OpaqueCommand
    {
        public static MyOpaqueLayer ShowOpaqueLayer(Control parent, bool showLoading)
        {
            return ShowOpaqueLayer(parent, showLoading, "");
        }

        /// <summary>
        /// 在父控件上显示遮罩层
        /// </summary>
        public static MyOpaqueLayer ShowOpaqueLayer(Control parent, bool showLoading, string tipMsg)
        {
            MyOpaqueLayer layer = null;
            parent.InvokeAction(() =>
            {
                layer = new MyOpaqueLayer(showLoading, tipMsg) { Dock = DockStyle.Fill };
                parent.Controls.Add(layer);
                layer.BringToFront();
            });
            return layer;
        }

        public static void RemoveOpaqueLayer(MyOpaqueLayer layer)
        {
            if (layer == null || layer.IsDisposed) return;
            layer.InvokeAction(() =>
            {
                if (layer.Parent != null) layer.Parent.Controls.Remove(layer);
                layer.Dispose();
            });
        }
    }

    /// <summary>
    /// 在遮罩层下于后台线程执行操作（BaseForm 与 WaitingControl 共用）
    /// </summary>
    internal class OpaqueLayerRunner
    {
        private MyOpaqueLayer _layer;
        private int _busy;

        public bool IsBusy { get { return _busy > 0; } }

        public void Run(Control owner, Control cover, Action action, string tipMsg, bool showLoading, List<Control> notHideControls, Control relativeControl, bool runInBackground)
        {
            Interlocked.Increment(ref _busy);
            var layer = OpaqueCommand.ShowOpaqueLayer(cover, showLoading, tipMsg);
            _layer = layer;
            if (notHideControls != null)
            {
                foreach (var c in notHideControls)
                {
                    if (c != null && c.Parent == cover) c.BringToFront();
                }
            }
            if (relativeControl != null) relativeControl.Enabled = false;
            Action finish = () =>
            {
                OpaqueCommand.RemoveOpaqueLayer(layer);
                if (relativeControl != null && !relativeControl.IsDisposed) relativeControl.Enabled = true;
                if (_layer == layer) _layer = null;
                Interlocked.Decrement(ref _busy);
            };
            Action work = () =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().Error(ex, "DoActionWithOpaqueLayer");
                }
                finally
                {
                    if (owner.IsDisposed || !owner.IsHandleCreated) Interlocked.Decrement(ref _busy);
                    else owner.InvokeAction(finish);
                }
            };
            if (runInBackground) ThreadPool.QueueUserWorkItem(o => work());
            else work();
        }

        public void UpdateTipMsg(string msg)
        {
            var layer = _layer;
            if (layer != null) layer.UpdateTipMsg(msg);
        }
    }
}
