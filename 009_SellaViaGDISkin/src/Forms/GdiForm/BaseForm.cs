/*
 * Provides a borderless window whose title bar is built from panels: a colored top strip with
 * left, middle and right areas above a content panel. The right area holds close, maximize,
 * minimize and settings boxes, packed against the right edge according to their visibility flags.
 * Dragging the strip moves the window, and a start-hidden flag keeps the first show invisible.
 * Overlay work is forwarded to a runner owned by the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Controls.OpaqueLayer;

namespace SellaVia.GDISkin.Forms.GdiForm
{
    /// <summary>
    /// 无边框皮肤窗体：标题栏（左/中/右工具面板，系统按钮）与内容面板
    /// </summary>
    public class BaseForm : Form
    {
        public Panel BackgroundPanle;
        public Panel topFormPanle;
        public Panel leftToolPanle;
        public Panel toolPanle;
        public Panel rightToolPanle;
        public Panel PuginPanle;

        private readonly OpaqueLayerRunner _opaqueRunner = new OpaqueLayerRunner();
        private bool _startHide;
        private bool _shown;
        /// <summary>
        /// Last cursor position in screen coordinates during a title-bar drag.
        /// </summary>
        private Point _dragStart;
        private bool _closeBox = true;
        private bool _setingBox;

        /// <summary>
        /// 收到窗口消息时的回调（子类在 DefWndProc 中调用）
        /// </summary>
        public Action<Message> WindowsMessage { get; set; }

        /// <summary>
        /// 皮肤目录（SellaVia.GDISkin.Resource 中 Skins 下的文件夹）
        /// </summary>
        public string SkinFolder { get; set; } = "Default";

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool CloseBox
        {
            get { return _closeBox; }
            set { _closeBox = value; UpdateBoxes(); }
        }

        /// <summary>
        /// 是否显示设置按钮（sys_setBtn）
        /// </summary>
        public bool SetingBox
        {
            get { return _setingBox; }
            set { _setingBox = value; UpdateBoxes(); }
        }

        public BaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Layout is suspended while the panels are nested, so docking is computed once at the end.
        /// The right panel is not wired for dragging, so pressing a box never moves the window, and
        /// its Resize re-packs the boxes.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundPanle = new Panel();
            topFormPanle = new Panel();
            leftToolPanle = new Panel();
            toolPanle = new Panel();
            rightToolPanle = new Panel();
            PuginPanle = new Panel();
            SuspendLayout();
            BackgroundPanle.SuspendLayout();
            topFormPanle.SuspendLayout();

            BackgroundPanle.Name = "BackgroundPanle";
            BackgroundPanle.Dock = DockStyle.Fill;
            BackgroundPanle.BackColor = Color.White;
            topFormPanle.Name = "topFormPanle";
            topFormPanle.Dock = DockStyle.Top;
            topFormPanle.Height = 48;
            topFormPanle.BackColor = Color.FromArgb(50, 156, 255);
            leftToolPanle.Name = "leftToolPanle";
            leftToolPanle.Dock = DockStyle.Left;
            leftToolPanle.Width = 240;
            leftToolPanle.BackColor = Color.Transparent;
            toolPanle.Name = "toolPanle";
            toolPanle.Dock = DockStyle.Fill;
            toolPanle.BackColor = Color.Transparent;
            rightToolPanle.Name = "rightToolPanle";
            rightToolPanle.Dock = DockStyle.Right;
            rightToolPanle.Width = 130;
            rightToolPanle.BackColor = Color.Transparent;
            PuginPanle.Name = "PuginPanle";
            PuginPanle.Dock = DockStyle.Fill;
            PuginPanle.BackColor = Color.White;

            rightToolPanle.Controls.Add(CreateBox("sys_closeBtn", "×", (s, e) => Close()));
            rightToolPanle.Controls.Add(CreateBox("sys_maxBtn", "□", (s, e) => WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized));
            rightToolPanle.Controls.Add(CreateBox("sys_minBtn", "—", (s, e) => WindowState = FormWindowState.Minimized));
            rightToolPanle.Controls.Add(CreateBox("sys_setBtn", "≡", null));

            topFormPanle.Controls.Add(toolPanle);
            topFormPanle.Controls.Add(leftToolPanle);
            topFormPanle.Controls.Add(rightToolPanle);
            BackgroundPanle.Controls.Add(PuginPanle);
            BackgroundPanle.Controls.Add(topFormPanle);
            foreach (var p in new Control[] { topFormPanle, leftToolPanle, toolPanle })
            {
                p.MouseDown += TitleMouseDown;
                p.MouseMove += TitleMouseMove;
            }
            rightToolPanle.Resize += (s, e) => UpdateBoxes();

            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
            ClientSize = new Size(600, 400);
            Controls.Add(BackgroundPanle);
            topFormPanle.ResumeLayout(false);
            BackgroundPanle.ResumeLayout(false);
            ResumeLayout(false);
            UpdateBoxes();
        }

        /// <summary>
        /// Makes a 30x30 text button with a translucent white hover highlight; a null handler, as
        /// for the settings box, leaves it with no click action.
        /// </summary>
        private Label CreateBox(string name, string text, EventHandler click)
        {
            var box = new Label
            {
                Name = name,
                Text = text,
                Size = new Size(30, 30),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                BackColor = Color.Transparent,
                Font = new Font("宋体", 12F, FontStyle.Bold),
                Cursor = Cursors.Hand
            };
            if (click != null) box.Click += click;
            box.MouseEnter += (s, e) => box.BackColor = Color.FromArgb(60, 255, 255, 255);
            box.MouseLeave += (s, e) => box.BackColor = Color.Transparent;
            return box;
        }

        /// <summary>
        /// 按名称查找标题栏按钮（如 sys_setBtn），不存在或未显示返回 null
        /// </summary>
        public Control FildBox(string name)
        {
            var box = rightToolPanle.Controls[name];
            // Returns null for unknown names and also for boxes whose visibility flag is off, even
            // though the control exists.
            return box != null && IsBoxShown(name) ? box : null;
        }

        private static readonly string[] BoxNames = { "sys_closeBtn", "sys_maxBtn", "sys_minBtn", "sys_setBtn" };

        /// <summary>
        /// Maps a name to its flag by position in BoxNames; any other name counts as hidden.
        /// </summary>
        private bool IsBoxShown(string name)
        {
            switch (System.Array.IndexOf(BoxNames, name))
            {
                case 0: return _closeBox;
                case 1: return MaximizeBox;
                case 2: return MinimizeBox;
                case 3: return _setingBox;
                default: return false;
            }
        }

        /// <summary>
        /// Packs the visible boxes leftward from 6 pixels inside the right edge, in the order
        /// close, maximize, minimize, settings. With the 130-pixel panel and default flags, close
        /// lands at x 94, maximize at 64 and minimize at 34; hidden boxes take no space.
        /// </summary>
        private void UpdateBoxes()
        {
            if (rightToolPanle == null) return;
            int x = rightToolPanle.Width - 6;
            foreach (var name in BoxNames)
            {
                var box = rightToolPanle.Controls[name];
                bool show = IsBoxShown(name);
                box.Visible = show;
                if (!show) continue;
                x -= box.Width;
                box.Location = new Point(x, 6);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Needed because changes to MaximizeBox and MinimizeBox, as BaseDialogForm makes, do
            // not call UpdateBoxes themselves.
            UpdateBoxes();
            base.OnLoad(e);
        }

        private void TitleMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) _dragStart = Cursor.Position;
        }

        private void TitleMouseMove(object sender, MouseEventArgs e)
        {
            // A maximized window is not dragged. On each move the delta is applied and the anchor
            // is reset: a cursor move from (100,10) to (105,12) shifts the window 5 right and 2
            // down.
            if (e.Button != MouseButtons.Left || WindowState == FormWindowState.Maximized) return;
            var p = Cursor.Position;
            Location = new Point(Location.X + p.X - _dragStart.X, Location.Y + p.Y - _dragStart.Y);
            _dragStart = p;
        }

        /// <summary>
        /// 窗体居中于屏幕工作区
        /// </summary>
        public void SetLocationCenter()
        {
            StartPosition = FormStartPosition.Manual;
            // Uses the working area of the screen under the cursor. Math.Max pins a form larger
            // than that area to its top-left corner; a 1920x1040 area at the origin and a 600x400
            // form give (660, 320).
            Rectangle area = Screen.FromPoint(Cursor.Position).WorkingArea;
            Location = new Point(area.Left + Math.Max(0, (area.Width - Width) / 2), area.Top + Math.Max(0, (area.Height - Height) / 2));
        }

        /// <summary>
        /// 隐藏窗体；在窗体首次显示之前调用时，窗体启动后保持隐藏
        /// </summary>
        public void StartHide()
        {
            if (Visible) Hide();
            else _startHide = true;
        }

        protected override void SetVisibleCore(bool value)
        {
            // With zero opacity the first show still goes through and raises Shown without the
            // window appearing; OnShown hides it and restores opacity.
            if (_startHide && value) Opacity = 0;
            base.SetVisibleCore(value);
        }

        protected override void OnShown(EventArgs e)
        {
            // Shown is raised once per form, as on Windows; Mono raises it again on every Show after a Hide.
            if (_shown) return;
            _shown = true;
            // Hidden before the Shown handlers run, so a handler that shows the window keeps it shown.
            if (_startHide)
            {
                _startHide = false;
                Hide();
                Opacity = 1;
            }
            base.OnShown(e);
        }

        /// <summary>
        /// 在 cover 上显示遮罩层并于后台线程执行 action，完成后移除遮罩
        /// </summary>
        public void DoActionWithOpaqueLayer(Control cover, Action action, string tipMsg, List<Control> notHideControls)
        {
            // Every overload passes background execution as true; all but the one taking
            // showLoading also force the loading animation on.
            _opaqueRunner.Run(this, cover, action, tipMsg, true, notHideControls, null, true);
        }

        public void DoActionWithOpaqueLayer(Control cover, Action action, string tipMsg, bool showLoading, List<Control> notHideControls)
        {
            _opaqueRunner.Run(this, cover, action, tipMsg, showLoading, notHideControls, null, true);
        }

        /// <summary>
        /// relativeControl 在执行期间被禁用（如标题栏按钮面板）
        /// </summary>
        public void DoActionWithOpaqueLayer(Control cover, Action action, string tipMsg, Control relativeControl)
        {
            _opaqueRunner.Run(this, cover, action, tipMsg, true, null, relativeControl, true);
        }

        public void DoActionWithOpaqueLayer(Control cover, Action action, string tipMsg, Control relativeControl, List<Control> notHideControls)
        {
            _opaqueRunner.Run(this, cover, action, tipMsg, true, notHideControls, relativeControl, true);
        }

        /// <summary>
        /// 更新遮罩层提示文字（可在后台线程调用）
        /// </summary>
        public void UpdateOpaqueLayerTipMsg(string msg)
        {
            _opaqueRunner.UpdateTipMsg(msg);
        }
    }
}
