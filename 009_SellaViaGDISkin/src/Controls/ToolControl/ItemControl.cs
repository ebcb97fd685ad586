/*
 * Builds a titled list group: a 30-pixel header with an icon and a bold title, above a borderless
 * two-column details list that fills the rest.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.ToolControl
{
    /// <summary>
    /// 带图标标题的列表项分组（标题 + ListView）
    /// </summary>
    public class ItemControl : UserControl
    {
        public ListView listView;

        public ItemControl(string title, Image icon)
        {
            var head = new Panel { Dock = DockStyle.Top, Height = 30, BackColor = Color.FromArgb(242, 249, 238) };
            head.Controls.Add(new PictureBox { Image = icon, Location = new Point(8, 5), Size = new Size(20, 20), SizeMode = PictureBoxSizeMode.Zoom });
            head.Controls.Add(new Label { Text = title, AutoSize = true, Location = new Point(34, 8), ForeColor = Color.FromArgb(102, 102, 102), Font = new Font("宋体", 10F, FontStyle.Bold) });
            // With the header style set to None, the empty column names never show.
            listView = new ListView { Dock = DockStyle.Fill, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, BorderStyle = BorderStyle.None, FullRowSelect = true };
            listView.Columns.Add("", 200);
            listView.Columns.Add("", 280);
            Controls.Add(listView);
            // The header is added last, so it is docked first at the top and the Fill list takes
            // only the space below it.
            Controls.Add(head);
            Size = new Size(500, 120);
        }
    }
}
