/*
 * Lets the user filter invoice issuing results by invoice type, result, request date range, order
 * number, list flag, invoice code and number, and shows them in a checkable grid with totals
 * underneath. The constructor fills the combo boxes and calls LoadBusssiness, which picks the
 * business object for the selected type, rebuilds the grid columns and binds the shared
 * bindingList. QueryData runs that business object's query inside DoActionWithOpaqueLayer, then
 * hands the results back through InvokeHelper to fill the totals and the list. Each row's download
 * state is set from whether its PDF files exist under DzfpDir. For type "026" the print, view,
 * download and push actions are shown, and downloading raises DownCreateDzfpFpEvent for whoever
 * subscribes. userLogin is assigned in QueryData and read by the download and push handlers.
 */
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.Mode;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.GDISkin.Controls.DataGrid;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement;
using SellaVia.ImportInvoiceLauncher.Properties;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm.Invoice
{
    public partial class FpkjQueryControl : BaseQueryExportControl, IPluginTable, SellaVia.Iskp.SdkCore.PubSubEventEx.IPublisherDownCreateDzfp
    {
        /// <summary>
        /// 当前登录信息
        /// </summary>
        private UserLoginMode userLogin;

        /// <summary>
        /// 发票操作业务
        /// </summary>
        private FpBusinessBase _invoiceQuearyBussiness = null;

        /// <summary>
        /// 绑定查询到的发票列表
        /// </summary>
        BindingList<V_FpkpTs026> bindingList = new BindingList<V_FpkpTs026>();

        public FpkjQueryControl()
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;

            // Hands the grid, the content panel and the export button to the base class setup
            // before any columns or data are bound.
            InitializeData(dataGridView, ContentPanle, this.exportBtn);

            List<ComBoxMode> comModes =null;

            comModes = FpKjConst.QueryFplxdms;
            this.InvoiceTypeComb.DataSource = comModes;
            this.InvoiceTypeComb.DisplayMember = "Name";
            this.InvoiceTypeComb.ValueMember = "Value";
            this.InvoiceTypeComb.SelectedIndex = 0;


            if(comModes.Count > 0)
            {
                // Picks a business object for the first listed type. LoadBusssiness below replaces
                // it from whatever item the combo box has selected.
                _invoiceQuearyBussiness = FpBusinessBase.GetFpBussiness(comModes[0].Value.ToString());
            }

            comModes = FpBusinessBase.GetKpResultTypes();
            this.kpjglxCmb.DataSource = comModes;
            this.kpjglxCmb.DisplayMember = "Name";
            this.kpjglxCmb.ValueMember = "Value";
            this.kpjglxCmb.SelectedIndex = 0;

         

            //清单标志
            comModes = Qdbz.GeqdbzTypes();
            this.QdbzComboBox.DataSource = comModes;
            this.QdbzComboBox.DisplayMember = "Name";
            this.QdbzComboBox.ValueMember = "Value";
            this.QdbzComboBox.SelectedIndex = 0;

            // Must come after the invoice type combo box has its DataSource and selection, because
            // LoadBusssiness casts SelectedItem to ComBoxMode.
            LoadBusssiness();


            //初始化查询日期
            var today = DateTime.Now;
            // Default range is the first of the month to today at midnight, e.g. on 15 March it is
            // 1 March 00:00 to 15 March 00:00. QueryData widens the end to the last second of that
            // day.
            this.startDateTime.Value = new DateTime(today.Year, today.Month, 1);
            this.endDateTime.Value = new DateTime(today.Year, today.Month, today.Day);

            this.dataGridView.KeyDown += dataGridView_KeyDown;
        }


        /// <summary>
        /// 选中对应的发票类型
        /// </summary>
        /// <param name="fplxdm"></param>
        public void SelectFplxdm(string fplxdm)
        {
            // Selects the combo box item whose value matches fplxdm.
            ComBoxHelper.SetComboxIndex(this.InvoiceTypeComb, fplxdm);

            //如果是电子发票，则显示电子发票操作按钮
            if (fplxdm == "026")
            {
                this.dzfpActionPanle.Visible = true;
                // Column 7 shows the download percentage; -1 switches the percentage display off.
                this.dataGridView.PrecentColumnIndex = 7; //下载的时候显示百分比
            }
            else
            {
                this.dataGridView.PrecentColumnIndex = -1; //下载的时候不显示百分比
                this.dzfpActionPanle.Visible = false;
            }

        }

        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks Ctrl+C as handled so the grid does not run its own copy for that key.
            if (e.Control && e.KeyCode == Keys.C)
                e.Handled = true;
        }

        /// <summary>
        /// 加载发票查询业务逻辑
        /// </summary>
        public void LoadBusssiness()
        {
            ComBoxMode currentNotify = (ComBoxMode)InvoiceTypeComb.SelectedItem;
            // The business object depends on the selected type code; with no match the method
            // returns early and the grid keeps its current columns and source.
            _invoiceQuearyBussiness = FpBusinessBase.GetFpBussiness(currentNotify.Value.ToString());
            if (_invoiceQuearyBussiness == null) return;

            SelectFplxdm(currentNotify.Value.ToString());

            // Columns are rebuilt from the business object's view config on every call, and
            // QueryData calls this before each query.
            GrideViewHelper.CreateColumn(this.dataGridView, _invoiceQuearyBussiness.GetFpKjViewConfig());

            if (currentNotify.Value.ToString() == "026")
            {
                //如果是电子发票，则显示打印按钮
                this.printBtn.Visible = true;
            }
            else
            {
                this.printBtn.Visible = false;
            }


            // GetSelectFps reads the check state from cell 0 of each row, so it depends on this
            // check column sitting first.
            dataGridView.AddCheckFieldOrSetProcessField(true, "IsCheck");

            // The same bindingList instance is bound every time; QueryData refills it in place
            // instead of replacing it.
            dataGridView.DataSource = bindingList;


        }


        #region 事件处理
        //返回首页
        private void ReturnHomePageBtn_Click(object sender, EventArgs e)
        {
            //表明回到首页
            AbstractPluginHost.PluginHost.NavigationToModule("首页", null);
        }
        //批量打印
        private void printBtn_Click(object sender, EventArgs e)
        {
            // Only checked rows that have an invoice code are printed; with none checked, nothing
            // happens.
            List<IVBaseVFp> selectFiles = GetSelectFps();
            if (selectFiles.Count == 0) return;

            ComBoxMode currentNotify = (ComBoxMode)InvoiceTypeComb.SelectedItem;
            if (currentNotify.Value.ToString() == "026")
            {

                var baseDir = ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpDir;
                bool isSuccess = false;
                foreach (var item in selectFiles)
                {
                    isSuccess = false;//先默认不能打印
                    // PDFs are looked up by name as fpdm_fphm.pdf for the invoice copy and
                    // fpdm_fphm_Items.pdf for the list. A qdbz of "0" needs only the first; any
                    // other value needs both.
                    var single = baseDir + "\\" + item.fpdm + "_" + item.fphm + ".pdf";
                    var multi = baseDir + "\\" + item.fpdm + "_" + item.fphm + "_Items.pdf";
                    if (item.qdbz == "0")
                    {
                        //必须存在发票联
                        if (File.Exists(single))
                        {
                            isSuccess = true;
                        }
                    }
                    else
                    {
                        //发票联和清单都存在
                        if (File.Exists(single) && File.Exists(multi))
                        {
                            isSuccess = true;
                        }
                    }

                    // The first invoice with missing files ends the loop. The user may start a
                    // download of every selected invoice, but the method returns either way and
                    // prints nothing this time.
                    if (isSuccess == false)
                    {
                        if (NotifacionHelper.SellaViaMessageBox(this, item.fpdm + "_" + item.fphm + "暂不能进行打印，pdf发票未完成下载，是否现在进行下载选中的发票？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            //提示现在去下载
                            DownSelectFile(selectFiles);
                        }

                        return;
                    }

                }

          

                // The form gets the whole selection and the base folder; the using block disposes
                // it once the dialog closes.
                using (PrintPdfForm printPdfForm = new PrintPdfForm(selectFiles,baseDir))
                {
                    printPdfForm.ShowDialog();
                }
            }

        }



        //查看发票
        private void viewBtn_Click(object sender, EventArgs e)
        {
            if (this.dataGridView.Rows.Count == 0) return;
            var baseDir = ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpDir;
            DataGridViewSelectedRowCollection rows = this.dataGridView.SelectedRows;
            // With exactly one selected row the file is highlighted in its folder, falling back to
            // the partial download file when the finished PDF is absent. Any other selection count
            // opens the base folder itself.
            if (rows.Count == 1)
            {
                V_FpkpTs026 fpkp026 = (V_FpkpTs026)rows[0].DataBoundItem;
                string filePath = baseDir + "\\" +  fpkp026.fpdm + "_" + fpkp026.fphm + ".pdf";
                string downtempfilePath = filePath + UpdateParamConfig.DownTempExtesion;
                if(File.Exists(filePath))
                {
                    ProcessHelper.OpenFolderAndSelectFile(filePath, false);
                }
                else
                {
                    ProcessHelper.OpenFolderAndSelectFile(downtempfilePath, false);
                }
            }
            else
            {
                ProcessHelper.OpenFolderAndSelectFile(baseDir, true);
            }


        }

        /// <summary>
        /// Walks every grid row and keeps those whose check cell converts to true and whose invoice
        /// code is non-empty. Rows without a code, such as failed issues, are skipped even when
        /// checked.
        /// </summary>
        public List<IVBaseVFp> GetSelectFps()
        {
            List<IVBaseVFp> selectFiles = new List<IVBaseVFp>();
            for (int i = 0; i < this.dataGridView.Rows.Count; i++)
            {
                var ischeck = Convert.ToBoolean(this.dataGridView.Rows[i].Cells[0].Value);
                if (ischeck == false) continue;

                var item = (V_FpkpTs026)this.dataGridView.Rows[i].DataBoundItem;

                if (string.IsNullOrEmpty(item.fpdm)) continue;

                selectFiles.Add(item);
            }

            return selectFiles;
        }
        //批量下载
        private void downBtn_Click(object sender, EventArgs e)
        {
            List<IVBaseVFp> selectFiles = GetSelectFps();
            if (selectFiles.Count == 0) return;

            DownSelectFile(selectFiles);
        }

        /// <summary>
        /// 下载发票
        /// </summary>
        /// <param name="selectFpkpPlugin026s"></param>
        public void DownSelectFile(List<IVBaseVFp> selectFpkpPlugin026s)
        {

            // The action builds the download request from the chosen invoices and the login's
            // registration info, then raises DownCreateDzfpFpEvent. With no subscriber it does
            // nothing.
            var action = new Action(() => {
                DownCreateDzfpMode downCreateDzfpMode = new SkpSdkApi.DzfpPush.DownCreateDzfpMode(selectFpkpPlugin026s, userLogin.RegSkpxx);


                if(DownCreateDzfpFpEvent != null)
                {
                    DownCreateDzfpFpEvent(this, new EventBrokerArgs<DownCreateDzfpMode>(new MessageData<DownCreateDzfpMode>(downCreateDzfpMode)));
                }

            });

            // Runs the action under the base class's opaque layer with a waiting message.
            DoActionWithOpaqueLayer(this, action, "正在处理,请耐心等待......", true, new List<Control>(), true);


        }


        //推送发票
        private void pushBtn_Click(object sender, EventArgs e)
        {

            // The fields stay empty unless exactly one row is selected, in which case the delivery
            // form opens blank, just as with a new push.
            string fpdm = "";
            string fphm = "";
            string tel = "";
            string email = "";
            string pdf_key = "";


            if (dataGridView.SelectedRows.Count == 1)
            {

                V_FpkpTs026 items = (V_FpkpTs026)this.dataGridView.SelectedRows[0].DataBoundItem;


                // An empty invoice code means the row was never issued, so pushing is refused with
                // a message.
                if (string.IsNullOrEmpty(items.fpdm))
                {
                    NotifacionHelper.SellaViaMessageBox(this, "未开票成功,不能推送");
                    return;
                }

                fpdm = items.fpdm;
                fphm = items.fphm;

                tel = items.tel;
                email = items.email;
                pdf_key = items.pdfKey;

            }

            Fp026DeliveryInfoForm fm = new Fp026DeliveryInfoForm(userLogin, fpdm, fphm, tel, email, pdf_key);
            // A successful push runs the query again so the grid shows the updated rows; the form
            // is disposed by hand afterwards.
            if(fm.ShowDialog() == DialogResult.OK)
            {
                QueryData();
            }

            fm.Dispose();
            

        }


        //新建推送
        private void newPushBtn_Click(object sender, EventArgs e)
        {
            string fpdm = "";
            string fphm = "";
            string tel = "";
            string email = "";
            string pdf_key = "";
            // Always opens the delivery form with every invoice and contact field empty.
            Fp026DeliveryInfoForm fm = new Fp026DeliveryInfoForm(userLogin, fpdm, fphm, tel, email, pdf_key);
            if (fm.ShowDialog() == DialogResult.OK)
            {
                QueryData();
            }
            fm.Dispose();
        }
        //查询
        private void queryBtn_Click(object sender, EventArgs e)
        {
            // Runs before QueryData on the current grid.
            GrideViewHelper.GetLens(this.dataGridView);
            QueryData();
        }
        #endregion


        public virtual void QueryData()
        {

            // The login is read again on every query, so later download and push actions use the
            // latest one.
            userLogin = ImportInvoicePluginHost.GetSingleton().SkpLogin;

            LoadBusssiness();

            // The export sheet name and the grid text both carry the selected type name; the grid
            // text also carries the date range.
            this.ExportSheetName = ComBoxHelper.GetSelectComBoxMode(InvoiceTypeComb).Name + "_开票结果";//设置excel导出的表名

            this.dataGridView.Text = ComBoxHelper.GetSelectComBoxMode(InvoiceTypeComb).Name + "_开票结果" +  startDateTime.Value.ToString("yyyy-MM-dd") + "至" + endDateTime.Value.ToString("yyyy-MM-dd");

            var startTime = startDateTime.Value.Date;
            // Widens the end to the last second of its day: an end of 15 March gives 15 March
            // 23:59:59, while the start stays at midnight.
            var endTime = endDateTime.Value.Date.AddDays(1).AddSeconds(-1);//当日查询起止时间

            string mesage = "";
            // The message is always empty at this point, so CheckStartEndTime always runs on the
            // raw picker values.
            if (string.IsNullOrEmpty(mesage))
                mesage = DateTimeCheckHelper.CheckStartEndTime(startDateTime.Value, endDateTime.Value);

            if (string.IsNullOrEmpty(mesage) == false)
            {
                Control helperControl = (Control)this;
                // A non-empty message is shown as a warning toast for 2000 ms and no query runs.
                NotifacionHelper.ShowCszsToast(ref helperControl, mesage, SystemTipMsg.WarColor, GDISkin.Enum.DirectionEnum.B2M, 2000);
            }
            else
            {
                // Filter values are read into locals here, before the action is built, so the
                // action only uses these copies and the captured start and end times.
                var kpjglx = kpjglxCmb.SelectedValue.ToString();
                var orderNumber = orderNumberTb.Text.Trim();
               

                var qdbz = QdbzComboBox.SelectedValue.ToString();
                var fpdm = FpdmTb.Text.Trim();
                var fphm = FphmTb.Text.Trim();  

                //绑定发票列表
                var action = new Action(() => {
                    List<V_FpkpTs026> queryResult = _invoiceQuearyBussiness.QueryRequestKp(startTime, endTime, kpjglx, orderNumber, userLogin.RegSkpxx.skpbh, qdbz, fpdm, fphm);

                    var action2 = new Action(() =>
                    {
                        // Totals are summed over all returned rows, e.g. hjje 100 and 200 with
                        // hjse 13 and 26 give 300, 39 and 339.
                        fpsLb.Text = "发票数：" + queryResult.Count;
                        hjjeLb.Text = "合计金额：" + queryResult.Sum(p => Convert.ToDecimal(p.hjje));
                        hjseLb.Text = "合计税额：" + queryResult.Sum(p => Convert.ToDecimal(p.hjse));
                        jshjLb.Text = "价税合计：" + queryResult.Sum(p => Convert.ToDecimal(p.hjje) + Convert.ToDecimal(p.hjse));

                        //绑定结果
                        if (queryResult != null)
                        {


                           
                            string dzfpdir = ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpDir;
                            // The old rows are cleared first, so the grid shows only this query's
                            // results.
                            bindingList.Clear();
                            foreach(var item in queryResult)
                            {
                                // A null pdf_item_key is taken as a failed issue: the row is added
                                // at 0 percent with no file check.
                                if(item.pdf_item_key == null)
                                {
                                    //此时表示开票失败
                                    item.DownPrecent = 0;
                                    bindingList.Add(item);
                                    continue;
                                }
                                var singlefile = dzfpdir + "\\" + item.fpdm + "_" + item.fphm + ".pdf";
                                var multifile = dzfpdir + "\\" + item.fpdm + "_" + item.fphm + "_Items.pdf";

                                // Same file rule as printing: complete at 100 percent only when
                                // every needed PDF exists, otherwise 0.
                                if(item.qdbz == "0")
                                {
                                    //只需要存在单发票联
                                    if(File.Exists(singlefile))
                                    {
                                        item.DownPrecent = 100;
                                    }
                                    else
                                    {
                                        item.DownPrecent = 0;
                                    }
                                }
                                else
                                {
                                    //需要存在，单发票联和清单 都需要存在
                                    if (File.Exists(singlefile) && File.Exists(multifile))
                                    {
                                        item.DownPrecent = 100;
                                    }
                                    else
                                    {
                                        item.DownPrecent = 0;
                                    }
                                }


                                bindingList.Add(item);

                            }

                        }
                    }
                    );

                    // The totals and list are updated through InvokeHelper on this control rather
                    // than directly inside the background action.
                    InvokeHelper.InvokeAction(this, action2);


                });

                DoActionWithOpaqueLayer(this, action, "正在查询,请等待......", true, new List<Control>(), true);

            }

        }

        #region IPluginTable 成员


        /// <summary>
        /// Nothing is done when leaving the tab.
        /// </summary>
        public void LeaveTabNavigation()
        {

        }

        public void EnterTabNavigation(object obj)
        {
            // The grid is unbound first, then the type passed by the navigation is selected and
            // LoadBusssiness rebinds bindingList, which still holds the rows of the last query.
            dataGridView.DataSource = null;
            ComBoxHelper.SetComboxIndex(this.InvoiceTypeComb, obj.ToString());
            _invoiceQuearyBussiness = FpBusinessBase.GetFpBussiness(obj.ToString());
            LoadBusssiness();

        }

        /// <summary>
        /// Raised by DownSelectFile with the download request wrapped in a MessageData.
        /// </summary>
        public event EventHandler<EventBrokerArgs<DownCreateDzfpMode>> DownCreateDzfpFpEvent;
        #endregion

    }
}
