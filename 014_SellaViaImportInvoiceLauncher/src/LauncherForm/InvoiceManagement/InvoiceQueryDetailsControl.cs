/*
 * Lets the user filter invoice detail records by invoice type, issue date range, invoice number
 * and, for most types, whether to include voided invoices, then shows the results in the grid and
 * can write them to a text file. The combo box selection decides which FpBusinessBase subclass is
 * held in _invoiceQuearyBussiness, and LoadData rebuilds the grid columns and resets the filters
 * from that object. The query button validates the dates, captures the filter values in a closure
 * stored in QueryAction, and hands it to QueryDataWithOpaqueLayer from the base class. The text
 * export reads back whatever DataTable the last query bound to the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SellaVia.Common.Util;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.Mode;
using SellaVia.CommonPluginCore.Core;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.ImportInvoiceLauncher.Properties;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement
{
    public partial class InvoiceQueryDetailsControl : BaseQueryExportControl
    {
        /// <summary>
        /// Business object for the selected invoice type. It stays null when the type list is
        /// empty, and LoadData then does nothing.
        /// </summary>
        FpBusinessBase _invoiceQuearyBussiness;
        #region 私有方法
        public InvoiceQueryDetailsControl()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            InitializeData(dataGridView, ContentPanle, exportBtn);
            var dataSource = FpKjConst.QueryFplxdms;
            InvoiceTypeComb.DataSource = dataSource;
            InvoiceTypeComb.DisplayMember = "Name";
            InvoiceTypeComb.ValueMember = "Value";
            // Setting the data source and index can raise SelectedIndexChanged, whose handler may
            // replace the business object and call LoadData.
            InvoiceTypeComb.SelectedIndex = 0;
            // Guards dataSource[0] so an empty type list leaves the business object null.
            if (dataSource.Count > 0)
            {
                _invoiceQuearyBussiness = FpBusinessBase.GetFpBussiness(dataSource[0].Value.ToString());
            }
            LoadData();
               
        }
        #endregion
        #region 接口
        public void LoadData()
        {

            if (_invoiceQuearyBussiness == null) return;
            // Type "026" has no void-invoice option, so the checkbox is hidden for it and shown
            // for every other type.
            if ("026" != _invoiceQuearyBussiness.fplxdm)
            {
                bhfpCk.Visible = true;
            }
            else
            {
                bhfpCk.Visible = false;

            }
            invoiceNum.Text = "";
            // Columns come from the current business object, so they are rebuilt every time the
            // invoice type changes.
            GrideViewHelper.CreateColumn(dataGridView, _invoiceQuearyBussiness.GetFpMxViewConfig());

            var currentTime = DateTime.Now;
            // Default range runs from the first day of the current month to today, at midnight.
            startDateTime.Value = new DateTime(currentTime.Year, currentTime.Month, 1);
            endDateTime.Value = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day);
            ExportSheetName = ComBoxHelper.GetSelectComBoxMode(InvoiceTypeComb).Name + "_销项发票";
            dataGridView.Text = ComBoxHelper.GetSelectComBoxMode(InvoiceTypeComb).Name + "_销项发票开票明细" + startDateTime.Value.ToString("yyyy-MM-dd") + "至" + endDateTime.Value.ToString("yyyy-MM-dd");

        }
        #endregion

        #region 事件
        private void queryBtn_Click(object sender, EventArgs e)
        {
            var error = "";
            // error starts empty, so the date check always runs.
            if (string.IsNullOrEmpty(error))
            {
                error = DateTimeCheckHelper.CheckStartEndTime(startDateTime.Value, endDateTime.Value);
            }
            if (!string.IsNullOrEmpty(error))
            {
                Control toastOwner = this;
                NotifacionHelper.ShowCszsToast(ref toastOwner, error, Color.Red);
                return;
            }

            // Recomputed because the type or dates may have changed since LoadData set these
            // names.
            ExportSheetName = ComBoxHelper.GetSelectComBoxMode(InvoiceTypeComb).Name + "_销项发票";
            dataGridView.Text = ComBoxHelper.GetSelectComBoxMode(InvoiceTypeComb).Name + "_销项发票开票明细" + startDateTime.Value.ToString("yyyy-MM-dd") + "至" + endDateTime.Value.ToString("yyyy-MM-dd");
            var startTime = startDateTime.Value.Date;
            // Makes the end inclusive. The chosen day at 00:00, plus one day, minus one second,
            // gives 23:59:59 of that day.
            var endTime = endDateTime.Value.Date.AddDays(1).AddSeconds(-1);
            // Filter values are read here and captured by the closure, so the action never reads
            // the controls itself. It reaches the grid only through InvokeHelper.
            string fplxdm = InvoiceTypeComb.SelectedValue.ToString();
            string fphm = invoiceNum.Text;
            bool isSelectFeiPiao = bhfpCk.Checked;
            QueryAction = new Action(() =>
            {
                var dataSources = new List<IBaseVFpMx>();
                var dataList = _invoiceQuearyBussiness.QueryV_Fpmx(startTime, endTime, fplxdm, fphm, isSelectFeiPiao, SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath));
                dataSources.AddRange(dataList);
                var table = ListHelper.ToDataTable(dataSources);
                Action showAction = () =>
                {
                    dataGridView.DataSource = table;
                };
                // Binding is marshalled back onto this control's thread.
                InvokeHelper.InvokeAction(this, showAction);

            });
            // The opaque layer is shown over the ancestor four levels up. This needs the control
            // to be nested at least that deep.
            QueryDataWithOpaqueLayer(Parent.Parent.Parent.Parent);
        }

        private void InvoiceTypeComb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxMode cbm = (ComBoxMode)InvoiceTypeComb.SelectedItem;
            // Only these three codes switch the business object. Any other value keeps the
            // previous one, but LoadData still runs.
            if (cbm.Value.ToString() == "004")
            {
                _invoiceQuearyBussiness = new Fp004Business();
            }
            else if (cbm.Value.ToString() == "007")
            {
                _invoiceQuearyBussiness = new Fp007Business();
            }
            else if (cbm.Value.ToString() == "026")
            {
                _invoiceQuearyBussiness = new Fp026Business();
            }
            LoadData();
        }
        #endregion
        public void ClearLoadData()
        {
            dataGridView.DataSource = null;
        }
        /// <summary>
        /// Writes each row using fixed column indices, so it depends on the column order that
        /// ListHelper.ToDataTable produces from IBaseVFpMx. Each record gives one line of six
        /// "~~"-joined fields ending with column 20, then "24~~29", then columns 30 to 33 on
        /// separate lines, a blank line and a separator.
        /// </summary>
        private void FileWriter(StreamWriter sw)
        {
            var datatable = dataGridView.DataSource as DataTable;
            foreach (DataRow row in datatable.Rows)
            {
                sw.Write(row[19].ToString().Trim() + "~~");
                sw.Write(row[22].ToString().Trim() + "~~");
                sw.Write(row[21].ToString().Trim() + "~~");
                sw.Write(row[23].ToString().Trim() + "~~");
                sw.Write(row[25].ToString().Trim() + "~~");
                sw.Write(row[27].ToString().Trim() + "~~");
                sw.WriteLine(row[20].ToString().Trim());
                sw.Write(row[24].ToString().Trim() + "~~");
                sw.WriteLine(row[29].ToString().Trim());
                sw.WriteLine(row[30].ToString().Trim());
                sw.WriteLine(row[31].ToString().Trim());
                sw.WriteLine(row[32].ToString().Trim());
                sw.WriteLine(row[33].ToString().Trim());
                sw.WriteLine("");
                sw.WriteLine("==========================");
            }
            // Closing the writer ends the file. Callers must not write to it afterwards.
            sw.Close();
        }
        /// <summary>
        /// 返回首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReturnHomePageBtn_Click(object sender, EventArgs e)
        {
            AbstractPluginHost.PluginHost.NavigationToModule("首页", null);
        }

        /// <summary>
        /// Any exception from the export, including I/O errors, is shown as a message instead of
        /// propagating.
        /// </summary>
        private void txtbtn_Click_1(object sender, EventArgs e)
        {
            try
            {
                ExportTxt();
            }
            catch (Exception cb)
            {
                NotifacionHelper.SellaViaMessageBox(this, "导出失败:" + cb.Message);
            }
        }
        /// <summary>
        /// 导出TXT
        /// </summary>
        public void ExportTxt()
        {
            var dt = dataGridView.DataSource as DataTable;
            // Nothing is exported before a query has bound a DataTable.
            if (dt == null) return;
            var path = "";
            System.Windows.Forms.SaveFileDialog sfd = new SaveFileDialog();//实例化一个SaveFileDialog对象
            sfd.Filter = "txt文件(*.txt)|*.txt";//设置文本文件类型
            sfd.FileName = System.DateTime.Now.ToString("yyyyMMddHHmmss");//设置默认文件名，默认为当前系统时间
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)//假如保存按鈕被按下
            {
                path = sfd.FileName;
            }
            else
            {
                return;
            }
            // An existing path is refused even if the user already confirmed the overwrite in the
            // dialog.
            if (!File.Exists(path))
            {
                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);//创建写入文件 
                StreamWriter sw = new StreamWriter(fs);
                FileWriter(sw); fs.Close();
                NotifacionHelper.SellaViaMessageBox(this, "导出成功");
            }
            else
            {
                NotifacionHelper.SellaViaMessageBox(this, "保存的文件已经存在,请重命名后再试！");
            }

        }

    }
}
