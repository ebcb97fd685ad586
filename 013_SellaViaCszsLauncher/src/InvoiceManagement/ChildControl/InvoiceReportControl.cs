/*
 * Totals the amounts and tax of backed-up invoices of one type over a date range, with one column
 * per tax rate. The columns are fixed when the control is built. A query gathers invoices from the
 * year databases through InoviceReportBusiness.QueryFp and turns them into report rows with
 * GetInvoceReport.
 */
using System;
using System.Windows.Forms;
using SellaVia.Common.Util.Mode;
using SellaVia.Cszs.Business.InvoiceManagement;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement;

namespace SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl
{
    /// <summary>
    /// 发票汇总表：按类型与开票日期统计本地备份发票的金额与税额
    /// </summary>
    public class InvoiceReportControl : BaseQueryExportControl
    {
        private DataGridView dataGridView;
        private ComboBox fplxCb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
        private DateTimePicker startDtp = QueryControlHelper.Date(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
        private DateTimePicker endDtp = QueryControlHelper.Date(DateTime.Now);

        public InvoiceReportControl()
        {
            fplxCb.DropDown += (s, e) => QueryControlHelper.LoadFplxs(fplxCb, StartFormPluginHost.GetSingleton().SkpLogin);
            dataGridView = QueryControlHelper.Layout(this, "发票汇总表", QueryBtn_Click, QueryControlHelper.Lab("发票类型"), fplxCb,
                QueryControlHelper.Lab("开票日期"), startDtp, QueryControlHelper.Lab("至"), endDtp);
            // Headers, row properties and widths align by position, so "17%" shows Percentage17 at
            // 90 pixels.
            GrideViewHelper.CreateColumn(dataGridView, "项目|合计|17%|13%|11%|6%|4%|其他", "ProjectName|Total|Percentage17|Percentage13|Percentage11|Percentage6|Percentage4|PercentageOther", "140|100|90|90|90|90|90|90");
        }

        private void QueryBtn_Click(object sender, EventArgs e)
        {
            var userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            // The types are reloaded before the selection is read; with nothing selected, no
            // report is made.
            QueryControlHelper.LoadFplxs(fplxCb, userLogin);
            if (fplxCb.SelectedItem == null) return;
            string fplxdm = (string)((ComBoxMode)fplxCb.SelectedItem).Value;
            // end is set to 23:59:59 of the chosen day so that the whole day is included.
            DateTime start = startDtp.Value.Date, end = endDtp.Value.Date.AddDays(1).AddSeconds(-1);
            QueryAction = () =>
            {
                // Invoices from all year databases are passed to GetInvoceReport together, so one
                // report covers the whole range.
                var report = InoviceReportBusiness.GetInvoceReport(QueryControlHelper.QueryYears(userLogin, conStr => InoviceReportBusiness.QueryFp(start, end, fplxdm, conStr)));
                InvokeHelper.InvokeAction(this, () => dataGridView.DataSource = report);
            };
            QueryDataWithOpaqueLayer(this);
        }
    }
}
