using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Helper;

namespace SellaVia.GDISkin.Controls.DataGrid
{
    /// <summary>
    /// 带勾选列与下载进度显示的表格
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        private const string CheckColumnName = "_check";

        /// <summary>
        /// 显示百分比进度的列序号，-1 不显示
        /// </summary>
        public int PrecentColumnIndex { get; set; } = -1;

        public DataGridViewEx()
        {
            CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (CurrentCell is DataGridViewCheckBoxCell && IsCurrentCellDirty) CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
        }

        public void CreateColumn(string nameStr, string fiedStr, string lenStr)
        {
            GrideViewHelper.CreateColumn(this, nameStr, fiedStr, lenStr);
        }

        public void CreateWithEditColumn(string nameStr, string fiedStr, string lenStr)
        {
            GrideViewHelper.CreateWithEditColumn(this, nameStr, fiedStr, lenStr);
        }

        /// <summary>
        /// isCheck 为 true 时在第 0 列加入绑定到 checkField 的勾选列；为 false 时去掉勾选列
        /// </summary>
        public void AddCheckFieldOrSetProcessField(bool isCheck, string checkField)
        {
            if (Columns.Contains(CheckColumnName)) Columns.Remove(CheckColumnName);
            if (!isCheck) return;
            var column = new DataGridViewCheckBoxColumn
            {
                Name = CheckColumnName,
                DataPropertyName = checkField,
                HeaderText = "",
                Width = 30,
                ReadOnly = false
            };
            Columns.Insert(0, column);
        }

        /// <summary>
        /// 勾选行的绑定对象
        /// </summary>
        public List<object> GetSelectDataBoundItems()
        {
            var list = new List<object>();
            if (!Columns.Contains(CheckColumnName)) return list;
            foreach (DataGridViewRow row in Rows)
            {
                if (row.IsNewRow) continue;
                if (Convert.ToBoolean(row.Cells[CheckColumnName].Value) && row.DataBoundItem != null) list.Add(row.DataBoundItem);
            }
            return list;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || PrecentColumnIndex < 0 || e.ColumnIndex != PrecentColumnIndex || e.RowIndex < 0) return;
            int precent;
            if (e.Value == null || !int.TryParse(e.Value.ToString(), out precent)) return;
            precent = Math.Max(0, Math.Min(100, precent));
            e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
            var r = new Rectangle(e.CellBounds.X + 4, e.CellBounds.Y + 4, e.CellBounds.Width - 9, e.CellBounds.Height - 9);
            using (var b = new SolidBrush(Color.FromArgb(50, 156, 255))) e.Graphics.FillRectangle(b, r.X, r.Y, r.Width * precent / 100, r.Height);
            e.Graphics.DrawRectangle(Pens.Silver, r);
            TextRenderer.DrawText(e.Graphics, precent + "%", e.CellStyle.Font, r, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            e.Handled = true;
        }
    }
}
