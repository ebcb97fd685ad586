using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.TabPageControl
{
    /// <summary>
    /// 自绘选项卡：选中、悬停、普通三种底色，标签文字横排
    /// </summary>
    public class TabControlEx : TabControl
    {
        private int _hoverIndex = -1;

        public Font TabFont { get; set; } = new Font("宋体", 10F);

        public Color FontColor { get; set; } = Color.FromArgb(66, 66, 81);

        public Color SelectFontColor { get; set; } = Color.White;

        public Color SelectColor { get; set; } = Color.FromArgb(50, 156, 255);

        public Color HoverColor { get; set; } = Color.FromArgb(221, 221, 221);

        public Color StaticColor { get; set; } = Color.FromArgb(241, 241, 241);

        /// <summary>
        /// 选项卡标签区的背景图
        /// </summary>
        public Image tabBackground { get; set; }

        public TabControlEx()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
            SizeMode = TabSizeMode.Fixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= TabPages.Count) return;
            var rect = GetTabRect(e.Index);
            bool selected = e.Index == SelectedIndex;
            if (tabBackground != null && !selected && e.Index != _hoverIndex)
            {
                e.Graphics.DrawImage(tabBackground, rect);
            }
            else
            {
                using (var b = new SolidBrush(selected ? SelectColor : e.Index == _hoverIndex ? HoverColor : StaticColor)) e.Graphics.FillRectangle(b, rect);
            }
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, TabFont ?? Font, rect, selected ? SelectFontColor : FontColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnDrawItem(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = -1;
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(e.Location)) index = i;
            }
            if (index != _hoverIndex)
            {
                _hoverIndex = index;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hoverIndex = -1;
            Invalidate();
        }
    }
}
