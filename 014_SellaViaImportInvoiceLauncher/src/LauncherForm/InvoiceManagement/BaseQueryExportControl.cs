/*
 * A base user control pairs a query grid with export to an .xls file. InitializeData must be
 * called first: it stores the grid and the loading overlay, and it hooks the export button to
 * ExportData, which reads LoadDataGridView without a null check. Callers supply the query through
 * QueryAction, which QueryDataWithOpaqueLayer runs behind LoadingPanel. Login notices reach
 * LoadUserLogin through HandleReplySkpLogin, and LoadUserLogin turns the whole control on or off
 * by login type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.CommonPluginCore.Core;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.GDISkin.Helper;
using SellaVia.GDISkin.Controls;
using SellaVia.GDISkin.Enum;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement
{
    /// <summary>
    /// 导出控件程序命令
    /// </summary>
    public partial class BaseQueryExportControl : WaitingControl, IQueryExport
    {

        public BaseQueryExportControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 用于导出的excle名称
        /// </summary>
        public String ExportSheetName { get; set; }

        /// <summary>
        /// 负责查询的DataGridView 控件
        /// </summary>
        public DataGridView LoadDataGridView { get; set; }

        /// <summary>
        /// 显示正在加载遮罩的UI
        /// </summary>
        public Control LoadingPanel { get; set; }

        /// <summary>
        /// 绑定信号,数据加载控件
        /// </summary>
        /// <param name="loadDataGridView">数据表格加载控件</param>
        /// <param name="loadingPanel">正在加载的遮罩显示层</param>
        /// <param name="exportBtn">导出按钮(在加载之后启用,加载过程不允许用户操作Ui)</param>
        public void InitializeData(DataGridView loadDataGridView, Control loadingPanel,Control exportBtn)
        {
            this.LoadDataGridView = loadDataGridView;
            this.LoadingPanel = loadingPanel;
            // Each call adds another handler, so calling this twice with the same button makes one
            // click run ExportData twice.
            exportBtn.Click += ExportBtn_Click;
        }

        /// <summary>
        /// 处理导出按钮
        /// </summary>
        private void ExportBtn_Click(object sender, EventArgs e)
        {
            ExportData();
        }

        public virtual void LoadUserLogin(UserLoginMode userLogin)
        {
            // A notice that arrives before the window handle exists is dropped. The Enabled state
            // then stays as it was until the next notice comes in.
            if (!IsHandleCreated) return;
            if (userLogin == null) return;
            Action action = () =>
            {
                // Only UnLogined disables the control, and every other login type enables it.
                if (userLogin.LoginType == LoginTypeEnum.UnLogined)
                {
                    this.Enabled = false;
                }
                else
                    this.Enabled = true;
            };
            InvokeHelper.InvokeAction(this, action);
        }

        public void HandleReplySkpLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            // Data.Message is the login state, and a null Message is ignored by the null check in
            // LoadUserLogin.
            LoadUserLogin(eventArgs.Data.Message);
        }

        public Action QueryAction { get; set; }

        /// <summary>
        /// 显示数据加载控件,异步加载QueryAction
        /// </summary>
        /// <param name="enabeControl"></param>
        public virtual void QueryDataWithOpaqueLayer(Control enabeControl)
        {
            DoActionWithOpaqueLayer(LoadingPanel, QueryAction, "正在查询,请等待......", true, new List<Control>(), true);
        }
        /// <summary>
        /// 将LoadDataGridView导出为excle文件
        /// </summary>
        public virtual void ExportData()
        {
            // An empty grid returns before the save dialog opens, so the user sees no prompt and
            // no file is written.
            if (LoadDataGridView.RowCount == 0)
                return;
            var saveFileName = "";
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "xls";
            saveFileDialog.Filter = "Excel2003文件|*.xls";
            // The grid's Text is both the suggested file name and the title passed to the Excel
            // writer.
            saveFileDialog.FileName = LoadDataGridView.Text;
            saveFileDialog.Title = "请您选择导出文件保存路径";
            DialogResult dr = saveFileDialog.ShowDialog();
            if (dr == DialogResult.OK)
            {
                saveFileName = saveFileDialog.FileName;
                // If CheckFiles rejects the chosen path, a red toast shows in the centre for 2000
                // ms and the export stops. Cancelling the dialog also stops it, in the else
                // branch.
                if (!ExcleHelper.CheckFiles(saveFileName))
                {
                    // ShowCszsToast takes its control by ref, and this cannot be passed by ref
                    // inside a class, so it is copied into a local first.
                    Control by = this;
                    NotifacionHelper.ShowCszsToast(ref by, "文件被站用，请关闭文件 " + saveFileName, Color.Red, DirectionEnum.Center, 2000);
                    return;
                }
            }
            else
            {
                return;
            }
            InvokeHelper.InvokeAction(this, () => ExcleHelper.WriteExcelWithTemp(saveFileName, LoadDataGridView, LoadDataGridView.Text, 12, ExportSheetName));
            DoActionWithOpaqueLayer(LoadingPanel, () => ExcleHelper.WriteExcelWithTemp(saveFileName, LoadDataGridView, LoadDataGridView.Text, 12, ExportSheetName), "正在导出excle", true, new List<Control>(), true);
        }

        /// <summary>
        /// 独有的Cs加载时间
        /// </summary>
        public void InitializeLoad()
        {
        }
    }
}
