/*
 * A shortcut tile of 80×109 pixels: an OfficeButton fills the area, with a 24-pixel
 * ConfigPicBoxBtn strip at the bottom split into left and right halves. Moving the mouse over the
 * strip marks one half as hovered and switches the strip image among the three supplied images.
 * Leaving the strip resets it to the unselected image.
 */
using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.CommonCtl;

namespace SellaVia.GDISkin.Controls.ButtonControl
{
    /// <summary>
    /// 快捷方式按钮：上方 OfficeButton，下方“配置|移除”两段按钮条
    /// </summary>
    public class AppButtonControl : UserControl
    {
        private readonly Image _noSelect;
        private readonly Image _selectRight;
        private readonly Image _selectLeft;

        public OfficeButton ShortcutBtn { get; private set; }

        public ConfigPicBoxBtn ConfigBtn { get; private set; }

        public bool IsNeedShowConfigBtn
        {
            get { return ConfigBtn.Visible; }
            set { ConfigBtn.Visible = value; }
        }

        public AppButtonControl(Image noSelect, Image selectRight, Image selectLeft)
        {
            _noSelect = noSelect;
            _selectRight = selectRight;
            _selectLeft = selectLeft;
            Size = new Size(80, 109);
            ShortcutBtn = new OfficeButton { Dock = DockStyle.Fill };
            ConfigBtn = new ConfigPicBoxBtn { Dock = DockStyle.Bottom, Height = 24, Image = noSelect, SizeMode = PictureBoxSizeMode.StretchImage, Cursor = Cursors.Hand };
            ConfigBtn.MainBtn = ShortcutBtn;
            ConfigBtn.MouseMove += ConfigBtn_MouseMove;
            ConfigBtn.MouseLeave += (s, e) => SetConfigState(false, false, false);
            // The fill button is added first, so the bottom strip is docked first and keeps its 24
            // pixels.
            Controls.Add(ShortcutBtn);
            Controls.Add(ConfigBtn);
        }

        public void SetLeftBtnName(string name)
        {
            ConfigBtn.LeftBtnName = name;
            ConfigBtn.Invalidate();
        }

        public void SetRightBtnName(string name)
        {
            ConfigBtn.RightBtnName = name;
            ConfigBtn.Invalidate();
        }

        private void ConfigBtn_MouseMove(object sender, MouseEventArgs e)
        {
            // On an 80-pixel strip, X values 0 to 39 select the left half and X 40 onward selects
            // the right half.
            bool left = e.X < ConfigBtn.Width / 2;
            SetConfigState(true, left, !left);
        }

        private void SetConfigState(bool moveIn, bool left, bool right)
        {
            // Returns early when nothing has changed, so moving within the same half does not
            // reset the image and repaint on every mouse move.
            if (ConfigBtn.IsMoveIn == moveIn && ConfigBtn.IsMoveInleft == left && ConfigBtn.IsMoveInright == right) return;
            ConfigBtn.IsMoveIn = moveIn;
            ConfigBtn.IsMoveInleft = left;
            ConfigBtn.IsMoveInright = right;
            // Mouse outside gives the unselected image; inside, the image matches the hovered
            // half.
            ConfigBtn.Image = !moveIn ? _noSelect : left ? _selectLeft : _selectRight;
            ConfigBtn.Invalidate();
        }
    }
}
