/*
 * Builds the shared layout of a query page and runs a query across the logged-in user's yearly
 * databases. Layout places the grid in a fill panel and the filter controls in a top flow strip,
 * followed by the query and export buttons. It then hands the grid, panel and export button to the
 * page's InitializeData, and the caller supplies the query click handler. QueryYears visits the
 * years in the order GetYearDb returns them and collects rows from each year's SQLite file that
 * exists, passing that file's connection string to the caller's query delegate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SellaVia.Common.Util.Mode;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;

namespace SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl
{
    /// <summary>
    /// 查询页的公共布局（条件栏 + 表格 + 查询/导出按钮）与按年份数据库查询
    /// </summary>
    internal static class QueryControlHelper
    {
        /// <summary>
        /// Returns the grid so the caller's query handler can fill it; the export button gets no
        /// handler here and is passed on through InitializeData.
        /// </summary>
        public static DataGridView Layout(BaseQueryExportControl ctl, string exportSheetName, EventHandler queryClick, params Control[] filters)
        {
            // The grid is read-only, has no new-row line and selects whole rows; its Text also
            // carries the sheet name.
            var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, BackgroundColor = Color.White, Text = exportSheetName,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            var content = new Panel { Dock = DockStyle.Fill };
            content.Controls.Add(grid);
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40, AutoSize = true, Padding = new Padding(5, 8, 5, 0), BackColor = Color.White };
            var queryBtn = new Button { Text = "查询" };
            var exportBtn = new Button { Text = "导出" };
            queryBtn.Click += queryClick;
            foreach (Control c in filters)
            {
                // Labels get a top margin of 6 instead of 2, so their text lines up with the
                // taller input controls beside them in the flow.
                c.Margin = new Padding(3, c is Label ? 6 : 2, 3, 0);
                top.Controls.Add(c);
            }
            top.Controls.Add(queryBtn);
            top.Controls.Add(exportBtn);
            // Content is added before top because WinForms docks from the highest collection index
            // down: top claims its strip first and the Fill panel takes what remains.
            ctl.Controls.Add(content);
            ctl.Controls.Add(top);
            ctl.Dock = DockStyle.Fill;
            // ExportSheetName is set before InitializeData runs.
            ctl.ExportSheetName = exportSheetName;
            ctl.InitializeData(grid, content, exportBtn);
            return grid;
        }

        public static Label Lab(string text)
        {
            return new Label { Text = text, AutoSize = true };
        }

        public static DateTimePicker Date(DateTime value)
        {
            return new DateTimePicker { Width = 110, Format = DateTimePickerFormat.Short, Value = value };
        }

        /// <summary>
        /// 当前用户的发票类型
        /// </summary>
        public static void LoadFplxs(ComboBox fplxCb, UserLoginMode userLogin)
        {
            // Returns at once if the box already has items, so repeated calls add no duplicates;
            // with no login, no registration info or an empty fplxdm, the box stays empty.
            if (fplxCb.Items.Count > 0 || userLogin == null || userLogin.RegSkpxx == null || string.IsNullOrEmpty(userLogin.RegSkpxx.fplxdm)) return;
            foreach (string fplxdm in userLogin.Fplxdms)
            {
                // Each item displays the short name from GetFplxmcJc and keeps the code itself as
                // its second value.
                fplxCb.Items.Add(new ComBoxMode(Fplxdm.GetFplxmcJc(fplxdm), fplxdm));
            }
            fplxCb.DisplayMember = "Name";
            // Selects the first type only when at least one was added.
            if (fplxCb.Items.Count > 0) fplxCb.SelectedIndex = 0;
        }

        /// <summary>
        /// 依次查询当前用户各年份的数据库（没有数据目录的用户或文件不存在的年份跳过）
        /// </summary>
        public static List<T> QueryYears<T>(UserLoginMode userLogin, Func<string, IEnumerable<T>> query)
        {
            var result = new List<T>();
            // Never returns null: with no login or no personal directory, the result is an empty
            // list.
            if (userLogin == null || !Directory.Exists(userLogin.GetPersionDir())) return result;
            foreach (int year in userLogin.GetYearDb())
            {
                string dbFile = UserLoginBusiness.GetSqliteFilePath(year, userLogin.GetPersionDir(), userLogin.Skpbh);
                // Years with no file are skipped, so if the years are 2022 and 2023 and only the
                // 2023 file exists, query runs once.
                if (File.Exists(dbFile))
                {
                    result.AddRange(query(UserLoginBusiness.GetSqliteConnectStr(dbFile)));
                }
            }
            return result;
        }
    }
}
