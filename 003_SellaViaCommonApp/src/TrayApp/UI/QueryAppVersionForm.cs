/*
 * Read-only grid of installed app versions: name, version, publish time and publish notes. The
 * first constructor takes CurrentAllRunVersion from a SystemLoadVersionWarper and delegates to the
 * second, which binds the given list directly.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.GDISkin.Forms.GdiForm;

namespace SellaVia.CommonApp.TrayApp.UI
{
    /// <summary>
    /// 关于：已安装应用的版本
    /// </summary>
    public class QueryAppVersionForm : BaseForm
    {
        public QueryAppVersionForm(SystemLoadVersionWarper systemLoadVersion)
            : this(systemLoadVersion.CurrentAllRunVersion)
        {
        }

        public QueryAppVersionForm(List<PublishFileVs> versions)
        {
            Text = "关于" + UpdateParamConfig.SystemNameChs;
            ClientSize = new Size(640, 300);
            leftToolPanle.Controls.Add(new Label { Text = Text, ForeColor = Color.White, AutoSize = true, Location = new Point(12, 14), Font = new Font("微软雅黑", 11F) });
            var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, BackgroundColor = Color.White };
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "SoftName", HeaderText = "应用", Width = 150 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "AppVesion", HeaderText = "版本", Width = 90 });
            // PublishTime is a DateTime shown with the grid's default formatting, not the fixed
            // yyyy-MM-dd HH:mm text used in CheckVersionForm.
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "PublishTime", HeaderText = "发布时间", Width = 130 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "PublishDes", HeaderText = "发布说明", Width = 260 });
            // The list itself is bound, not a copy; a List<T> raises no change notifications, so
            // items added later do not appear in the grid.
            grid.DataSource = versions;
            PuginPanle.Controls.Add(grid);
            SetLocationCenter();
        }
    }
}
