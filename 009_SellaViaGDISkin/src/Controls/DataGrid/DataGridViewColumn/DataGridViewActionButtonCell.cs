using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Resource;

namespace SellaVia.GDISkin.Controls.DataGrid.DataGridViewColumn
{
    /// <summary>
    /// 一个单元格内左右两个图片按钮（修改/删除），大小取自列的 ButtonWide（两按钮总宽）与 ButtonHeight
    /// </summary>
    public class DataGridViewActionButtonCell : DataGridViewButtonCell
    {
        public Image ImageModify { get; set; }

        public Image ImageModify2 { get; set; }

        public Image ImageDelete { get; set; }

        public Image ImageDelete2 { get; set; }

        private int _hoverPart;

        public DataGridViewActionButtonCell()
        {
            ImageModify = AssemblyHelper.GetGrideViewBtnImage("modify");
            ImageModify2 = AssemblyHelper.GetGrideViewBtnImage("modify1");
            ImageDelete = AssemblyHelper.GetGrideViewBtnImage("delete");
            ImageDelete2 = AssemblyHelper.GetGrideViewBtnImage("delete1");
        }

        public override object Clone()
        {
            // base.Clone does not copy these properties. Rows are created by cloning the template
            // cell, so without this new rows would lose any images replaced after construction.
            var cell = (DataGridViewActionButtonCell)base.Clone();
            cell.ImageModify = ImageModify;
            cell.ImageModify2 = ImageModify2;
            cell.ImageDelete = ImageDelete;
            cell.ImageDelete2 = ImageDelete2;
            return cell;
        }

        private static Rectangle[] GetButtonRects(System.Windows.Forms.DataGridViewColumn column, Size cellSize)
        {
            // These values are used when the cell sits in a column other than
            // DataGridViewActionButtonColumn.
            int wide = 90, height = 20;
            var actionColumn = column as DataGridViewActionButtonColumn;
            if (actionColumn != null)
            {
                wide = actionColumn.ButtonWide;
                height = actionColumn.ButtonHeight;
            }
            // Both buttons are centred together in the cell. For a 120x30 cell with wide 90 and
            // height 20, half is 45, giving (15,5,45,20) and (60,5,45,20). With an odd wide, the
            // last pixel is dropped.
            int half = wide / 2;
            int x = (cellSize.Width - wide) / 2;
            int y = (cellSize.Height - height) / 2;
            return new[] { new Rectangle(x, y, half, height), new Rectangle(x + half, y, half, height) };
        }

        /// <summary>
        /// 0 无，1 修改按钮，2 删除按钮（坐标相对单元格）
        /// </summary>
        private static int HitPart(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dgv = sender as DataGridView;
            // Header clicks have negative indices, and only the left mouse button counts as a
            // press.
            if (dgv == null || e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left) return 0;
            if (!(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewActionButtonCell)) return 0;
            // e.Location is relative to the cell, so the rectangles are built from the cell's size
            // alone. Passing false gives the full cell, not just its visible part.
            var rects = GetButtonRects(dgv.Columns[e.ColumnIndex], dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Size);
            if (rects[0].Contains(e.Location)) return 1;
            if (rects[1].Contains(e.Location)) return 2;
            return 0;
        }

        public static bool IsModifyButtonClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            return HitPart(sender, e) == 1;
        }

        public static bool IsDeleteButtonClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            return HitPart(sender, e) == 2;
        }

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseMove(e);
            var rects = GetButtonRects(OwningColumn, Size);
            int part = rects[0].Contains(e.Location) ? 1 : rects[1].Contains(e.Location) ? 2 : 0;
            // The cell is repainted only when the hovered button changes, not on every move.
            if (part != _hoverPart)
            {
                _hoverPart = part;
                if (DataGridView != null) DataGridView.InvalidateCell(this);
            }
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            base.OnMouseLeave(rowIndex);
            if (_hoverPart != 0)
            {
                _hoverPart = 0;
                if (DataGridView != null) DataGridView.InvalidateCell(this);
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            bool selected = (elementState & DataGridViewElementStates.Selected) != 0;
            // Only the background and border are drawn, not the base button chrome. The two images
            // take its place.
            using (var b = new SolidBrush(selected ? cellStyle.SelectionBackColor : cellStyle.BackColor)) graphics.FillRectangle(b, cellBounds);
            if ((paintParts & DataGridViewPaintParts.Border) != 0) PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            var rects = GetButtonRects(OwningColumn, cellBounds.Size);
            // The hover image falls back to the normal one when it is null.
            Image modify = _hoverPart == 1 && ImageModify2 != null ? ImageModify2 : ImageModify;
            Image delete = _hoverPart == 2 && ImageDelete2 != null ? ImageDelete2 : ImageDelete;
            // The rectangles are relative to the cell, so they are shifted by cellBounds to get
            // grid coordinates.
            if (modify != null) graphics.DrawImage(modify, new Rectangle(cellBounds.X + rects[0].X, cellBounds.Y + rects[0].Y, rects[0].Width, rects[0].Height));
            if (delete != null) graphics.DrawImage(delete, new Rectangle(cellBounds.X + rects[1].X, cellBounds.Y + rects[1].Y, rects[1].Width, rects[1].Height));
        }
    }
}
