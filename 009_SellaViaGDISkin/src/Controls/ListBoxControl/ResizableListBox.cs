using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.ListBoxControl
{
    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }

    /// <summary>
    /// 行高可变的自绘列表，子类重写 MeasureItem/DrawItem
    /// </summary>
    public class ResizableListBox : ScrollableControl
    {
        public delegate void SelectedIndexHandler(object sender, ItemEventArgs e);

        public event SelectedIndexHandler SelectedIndexChanged;

        private int _selectedIndex = -1;

        public List<object> Items { get; } = new List<object>();

        public ResizableListBox()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.White;
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                int v = value >= 0 && value < Items.Count ? value : -1;
                if (v == _selectedIndex) return;
                _selectedIndex = v;
                Invalidate();
                if (SelectedIndexChanged != null) SelectedIndexChanged(this, new ItemEventArgs(v));
            }
        }

        public object SelectedItem
        {
            get { return _selectedIndex >= 0 && _selectedIndex < Items.Count ? Items[_selectedIndex] : null; }
            set { SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
        }

        protected virtual int MeasureItem(Graphics g, int index, int width)
        {
            return Font.Height + 8;
        }

        protected virtual void DrawItem(Graphics g, Rectangle bounds, int index, bool selected)
        {
            if (selected) g.FillRectangle(SystemBrushes.Highlight, bounds);
            TextRenderer.DrawText(g, Convert.ToString(Items[index]), Font, bounds, selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = ClientSize.Width;
            int y = AutoScrollPosition.Y;
            int total = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                int h = MeasureItem(e.Graphics, i, width);
                var bounds = new Rectangle(AutoScrollPosition.X, y, width, h);
                if (bounds.IntersectsWith(e.ClipRectangle)) DrawItem(e.Graphics, bounds, i, i == _selectedIndex);
                y += h;
                total += h;
            }
            if (AutoScroll && AutoScrollMinSize.Height != total) AutoScrollMinSize = new Size(AutoScrollMinSize.Width, total);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            using (var g = CreateGraphics())
            {
                int y = AutoScrollPosition.Y;
                for (int i = 0; i < Items.Count; i++)
                {
                    int h = MeasureItem(g, i, ClientSize.Width);
                    if (e.Y >= y && e.Y < y + h)
                    {
                        SelectedIndex = i;
                        break;
                    }
                    y += h;
                }
            }
            base.OnMouseDown(e);
        }
    }
}
