/*
 * A query page for invoices stored in the local SQLite file. It lists them in a grid that can be
 * exported to Excel. Choosing an invoice type swaps in the matching FpBusinessBase subclass and
 * rebuilds the grid columns from that subclass's view config. The query button reads all filters
 * into locals and sets QueryAction. The base control's QueryDataWithOpaqueLayer then runs that
 * action, and the result list is marshalled back to the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.Mode;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement
{
    /// <summary>
    /// 发票查询（税控盘上的发票）
    /// </summary>
    public class InvoiceQueryControl : BaseQueryExportControl
    {
        /// <summary>
        /// Replaced in LoadData whenever the type selection changes; it is null while no type or an
        /// unknown code is selected.
        /// </summary>
        private FpBusinessBase _invoiceQuearyBussiness;
        private ComboBox InvoiceTypeComb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        private ComboBox fpztComb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
        private ComboBox QdbzComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        private DateTimePicker startDateTime = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 100 };
        private DateTimePicker endDateTime = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 100 };
        private TextBox fpdmTb = new TextBox { Width = 100 };
        private TextBox fphmTb = new TextBox { Width = 80 };
        private Button queryBtn = new Button { Text = "查询", AutoSize = true };
        private Button exportBtn = new Button { Text = "导出excel", AutoSize = true };
        private DataGridView dataGridView = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true };
        private Panel ContentPanle = new Panel { Dock = DockStyle.Fill };

        public InvoiceQueryControl()
        {
            this.Dock = DockStyle.Fill;
            FlowLayoutPanel toolPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60, WrapContents = true };
            foreach (Control c in new Control[] { new Label { Text = "发票种类", AutoSize = true }, InvoiceTypeComb, new Label { Text = "发票状态", AutoSize = true }, fpztComb,
                new Label { Text = "清单", AutoSize = true }, QdbzComboBox, new Label { Text = "发票代码", AutoSize = true }, fpdmTb, new Label { Text = "发票号码", AutoSize = true }, fphmTb,
                new Label { Text = "开票日期", AutoSize = true }, startDateTime, new Label { Text = "至", AutoSize = true }, endDateTime, queryBtn, exportBtn })
            {
                toolPanel.Controls.Add(c);
            }
            ContentPanle.Controls.Add(dataGridView);
            this.Controls.Add(ContentPanle);
            this.Controls.Add(toolPanel);
            InitializeData(dataGridView, ContentPanle, exportBtn);

            InvoiceTypeComb.DisplayMember = fpztComb.DisplayMember = QdbzComboBox.DisplayMember = "Name";
            InvoiceTypeComb.ValueMember = fpztComb.ValueMember = QdbzComboBox.ValueMember = "Value";
            InvoiceTypeComb.DataSource = FpKjConst.QueryFplxdms;
            // The voided choice sends the value "2,3,4" as a single string, so QueryV_Fpcx
            // receives the whole list in the fpzt parameter.
            fpztComb.DataSource = new List<ComBoxMode> { new ComBoxMode("全部", "-1"), new ComBoxMode("正数发票", "0"), new ComBoxMode("负数发票", "1"), new ComBoxMode("作废发票", "2,3,4") };
            QdbzComboBox.DataSource = Qdbz.GeqdbzTypes();
            DateTime now = DateTime.Now;
            // The default range runs from the first day of the current month to today.
            startDateTime.Value = new DateTime(now.Year, now.Month, 1);
            endDateTime.Value = now.Date;
            // The handler is attached after DataSource is set, and LoadData is then called once by
            // hand so the first type's columns exist.
            InvoiceTypeComb.SelectedIndexChanged += (s, e) => LoadData();
            queryBtn.Click += queryBtn_Click;
            LoadData();
        }

        public void LoadData()
        {
            ComBoxMode cbm = InvoiceTypeComb.SelectedItem as ComBoxMode;
            // Maps the selected type code to its business object through GetFpBussiness.
            _invoiceQuearyBussiness = cbm == null ? null : FpBusinessBase.GetFpBussiness(cbm.Value.ToString());
            if (_invoiceQuearyBussiness == null) return;
            dataGridView.DataSource = null;
            // The data source is cleared before the columns are rebuilt, so rows of the old type
            // are not shown under the new type's columns.
            GrideViewHelper.CreateColumn(dataGridView, _invoiceQuearyBussiness.GetFpViewConfig());
        }

        private void queryBtn_Click(object sender, EventArgs e)
        {
            string error = DateTimeCheckHelper.CheckStartEndTime(startDateTime.Value, endDateTime.Value);
            // The same toast path also covers a missing business object; in that case error is
            // empty.
            if (!string.IsNullOrEmpty(error) || _invoiceQuearyBussiness == null)
            {
                Control toastOwner = this;
                NotifacionHelper.ShowCszsToast(ref toastOwner, error ?? "", Color.Red);
                return;
            }
            string name = ComBoxHelper.GetSelectComBoxMode(InvoiceTypeComb).Name;
            ExportSheetName = name + "_发票查询";
            dataGridView.Text = name + "_发票查询" + startDateTime.Value.ToString("yyyy-MM-dd") + "至" + endDateTime.Value.ToString("yyyy-MM-dd");
            DateTime startTime = startDateTime.Value.Date;
            // Extends the end day to 23:59:59 so invoices issued at any time on that day fall
            // inside the range.
            DateTime endTime = endDateTime.Value.Date.AddDays(1).AddSeconds(-1);
            string fplxdm = InvoiceTypeComb.SelectedValue.ToString();
            string fpzt = fpztComb.SelectedValue.ToString();
            string qdbz = QdbzComboBox.SelectedValue.ToString();
            string fpdm = fpdmTb.Text.Trim();
            string fphm = fphmTb.Text.Trim();
            // The filters and the business object are copied into locals so the query action does
            // not read controls or fields that may change while it runs.
            FpBusinessBase bll = _invoiceQuearyBussiness;
            QueryAction = () =>
            {
                // The query results are copied into a List before binding, so the grid gets a
                // concrete list.
                List<IVBaseVFp> list = new List<IVBaseVFp>(bll.QueryV_Fpcx(startTime, endTime, fplxdm, fpzt, fphm, SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath), qdbz, fpdm));
                InvokeHelper.InvokeAction(this, () => dataGridView.DataSource = list);
            };
            // QueryAction must be set before this call, because this call runs it.
            QueryDataWithOpaqueLayer(this);
        }
    }
}
