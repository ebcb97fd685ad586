/*
 * Queries backed-up invoices of one type by status, number and issue date across the year
 * databases. The grid columns come from the type's business object. Types are loaded into the
 * combo box from the current login whenever it drops down and again on each query click. A click
 * resolves an FpBusinessBase for the type, rebuilds the columns from its view config, and then
 * runs the search as QueryAction under QueryDataWithOpaqueLayer.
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
    /// 发票查询：本地备份的发票（按类型、状态、号码与开票日期）
    /// </summary>
    public class InvoiceQueryControl : BaseQueryExportControl
    {
        private DataGridView dataGridView;
        private ComboBox fplxCb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
        private ComboBox fpztCb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70, DisplayMember = "Name" };
        private TextBox fphmTb = new TextBox { Width = 90 };
        /// <summary>
        /// The date range defaults to the first of the current month through today.
        /// </summary>
        private DateTimePicker startDtp = QueryControlHelper.Date(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
        private DateTimePicker endDtp = QueryControlHelper.Date(DateTime.Now);

        public InvoiceQueryControl()
        {
            // Status values are passed to QueryV_Fpcx as text: "全部" carries "-1" and "作废" carries
            // the list "2,3,4".
            fpztCb.Items.AddRange(new object[] { new ComBoxMode("全部", "-1"), new ComBoxMode("正数", "0"), new ComBoxMode("负数", "1"), new ComBoxMode("作废", "2,3,4") });
            fpztCb.SelectedIndex = 0;
            fplxCb.DropDown += (s, e) => QueryControlHelper.LoadFplxs(fplxCb, StartFormPluginHost.GetSingleton().SkpLogin);
            dataGridView = QueryControlHelper.Layout(this, "发票", QueryBtn_Click, QueryControlHelper.Lab("发票类型"), fplxCb, QueryControlHelper.Lab("状态"), fpztCb,
                QueryControlHelper.Lab("发票号码"), fphmTb, QueryControlHelper.Lab("开票日期"), startDtp, QueryControlHelper.Lab("至"), endDtp);
        }

        private void QueryBtn_Click(object sender, EventArgs e)
        {
            var userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            // Types are reloaded before the selection is read; with nothing selected, the click
            // does nothing.
            QueryControlHelper.LoadFplxs(fplxCb, userLogin);
            if (fplxCb.SelectedItem == null) return;
            string fplxdm = (string)((ComBoxMode)fplxCb.SelectedItem).Value, fpzt = (string)((ComBoxMode)fpztCb.SelectedItem).Value, fphm = fphmTb.Text.Trim();
            // end covers the whole chosen day: picking the 15th gives the 15th at 23:59:59.
            DateTime start = startDtp.Value.Date, end = endDtp.Value.Date.AddDays(1).AddSeconds(-1);
            FpBusinessBase business = FpBusinessBase.GetFpBussiness(fplxdm);
            // A type without a business object is not queried, and the grid is left unchanged.
            if (business == null) return;
            GrideViewHelper.CreateColumn(dataGridView, business.GetFpViewConfig());
            QueryAction = () =>
            {
                var result = QueryControlHelper.QueryYears(userLogin, conStr => business.QueryV_Fpcx(start, end, fplxdm, fpzt, fphm, conStr)).ToList();
                InvokeHelper.InvokeAction(this, () => dataGridView.DataSource = result);
            };
            QueryDataWithOpaqueLayer(this);
        }
    }
}
