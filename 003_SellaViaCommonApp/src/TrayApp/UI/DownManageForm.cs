/*
 * Shows download progress in a read-only grid whose fixed columns are bound to PublishFileVs
 * property names. A WinForms timer calls RefreshList every second on the UI thread and is disposed
 * with the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SellaVia.GDISkin.Forms.GdiForm;

namespace SellaVia.CommonApp.TrayApp.UI
{
    /// <summary>
    /// 下载列表：每秒按 DownPublishFiles 刷新（每次下载会换一个新列表）
    /// </summary>
    public class DownManageForm : BaseForm
    {
        private readonly DownloaderStateContext _stateContext;
        private readonly DataGridView _grid;
        private object _boundList;

        public DownManageForm(DownloaderStateContext stateContext)
        {
            _stateContext = stateContext;
            Text = "下载列表";
            ClientSize = new Size(760, 300);
            leftToolPanle.Controls.Add(new Label { Text = Text, ForeColor = Color.White, AutoSize = true, Location = new Point(12, 14), Font = new Font("微软雅黑", 11F) });
            _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, BackgroundColor = Color.White };
            AddColumn("SoftName", "应用", 120);
            AddColumn("AppVesion", "版本", 80);
            AddColumn("NeedDownFileCount", "文件数", 60);
            AddColumn("CurrentFinishDownFileCount", "已完成", 60);
            AddColumn("CurrentDownFileName", "当前文件", 150);
            AddColumn("CurrentDownPrecent", "当前进度%", 70);
            AddColumn("TotalPrecent", "总进度%", 70);
            AddColumn("TipMsg", "状态", 140);
            PuginPanle.Controls.Add(_grid);
            var timer = new Timer { Interval = 1000, Enabled = true };
            timer.Tick += (s, e) => RefreshList();
            FormClosed += (s, e) => timer.Dispose();
            RefreshList();
            SetLocationCenter();
        }

        private void AddColumn(string property, string header, int width)
        {
            _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, Width = width });
        }

        private void RefreshList()
        {
            var list = _stateContext.DownPublishFiles;
            // Rebinds when the context holds a different list instance or the row count differs;
            // otherwise it only repaints, so rows show the current values of the same
            // PublishFileVs objects. Example: a new download swaps in a new list, the reference
            // check fails, and the grid rebinds.
            if (!ReferenceEquals(list, _boundList) || _grid.RowCount != list.Count)
            {
                _boundList = list;
                // ToList binds a copy, so later changes to the context's list reach the grid only
                // through the checks above.
                _grid.DataSource = list.ToList();
            }
            else
            {
                _grid.Invalidate();
            }
        }
    }
}
