using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Controls.LocusEffects.Effects.Framework;

namespace SellaVia.GDISkin.Controls.LocusEffects.Effects.Framework
{
    public enum MovementMode
    {
        None,
        /// <summary>
        /// 沿 MovementVectorAngle 方向往复摆动
        /// </summary>
        Culomn
    }

    /// <summary>
    /// 定位特效的基类：在屏幕某点显示一张图片并按设定运动
    /// </summary>
    public abstract class BasicLocusEffect
    {
        public string Name { get; set; }

        public Bitmap Bitmap { get; set; }

        public Color AnimationStartColor { get; set; } = Color.Green;

        public Color AnimationEndColor { get; set; } = Color.Black;

        public int AnimationTime { get; set; } = 2000;

        public int LeadInTime { get; set; }

        public bool IsPaintLeadIn { get; set; }

        public bool IsPaintLeadOut { get; set; }

        public bool IsPaintBodyAnimation { get; set; }

        public bool ShowShadow { get; set; }

        public MovementMode MovementMode { get; set; } = MovementMode.None;

        public int MovementCycles { get; set; } = 1;

        public float MovementAmplitude { get; set; }

        public float MovementVectorAngle { get; set; }

        /// <summary>
        /// 第 elapsedMs 毫秒时图片中心相对目标点的偏移
        /// </summary>
        public virtual PointF GetOffset(int elapsedMs)
        {
            if (MovementMode == MovementMode.None || AnimationTime <= 0) return PointF.Empty;
            double t = Math.Max(0, elapsedMs - LeadInTime) / (double)AnimationTime;
            double s = Math.Abs(Math.Sin(Math.PI * MovementCycles * t));
            double a = MovementVectorAngle * Math.PI / 180;
            return new PointF((float)(-Math.Cos(a) * MovementAmplitude * s), (float)(-Math.Sin(a) * MovementAmplitude * s));
        }
    }
}

namespace SellaVia.GDISkin.Controls.LocusEffects.Effects.Arrow
{
    /// <summary>
    /// 箭头定位特效
    /// </summary>
    public class ArrowLocusEffect : BasicLocusEffect
    {
    }
}

namespace SellaVia.GDISkin.Controls.LocusEffects.Effects
{
    /// <summary>
    /// 管理并播放按名称注册的定位特效
    /// </summary>
    public class LocusEffectsProvider
    {
        private readonly Dictionary<string, BasicLocusEffect> _effects = new Dictionary<string, BasicLocusEffect>();
        private EffectWindow _active;

        public int FramesPerSecond { get; set; } = 25;

        public void Initialize()
        {
            StopActiveLocusEffect();
            _effects.Clear();
        }

        public void AddLocusEffect(BasicLocusEffect effect)
        {
            _effects[effect.Name] = effect;
        }

        /// <summary>
        /// 在屏幕坐标 screenPoint 播放名为 effectName 的特效
        /// </summary>
        public void ShowLocusEffect(Form activator, Point screenPoint, string effectName)
        {
            BasicLocusEffect effect;
            if (!_effects.TryGetValue(effectName, out effect) || effect.Bitmap == null) return;
            StopActiveLocusEffect();
            _active = new EffectWindow(effect, screenPoint, Math.Max(1, FramesPerSecond));
            _active.FormClosed += (s, e) => { if (_active == s) _active = null; };
            if (activator != null && !activator.IsDisposed) _active.Show(activator);
            else _active.Show();
        }

        public void StopActiveLocusEffect()
        {
            if (_active != null && !_active.IsDisposed) _active.Close();
            _active = null;
        }

        private class EffectWindow : Form
        {
            private readonly BasicLocusEffect _effect;
            private readonly Point _target;
            private readonly Timer _timer = new Timer();
            private readonly Stopwatch _watch = new Stopwatch();

            public EffectWindow(BasicLocusEffect effect, Point target, int fps)
            {
                _effect = effect;
                _target = target;
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                BackColor = Color.Magenta;
                TransparencyKey = Color.Magenta;
                Size = effect.Bitmap.Size;
                MoveTo(0);
                _timer.Interval = Math.Max(10, 1000 / fps);
                _timer.Tick += (s, e) =>
                {
                    int ms = (int)_watch.ElapsedMilliseconds;
                    if (ms > _effect.LeadInTime + _effect.AnimationTime) Close();
                    else MoveTo(ms);
                };
            }

            protected override bool ShowWithoutActivation { get { return true; } }

            private void MoveTo(int ms)
            {
                var off = _effect.GetOffset(ms);
                Location = new Point(_target.X + (int)off.X - Width / 2, _target.Y + (int)off.Y - Height / 2);
            }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                _watch.Start();
                _timer.Start();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.DrawImage(_effect.Bitmap, 0, 0, Width, Height);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing) _timer.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
