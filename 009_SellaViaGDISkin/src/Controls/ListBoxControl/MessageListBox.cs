using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.ListBoxControl
{
    public enum ParseMessageType
    {
        ReadText,
        UnReadText
    }

    /// <summary>
    /// 消息列表的一项
    /// </summary>
    public class ParseMessageEventArgs : EventArgs
    {
        public ParseMessageEventArgs(ParseMessageType messageType, string title, string body, object tag)
        {
            MessageType = messageType;
            Title = title;
            Body = body;
            Tag = tag;
        }

        public ParseMessageType MessageType { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }

        public object Tag { get; set; }
    }

    /// <summary>
    /// 消息列表：未读消息加粗并带圆点，已读消息常规显示
    /// </summary>
    public class MessageListBox : ResizableListBox
    {
        private const TextFormatFlags Flags = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;

        protected override int MeasureItem(Graphics g, int index, int width)
        {
            var item = Items[index] as ParseMessageEventArgs;
            string text = item == null ? Convert.ToString(Items[index]) : item.Body;
            var size = TextRenderer.MeasureText(g, text ?? "", Font, new Size(Math.Max(1, width - 30), 0), Flags);
            return Math.Min(size.Height, Font.Height * 3) + 16;
        }

        protected override void DrawItem(Graphics g, Rectangle bounds, int index, bool selected)
        {
            var item = Items[index] as ParseMessageEventArgs;
            string text = item == null ? Convert.ToString(Items[index]) : item.Body;
            bool unread = item != null && item.MessageType == ParseMessageType.UnReadText;
            if (selected)
            {
                using (var b = new SolidBrush(Color.FromArgb(230, 242, 255))) g.FillRectangle(b, bounds);
            }
            if (unread)
            {
                using (var b = new SolidBrush(Color.FromArgb(50, 156, 255))) g.FillEllipse(b, bounds.X + 8, bounds.Y + 8 + Font.Height / 2 - 3, 6, 6);
            }
            using (var font = new Font(Font, unread ? FontStyle.Bold : FontStyle.Regular))
            {
                TextRenderer.DrawText(g, text ?? "", font, new Rectangle(bounds.X + 22, bounds.Y + 8, bounds.Width - 30, bounds.Height - 14), unread ? ForeColor : Color.Gray, Flags);
            }
            g.DrawLine(Pens.Gainsboro, bounds.X + 8, bounds.Bottom - 1, bounds.Right - 8, bounds.Bottom - 1);
        }
    }
}
