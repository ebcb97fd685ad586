/*
 * Builds read-only text columns for a DataGridView from three '|'-separated strings: header texts,
 * field identifiers and widths. Several variants first call that builder, then add one extra
 * column named "_edit" at the end or at the start. When row headers are visible, a paint handler
 * writes the row numbers into them. GetLens reads current widths back in the same '|' format, so
 * the result can be passed as the width string on a later call.
 */
using SellaVia.GDISkin.Controls.DataGrid.DataGridViewColumn;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Helper
{
   public class GrideViewHelper
    {

        /// <summary>
        /// viewConfig must hold at least three entries in the order header names, field
        /// identifiers, widths; a shorter list throws ArgumentOutOfRangeException.
        /// </summary>
        public static void CreateColumn(DataGridView dataGridView,List<string> viewConfig)
        {
            CreateColumn(dataGridView ,viewConfig[0],viewConfig[1],viewConfig[2]);
        }

        /// <summary>
        /// 自动创建表结构
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="nameStr">列头名称集</param>
        /// <param name="fiedStr">列标识符集</param>
        /// <param name="lenStr">列宽集</param>
        public static void CreateColumn(DataGridView dataGridView
            , string nameStr
            , string fiedStr, string lenStr
            )
        {
            //清空并释放占用的控件内存
            dataGridView.DataSource = null;
            // Data source, rows and columns are cleared first, so each call rebuilds the grid from
            // scratch.
            dataGridView.Rows.Clear();
            dataGridView.Columns.Clear();

            // With automatic generation off, a later DataSource binding fills only these columns,
            // matched by DataPropertyName.
            dataGridView.AutoGenerateColumns = false;
            //名称集数组
            string[] names = nameStr.Split('|');
            //标识符数组
            string[] flds = fiedStr.Split('|');
            //列宽数组
            string[] lens = lenStr.Split('|');

            // The header names drive the loop, so fiedStr needs at least as many entries; for
            // example "Name|Qty" with "name|qty" gives two columns, while a single field would
            // throw IndexOutOfRangeException.
            for (int i = 0; i < names.Length; i++)
            {
                DataGridViewTextBoxColumn dataGridViewTextBox2Column = new DataGridViewTextBoxColumn();

                dataGridViewTextBox2Column.Name = flds[i];
                dataGridViewTextBox2Column.DataPropertyName = flds[i];
                dataGridViewTextBox2Column.HeaderText = names[i];
                dataGridViewTextBox2Column.ReadOnly = true;
                //如果列宽集合存在，则加载指定列宽
                if (lens.Length == names.Length && !string.IsNullOrEmpty(lenStr))
                {
                    // Widths apply only when their count matches the names and lenStr is not
                    // empty; "80|120" for two columns sets 80 and 120, but "80" for two columns
                    // leaves every width at its default; a non-numeric entry throws
                    // FormatException.
                    dataGridViewTextBox2Column.Width = Convert.ToInt32(lens[i]);
                }
                dataGridView.Columns.Add(dataGridViewTextBox2Column);
            }
            if (dataGridView.RowHeadersVisible)
            {
                // Removing before adding keeps exactly one handler attached, so rebuilding the
                // grid repeatedly does not draw each row number several times.
                dataGridView.RowPostPaint -= DataGridView_RowPostPaint;
                dataGridView.RowPostPaint += DataGridView_RowPostPaint;
            }
        }


        /// <summary>
        /// 表头创建带编辑列
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="nameStr"></param>
        /// <param name="fiedStr"></param>
        public static void CreateWithEditColumn(DataGridView dataGridView
            , string nameStr
            , string fiedStr, string len
            )
        {
            CreateColumn(dataGridView, nameStr, fiedStr, len);

            // The button column is added after the text columns, so it is always the last one.
            DataGridViewActionButtonColumn dataGridViewColumn_Edit = new DataGridViewActionButtonColumn(new DataGridViewActionButtonCell());
            dataGridViewColumn_Edit.Name = "_edit";
            dataGridViewColumn_Edit.DataPropertyName = "_edit";
            dataGridViewColumn_Edit.HeaderText = "编辑";
            dataGridViewColumn_Edit.ReadOnly = true;
            dataGridView.Columns.Add(dataGridViewColumn_Edit);
        }

        /// <summary>
        /// 表头创建带编辑列
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="nameStr"></param>
        /// <param name="fiedStr"></param>
        /// <param name="acCode">有按钮事件的列</param>
        public static void CreateWithEditEndColumnEx(DataGridView dataGridView
            , DataGridViewColumn acCode
            , string nameStr
            , string fiedStr
            , string len
            , string fieldName = "操作")
        {
            CreateColumn(dataGridView, nameStr, fiedStr, len);

            // The caller supplies the column; it is renamed "_edit" and appended as the last
            // column, with fieldName as its header.
            acCode.Name = "_edit";
            acCode.DataPropertyName = "_edit";
            acCode.HeaderText = fieldName;
            acCode.ReadOnly = true;
          
            dataGridView.Columns.Add(acCode);
        }

        /// <summary>
        /// 表头创建带编辑列
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="nameStr"></param>
        /// <param name="fiedStr"></param>
        /// <param name="acCode">有按钮事件的列</param>
        public static void CreateWithEditFirstColumnEx(DataGridView dataGridView
            , DataGridViewColumn acCode
            , string nameStr
            , string fiedStr
            , string len
            , string fieldName = "操作")
        {
            CreateColumn(dataGridView, nameStr, fiedStr, len);

            acCode.Name = "_edit";
            acCode.DataPropertyName = "_edit";
            acCode.HeaderText = fieldName;
            acCode.Width = 112;
            acCode.ReadOnly = true;

            // Inserting at index 0 shifts all text columns one place right, and the width is fixed
            // at 112 regardless of lenStr.
            dataGridView.Columns.Insert(0, acCode);
        }

        /// <summary>
        /// Draws the 1-based row number, so row index 0 shows "1", right-aligned and vertically
        /// centred in the row header; subtracting 4 from the header width keeps the text off the
        /// right edge.
        /// </summary>
        private static void DataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

            var gridView = (DataGridView)sender;
            var rectangle = new Rectangle(e.RowBounds.Location.X,
                                e.RowBounds.Location.Y,
                                gridView.RowHeadersWidth - 4, e.RowBounds.Height
                                );

            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                gridView.RowHeadersDefaultCellStyle.Font,
                    rectangle,
                    gridView.RowHeadersDefaultCellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }


        /// <summary>
        /// 获取以|分隔符链接的列宽集
        /// 支持给定控件设置好列宽后获取列宽信息
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <returns></returns>
        public static string GetLens(DataGridView dataGridView)
        {
            string lensStr = "";
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                int colWidth = dataGridView.Columns[i].Width;
                // Widths are joined by a separator, so two columns of 80 and 120 give
                // "80|120"; split back, this yields one entry per column.
                lensStr = lensStr + (i > 0 ? "|" : "") + colWidth;
            }
            // A grid with no columns gives an empty string.
            return lensStr;

        }
    }
}
