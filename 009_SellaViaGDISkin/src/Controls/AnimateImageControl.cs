/*
 * Draws an image stretched over the client area and animates GIFs through ImageAnimator. The
 * animator's frame callback posts an Invalidate to the UI thread, and each paint moves to the
 * current frame before drawing. Stop detaches the callback; it runs before a new image is set and
 * when the control is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls
{
    /// <summary>
    /// 播放 GIF 动画的控件
    /// </summary>
    public class AnimateImageControl : UserControl
    {
        private Image _gif;
        private bool _animating;

        public AnimateImageControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Image GifImange
        {
            get { return _gif; }
            set { SetGifImange(value); }
        }

        public void SetGifImange(Image image)
        {
            // Detaches the old image first so that its frame callback does not stay registered
            // after the image is replaced.
            Stop();
            _gif = image;
            if (_gif != null && ImageAnimator.CanAnimate(_gif))
            {
                ImageAnimator.Animate(_gif, OnFrameChanged);
                _animating = true;
            }
            Invalidate();
        }

        public void Stop()
        {
            if (_animating && _gif != null) ImageAnimator.StopAnimate(_gif, OnFrameChanged);
            _animating = false;
        }

        private void OnFrameChanged(object sender, EventArgs e)
        {
            // The callback arrives on the animator's own thread. BeginInvoke needs a window
            // handle, so frames that arrive before the handle exists or after disposal are
            // ignored.
            if (IsHandleCreated && !IsDisposed) BeginInvoke(new Action(Invalidate));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_gif == null) return;
            // Frames only advance when an animation is running; a still image is drawn as it is.
            if (_animating) ImageAnimator.UpdateFrames(_gif);
            e.Graphics.DrawImage(_gif, ClientRectangle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Stop();
            base.Dispose(disposing);
        }
    }
}
