/*
 * Lets the user pick an Excel workbook for batch invoicing of the invoice type code given to the
 * constructor, then checks it and hands back its table. Browsing loads the file inside
 * DoActionWithOpaqueLayer, runs ExcleKpCheckBussiness.CheckExcel, and, if that passes, offers the
 * table to any RequestCheckExcleExEvent subscriber for a further check. The result is shown
 * through InvokeHelper.InvokeAction. Confirm returns OK only when a path is displayed, and the
 * caller then reads InpurtDateTable and SelectedIndex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SellaVia.GDISkin;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.GDISkin.Controls;
using SellaVia.ImportInvoiceLauncher.Properties;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.Util.Mode;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.Common.Util;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx;
using SellaVia.CommonPluginCore.Event;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.Check;
using SellaVia.Common.ExtendUtil;
using System.Data;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm.Invoice
{
    public partial class ImportExcleDiagleForm : UserLoginCloseForm,IPublisherCheckExcleEx
    {
        /// <summary>
        /// Assigned after every load that does not throw, whatever the check outcome, so only a
        /// non-empty txtName marks a table that passed every check.
        /// </summary>
        public DataTable InpurtDateTable;
        private string _fplxdm;
        /// <summary>
        /// Holds the combo's index, not its bound Value, and is copied on every Confirm click.
        /// </summary>
        public int SelectedIndex = 0;
        public ImportExcleDiagleForm(string fplxdm)
        {
            InitializeComponent();
            this.SetLocationCenter();
            _fplxdm = fplxdm;
            titleLab.Text = "请导入【 " + SellaVia.SkpSdkApi.SkpApi.BaseMode.Fplxdm.GetFplxmcJc(_fplxdm) + "】Excel进行批量开票";
            List<ComBoxMode> tspzs = SellaVia.SkpSdkApi.SkpApi.BaseMode.Fplxdm.GetKpTspzInvoiceTypes(fplxdm);
            this.tspzComb.DataSource = tspzs;
            this.tspzComb.DisplayMember = "Name";
            this.tspzComb.ValueMember = "Value";
            this.tspzComb.SelectedIndex = 0;
        }

        private void colButCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void colButBrowse_Click(object sender, EventArgs e)
        {
            string path = FolderHelper.OpenExcle2003Or2007FileDiagle();
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            else
            {
                // Cleared first so that a failed browse leaves nothing displayed and Confirm
                // cannot return OK.
                txtName.Text = "";
                Action showGifAction = () =>
                {
                    DataTable dt = null;
                    try {
                        dt = SellaVia.Common.Util.Helpers.ExcleHelper.ImportExcle(path, 1);
                    }
                    catch (Exception ex)
                    {
                        // Returning here skips the display step and the table assignment, so
                        // InpurtDateTable keeps whatever an earlier browse stored.
                        NotifacionHelper.SellaViaMessageBox("EXCEL文件已经被打开，请先关闭excel文件！"+ex.Message);
                        return;
                    }
                    // An empty message means the sheet passed; the subscriber check runs only in
                    // that case.
                    string checkErrorMsg = ExcleKpCheckBussiness.CheckExcel(dt);
                    if (string.IsNullOrEmpty(checkErrorMsg))
                    {
                        CheckDataTableMode checkDataTable = null;
                        if (this.RequestCheckExcleExEvent != null)
                        {
                            checkDataTable = new CheckDataTableMode();
                            checkDataTable.CheckResult = checkErrorMsg;
                            checkDataTable.DataTable = dt;
                            // Subscribers report back by writing CheckResult on the shared
                            // CheckDataTableMode, which is read again once the event returns.
                            RequestCheckExcleExEvent(this, new SellaVia.CommonPluginCore.Event.EventBrokerArgs<CheckDataTableMode>(new SellaVia.CommonPluginCore.Event.MessageData<CheckDataTableMode>(checkDataTable)));
                            checkErrorMsg = checkDataTable.CheckResult;
                        }
                    }
                    Action action = () =>
                    {
                        if (!string.IsNullOrEmpty(checkErrorMsg))
                        {
                            NotifacionHelper.SellaViaMessageBox(checkErrorMsg);
                        }
                        else if (dt == null) { NotifacionHelper.SellaViaMessageBox("EXCEL文件已经被打开，请先关闭excel文件!"); }
                        else if (!string.IsNullOrEmpty(checkErrorMsg))
                        {
                            NotifacionHelper.SellaViaMessageBox("EXcel格式错误,请修改后导入!\r\n" + checkErrorMsg);
                        }
                        else if (dt.Rows[0]["发票类型代码"].ToString().Trim() != this._fplxdm)
                        {
                            NotifacionHelper.SellaViaMessageBox("发票类型错误，请导入:" + SellaVia.SkpSdkApi.SkpApi.BaseMode.Fplxdm.GetFplxmcJc(_fplxdm.ToString()));
                            return;
                        }
                        else
                        {
                            var fplxdm = dt.Rows[0]["发票类型代码"].ToString().Trim();
                            this.fplxdmLab.Text = "导入开票类型：" + SellaVia.SkpSdkApi.SkpApi.BaseMode.Fplxdm.GetFplxmcJc(fplxdm);                           
                            // Showing the path is what later lets Confirm set DialogResult.
                            txtName.Text = path;
                           
                        }
                    };
                    InvokeHelper.InvokeAction(this, action);
                    InpurtDateTable = dt;
                };
                DoActionWithOpaqueLayer(this, showGifAction, "正在验证...", new List<Control>());;

            }
        }

        private void colButConfirm_Click(object sender, EventArgs e)
        {
            // With a blank path DialogResult is left alone, so the click only records the combo
            // index.
            if (!string.IsNullOrWhiteSpace(txtName.Text.Trim()))
            {
                this.DialogResult = DialogResult.OK;
            }
            SelectedIndex = tspzComb.SelectedIndex;
        }

        #region 统一Excel转换事件
        /// <summary>
        /// Raised during browsing with the freshly loaded table; a handler that leaves CheckResult
        /// empty accepts the file.
        /// </summary>
        public event EventHandler<EventBrokerArgs<CheckDataTableMode>> RequestCheckExcleExEvent;
        #endregion

        private void ImportExcleDiagleForm_Load(object sender, EventArgs e)
        {
            // Code "026" gets its own start-up instructions; a successful browse later replaces
            // this text with the imported invoice type.
            if (_fplxdm == "026") { this.fplxdmLab.Text = " 请进入开票软件，点“发票填开”->进入对应发票填开界面\r\n然后点“导入”->“开始”完成启动开票服务!"; }
            else
            {
                this.fplxdmLab.Text = " 请进入开票软件，点“发票填开”->进入对应发票填开界面\r\n然后点“导入”->“批量导入”->“开始批量导入”完成启动开票服务！";
            }
        }
    }
}
