using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.NavigationControl
{
    /// <summary>
    /// 工具箱分组标题
    /// </summary>
    public class ToolboxGroup : Control
    {
        public ToolboxGroup(string showtext)
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Showtext = showtext;
            Size = new Size(160, 34);
            BackColor = Color.FromArgb(241, 241, 241);
            ForeColor = Color.FromArgb(66, 66, 81);
            Font = new Font("宋体", 10.5F, FontStyle.Bold);
            Cursor = Cursors.Hand;
        }

        public string Showtext { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Showtext, Font, new Rectangle(12, 0, Width - 12, Height), ForeColor, TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>
    /// 工具箱子项；IsSelect 为 true 时高亮，并取消同一容器内其他子项的选中
    /// </summary>
    public class ToolboxItem : Control
    {
        private bool _isSelect;

        public ToolboxItem(string showtext)
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Showtext = showtext;
            Size = new Size(160, 30);
            BackColor = Color.White;
            ForeColor = Color.FromArgb(102, 102, 102);
            Font = new Font("宋体", 10F);
            Cursor = Cursors.Hand;
        }

        public string Showtext { get; private set; }

        public bool IsSelect
        {
            get { return _isSelect; }
            set
            {
                _isSelect = value;
                if (value && Parent != null)
                {
                    foreach (Control c in Parent.Controls)
                    {
                        var item = c as ToolboxItem;
                        if (item != null && item != this && item._isSelect)
                        {
                            item._isSelect = false;
                            item.Invalidate();
                        }
                    }
                }
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_isSelect)
            {
                using (var b = new SolidBrush(Color.FromArgb(230, 242, 255))) e.Graphics.FillRectangle(b, ClientRectangle);
                using (var b = new SolidBrush(Color.FromArgb(50, 156, 255))) e.Graphics.FillRectangle(b, 0, 0, 3, Height);
            }
            TextRenderer.DrawText(e.Graphics, Showtext, Font, new Rectangle(24, 0, Width - 24, Height), _isSelect ? Color.FromArgb(50, 156, 255) : ForeColor, TextFormatFlags.VerticalCenter);
        }
    }
}
