/*
 * Shows the logged-in taxpayer's payment records in a grid and hands PDF requests on to
 * subscribers of DowServicePayPdfEvent. EnterTabNavigation stores the login in skpLogin. The query
 * button and the row buttons both read it, so the tab must be entered before either is used. A
 * query flattens the returned pages, keeps only records whose jfjg is "1" and binds them to the
 * grid. A click on a row's button raises the event with a PDF path, a flag and the voucher number.
 */
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.RushServerPay;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.RushServerPay;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.GDISkin.Controls;
using SellaVia.GDISkin.Helper;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.GDISkin.Controls.DataGrid.DataGridViewColumn;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.RushServerPay
{
    /// <summary>
    /// 查询催缴支付记录
    /// </summary>
    public partial class QueryRushServerPayControl : WaitingControl, IPluginTable, IPublisherDowServicePayPdf
    {
        /// <summary>
        /// 企业登陆信息
        /// </summary>
        private UserLoginMode skpLogin = null;

        public event EventHandler<EventBrokerArgs<DownServerPayPdf>> DowServicePayPdfEvent;

        public QueryRushServerPayControl()
        {
            // Headers, bound property names and widths are matched by position across the three
            // pipe-separated lists, 11 entries each. The action button column, headed "操作", is
            // added as well.
            InitializeComponent();
            GrideViewHelper.CreateWithEditFirstColumnEx(this.dataGridView, new DataGridViewActionButtonColumn(new DataGridViewDownButtonCell()), "支付凭证序号|纳税人识别号|税控盘号|支付类型|缴费结果信息|开票标志|开票凭证号码|开始时间|结束时间|缴费时间|设备编号", "pzxh|nsrsbh|skpbh|zflx_dis|jfjgx|kpbz_dis|kppzhm|kssj|jssjx|jfsj|sbbh", "208|100|93|85|100|78|100|89|80|77|100", "操作");
        }
      
        private void queryBtn_Click(object sender, EventArgs e)
        {  
            string lens =GrideViewHelper.GetLens(this.dataGridView);
            // The old rows are cleared before loading, so stale records are not shown while the
            // query runs.
            this.dataGridView.DataSource = null;
          
            T_RegSkpxx skpxx = skpLogin.RegSkpxx;
            string error="";
            DoActionWithOpaqueLayer(this, () =>
            {
                try
                {

                    T_Fwfcj fwfcj = RushServerPayBusiness.LoadWebSetingFwfcj(skpLogin, ref error);
                    // The result is read only through result, msg and data.list, and the second
                    // argument is always empty.
                    SelectPaymentWarper warper = RushServerPayBusiness.QueryPayResult(skpxx, "");
                    List<QueryPaymentReply> queryResult = new List<QueryPaymentReply>();
                    if (warper.result)
                    {
                        // data.list is a list of lists, so two loops flatten every page into one
                        // list.
                        foreach (List<QueryPaymentReply> list in warper.data.list)
                        {
                            foreach (QueryPaymentReply item in list)
				            {
                                // A record with a null jfjg throws here and is handled by the
                                // catch below.
                                if (item.jfjg.Equals("1"))
                                {
                                    queryResult.Add(item);
                                }
			                 
				            }
                        }
                        // The list is bound even when it is empty, which leaves the grid with no
                        // rows.
                        Action actionUI = () => { this.dataGridView.DataSource = queryResult; };
                        InvokeHelper.InvokeAction(this, actionUI);
                    }
                    else
                    {
                        NotifacionHelper.SellaViaMessageBox("查询失败：" + warper.msg);
                    }
                
                }
                catch (Exception ex)
                {
                    // The full exception goes to the log, and the user sees only the message.
                    StartFormPluginHost.GetSingleton().Logger.Warn("获取催缴支付数据异常：" + ex.ToString());
                    NotifacionHelper.SellaViaMessageBox("获取催缴支付数据异常：" + ex.Message);
                }
                
            }, "正在查询...");
        }

        /// <summary>
        /// 返回主页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReturnMainPageBtn_Click(object sender, EventArgs e)
        {
            // The grid is cleared through InvokeHelper before navigating to the "首页" module.
            Action action = () =>
            {
                this.dataGridView.DataSource = null;
            };
            InvokeHelper.InvokeAction(this, action);
            ((AbstractPluginHost)(StartFormPluginHost.GetSingleton())).NavigationToModule("首页", null);
        }
        #region IPlugin 成员

        public void LeaveTabNavigation()
        { }

        /// <summary>
        /// 插件界面对象
        /// </summary>
        /// <param name="obj"></param>
        public void EnterTabNavigation(object obj)
        {
            // skpLogin is refreshed on every tab entry and stays null until the first one.
            skpLogin = StartFormPluginHost.GetSingleton().SkpLogin;
        }

        #endregion

        private void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report an index of -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
           
            // The cast holds because DataSource is always a List<QueryPaymentReply> when rows
            // exist.
            QueryPaymentReply reply = (QueryPaymentReply)this.dataGridView.Rows[e.RowIndex].DataBoundItem;
            string pzxh = reply.pzxh;
            // With PersionFileDownPath "D:\Down" and pzxh "123", the path is
            // "D:\Down\ServicePayPdf\123.pdf".
            string path = skpLogin.UserSetMode.PersionFileDownPath + "\\ServicePayPdf" + "\\" + pzxh + ".pdf";
            if (DataGridViewActionButtonCell.IsModifyButtonClick(sender, e))
            {
                // With no subscriber, the click does nothing. Both button branches raise the same
                // event and differ only in the boolean flag.
                if (this.DowServicePayPdfEvent != null)
                {
                    this.DowServicePayPdfEvent(this, new EventBrokerArgs<DownServerPayPdf>(
                        new MessageData<DownServerPayPdf>(new DownServerPayPdf(path, true, pzxh))));
                }
            }
            else if (DataGridViewActionButtonCell.IsDeleteButtonClick(sender, e))
            {
                if (this.DowServicePayPdfEvent != null)
                {
                    this.DowServicePayPdfEvent(this, new EventBrokerArgs<DownServerPayPdf>(
                        new MessageData<DownServerPayPdf>(new DownServerPayPdf(path, false, pzxh))));
                }
            }
        }
    }
}
