/*
 * Lists buyers found in the invoice data, filtered by buyer name, and exports the shown list as
 * customer XML. A query click builds QueryAction and hands it to QueryDataWithOpaqueLayer. The
 * action collects rows through QueryControlHelper.QueryYears, keeps one row per buyer and sets the
 * grid's data source through InvokeHelper. Export reads the list back from the grid, so it has
 * nothing to write before a query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SellaVia.Cszs.Business.InvoiceManagement;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;

namespace SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl
{
    /// <summary>
    /// 客户信息：各年份数据库中开过票的购方，可导出开票软件的客户编码 xml
    /// </summary>
    public class CustomerQueryControl : BaseQueryExportControl
    {
        private DataGridView dataGridView;
        private TextBox ghdwmcTb = new TextBox { Width = 200 };

        public CustomerQueryControl()
        {
            Button exportXmlBtn = new Button { Text = "导出xml", Width = 80 };
            exportXmlBtn.Click += ExportXmlBtn_Click;
            dataGridView = QueryControlHelper.Layout(this, "客户信息", QueryBtn_Click, QueryControlHelper.Lab("购方名称"), ghdwmcTb, exportXmlBtn);
        }

        public void LoadData()
        {
            // Headers, property names and widths are matched by position in the pipe-separated
            // strings, so "购方名称" shows ghdwmc at 220 pixels.
            GrideViewHelper.CreateColumn(dataGridView, "购方名称|购方税号|地址电话|银行账号|最近开票时间", "ghdwmc|ghdwsbh|ghdwdzdh|ghdwyhzh|kprqsj", "220|160|220|220|140");
        }

        private void QueryBtn_Click(object sender, EventArgs e)
        {
            // The user and the trimmed name are read at click time and captured by the action.
            var userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            string ghdwmc = ghdwmcTb.Text.Trim();
            QueryAction = () =>
            {
                // The newest row of each buyer (by name and tax number) is kept.
                var result = QueryControlHelper.QueryYears(userLogin, conStr => FpBusinessBase.QueryJckhxx(ghdwmc, conStr))
                    .OrderByDescending(p => p.kprqsj).GroupBy(p => p.ghdwmc + "|" + p.ghdwsbh).Select(p => p.First()).ToList();
                InvokeHelper.InvokeAction(this, () => dataGridView.DataSource = result);
            };
            QueryDataWithOpaqueLayer(this);
        }

        private void ExportXmlBtn_Click(object sender, EventArgs e)
        {
            // This is null before any query, or whenever the data source is not a List<T_Jckhxx>,
            // and export then does nothing.
            var list = dataGridView.DataSource as List<T_Jckhxx>;
            if (list == null) return;
            using (SaveFileDialog sfd = new SaveFileDialog { DefaultExt = "xml", Filter = "xml文件|*.xml", FileName = dataGridView.Text, Title = "请您选择导出文件保存路径" })
            {
                if (sfd.ShowDialog() != DialogResult.OK) return;
                // The file is written in GB2312.
                File.WriteAllText(sfd.FileName, FpBusinessBase.ExportJckhxxXml(list), Encoding.GetEncoding("GB2312"));
                NotifacionHelper.SellaViaMessageBox(this, "导出成功 " + sfd.FileName);
            }
        }
    }
}
