/*
 * Queries the goods lines of backed-up invoices of one type by invoice number and issue date
 * across the year databases, with voided invoices included on request. The flow matches the
 * invoice query: reload the types, resolve FpBusinessBase, rebuild the columns from its detail
 * view config, then run QueryV_Fpmx as QueryAction under QueryDataWithOpaqueLayer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SellaVia.Common.Util.Mode;
using SellaVia.Cszs.Business.InvoiceManagement;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement;

namespace SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl
{
    /// <summary>
    /// 发票商品：本地备份发票的商品明细（按类型、号码与开票日期，可含作废票）
    /// </summary>
    public class InvoiceQueryDetailsControl : BaseQueryExportControl
    {
        private DataGridView dataGridView;
        private ComboBox fplxCb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
        private CheckBox fpCk = new CheckBox { Text = "含作废票", AutoSize = true };
        private TextBox fphmTb = new TextBox { Width = 90 };
        private DateTimePicker startDtp = QueryControlHelper.Date(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
        private DateTimePicker endDtp = QueryControlHelper.Date(DateTime.Now);

        public InvoiceQueryDetailsControl()
        {
            fplxCb.DropDown += (s, e) => QueryControlHelper.LoadFplxs(fplxCb, StartFormPluginHost.GetSingleton().SkpLogin);
            dataGridView = QueryControlHelper.Layout(this, "发票商品", QueryBtn_Click, QueryControlHelper.Lab("发票类型"), fplxCb, fpCk,
                QueryControlHelper.Lab("发票号码"), fphmTb, QueryControlHelper.Lab("开票日期"), startDtp, QueryControlHelper.Lab("至"), endDtp);
        }

        private void QueryBtn_Click(object sender, EventArgs e)
        {
            var userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            // The types are reloaded from the current login before the selection is read; with
            // nothing selected, the click does nothing.
            QueryControlHelper.LoadFplxs(fplxCb, userLogin);
            if (fplxCb.SelectedItem == null) return;
            string fplxdm = (string)((ComBoxMode)fplxCb.SelectedItem).Value, fphm = fphmTb.Text.Trim();
            // The checkbox state is captured at click time, like the other filters.
            bool isSelectFeiPiao = fpCk.Checked;
            // end is the last second of the chosen day, for example the 15th at 23:59:59.
            DateTime start = startDtp.Value.Date, end = endDtp.Value.Date.AddDays(1).AddSeconds(-1);
            FpBusinessBase business = FpBusinessBase.GetFpBussiness(fplxdm);
            // A type without a business object means no query is run.
            if (business == null) return;
            GrideViewHelper.CreateColumn(dataGridView, business.GetFpMxViewConfig());
            QueryAction = () =>
            {
                var result = QueryControlHelper.QueryYears(userLogin, conStr => business.QueryV_Fpmx(start, end, fplxdm, fphm, isSelectFeiPiao, conStr)).ToList();
                InvokeHelper.InvokeAction(this, () => dataGridView.DataSource = result);
            };
            QueryDataWithOpaqueLayer(this);
        }
    }
}
