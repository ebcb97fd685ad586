using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Controls.LoadingControl;
using SellaVia.GDISkin.Helper;

namespace SellaVia.GDISkin.Controls.OpaqueLayer
{
    /// <summary>
    /// 半透明遮罩层：盖住父控件，显示等待动画与提示文字
    /// </summary>
    public class MyOpaqueLayer : Control
    {
        private string _tipMsg;
        private readonly LoadingCircle _loading;

        public MyOpaqueLayer(bool showLoading, string tipMsg)
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.FromArgb(200, 255, 255, 255);
            _tipMsg = tipMsg ?? "";
            if (showLoading)
            {
                _loading = new LoadingCircle { Size = new Size(60, 60), BackColor = Color.Transparent, Color = Color.FromArgb(50, 156, 255) };
                _loading.StylePreset = LoadingCircle.StylePresets.Win8Metro;
                Controls.Add(_loading);
                _loading.Active = true;
            }
        }

        /// <summary>
        /// 更新提示文字（可在任意线程调用）
        /// </summary>
        public void UpdateTipMsg(string msg)
        {
            if (IsDisposed) return;
            this.InvokeAction(() => { _tipMsg = msg ?? ""; Invalidate(); });
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_loading != null) _loading.Location = new Point((Width - _loading.Width) / 2, Height / 2 - _loading.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var rect = new Rectangle(0, Height / 2 + 6, Width, Height / 2 - 6);
            TextRenderer.DrawText(e.Graphics, _tipMsg, Font, rect, Color.FromArgb(50, 156, 255), TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _loading != null) _loading.Active = false;
            base.Dispose(disposing);
        }
    }
}
