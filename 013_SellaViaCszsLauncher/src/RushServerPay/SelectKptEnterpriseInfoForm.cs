/*
 * Shows the host's shared enterprise list from SystemConfig in a grid so the user can pick one
 * entry, add, edit or delete entries. QueryData keeps the entry whose Nsrsbh matches the login at
 * index 0, creating it from the login's RegSkpxx when absent. It then rebinds the grid and selects
 * row 0. Every add, edit or delete changes that shared list in place, calls SaveFile and then
 * QueryData again. The confirm button returns DialogResult.OK only when exactly one row is
 * selected, after which the caller reads the choice through GetSelectItem.
 */
using SellaVia.Cszs.Business;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.LauncherForm;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.RushServerPay
{
    public partial class SelectKptEnterpriseInfoForm : UserLoginCloseForm
    {
        private UserLoginMode _skpLogin = null;
        public SelectKptEnterpriseInfoForm(UserLoginMode skpLogin)
        {
            InitializeComponent();
            _skpLogin = skpLogin;
            this.SetLocationCenter();
            this.dataGridView.CreateWithEditColumn("购方税号|购方名称", "Nsrsbh|Nsrmc", "200|300");
            // Runs after _skpLogin is assigned, because QueryData reads its Nsrsbh and RegSkpxx.
            QueryData();
        }
        /// <summary>
        /// 获取选中纳税人
        /// </summary>
        /// <returns></returns>
        public EnterpriseMode GetSelectItem()
        {
            // Throws if no row is selected; it is meant to be read after the dialog returned OK,
            // which requires exactly one selected row.
            return (EnterpriseMode)dataGridView.SelectedRows[0].DataBoundItem;
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public void QueryData()
        {
            // Clearing first forces a real rebind when the same list object is assigned again
            // below, so insertions and removals show up.
            dataGridView.DataSource = null;
            var tmp = StartFormPluginHost.GetSingleton().SystemConfig.Enterprises.Find(p => p.Nsrsbh == _skpLogin.Nsrsbh);
            if (tmp == null)
            {
                // No stored entry matches the login, so one is built from the registration info
                // and flagged as coming from the device.
                tmp = new EnterpriseMode(_skpLogin.RegSkpxx.nsrsbh, _skpLogin.RegSkpxx.nsrmc);
                tmp.IsFormSkp = true;
                StartFormPluginHost.GetSingleton().SystemConfig.Enterprises.Insert(0, tmp);
            }
            else
            {
                // Remove-then-insert moves the existing entry to the front, so row 0 is always the
                // login's enterprise.
                StartFormPluginHost.GetSingleton().SystemConfig.Enterprises.Remove(tmp);
                StartFormPluginHost.GetSingleton().SystemConfig.Enterprises.Insert(0, tmp);
            }
            dataGridView.DataSource = StartFormPluginHost.GetSingleton().SystemConfig.Enterprises;
            // Safe to index 0 because the list now holds at least the login's entry.
            dataGridView.Rows[0].Selected = true;
        }
        /// <summary>
        /// 单元格 鼠标按下 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A row index of -1 is the column header row, which has no bound item.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Selects the pressed row, so a click on an action button also makes it the current
            // choice.
            dataGridView.ClearSelection();
            dataGridView.Rows[e.RowIndex].Selected = true;
            //获取当前行的数据模型
            EnterpriseMode curMode = (EnterpriseMode)dataGridView.Rows[e.RowIndex].DataBoundItem;
            //修改按钮事件
            if (GDISkin.Controls.DataGrid.DataGridViewColumn.DataGridViewActionButtonCell.IsModifyButtonClick(sender, e))
            {
                // Row 0 is the login's own entry, kept at the front by QueryData, so it cannot be
                // changed.
                if (e.RowIndex == 0)
                {
                    NotifacionHelper.SellaViaMessageBox(this, "第一条不允许被编辑！");
                    return;
                }
                EditEnterpriseInfoForm form = new EditEnterpriseInfoForm(StartFormPluginHost.GetSingleton().SystemConfig.Enterprises, curMode.Nsrsbh, curMode.Nsrmc);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Writes the edited values onto the bound object itself, so SaveFile persists
                    // them without replacing the list entry.
                    curMode.Nsrsbh = form.Nsrsbh;
                    curMode.Nsrmc = form.Nsrmc;
                    StartFormPluginHost.GetSingleton().SystemConfig.SaveFile();
                    QueryData();
                }
                form.Dispose();
            }

            //删除按钮事件
            else if (GDISkin.Controls.DataGrid.DataGridViewColumn.DataGridViewActionButtonCell.IsDeleteButtonClick(sender, e))
            {
                if (e.RowIndex == 0)
                {
                    NotifacionHelper.SellaViaMessageBox(this, "第一条不允许被编辑！");
                    return;
                }
                // Removes by reference, which drops this exact object even if another entry has
                // the same values.
                StartFormPluginHost.GetSingleton().SystemConfig.Enterprises.Remove(curMode);
                StartFormPluginHost.GetSingleton().SystemConfig.SaveFile();
                QueryData();
            }
        }


        /// <summary>
        /// 注册 按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void registerBtn_Click(object sender, EventArgs e)
        {
            EditEnterpriseInfoForm form = new EditEnterpriseInfoForm(StartFormPluginHost.GetSingleton().SystemConfig.Enterprises);
            if (form.ShowDialog() == DialogResult.OK)
            {
                EnterpriseMode model = new EnterpriseMode(form.Nsrsbh, form.Nsrmc);
                StartFormPluginHost.GetSingleton().SystemConfig.Enterprises.Add(model);
                StartFormPluginHost.GetSingleton().SystemConfig.SaveFile();
            }
            form.Dispose();
            // Requeries even when the dialog was cancelled, which resets the selection to row 0.
            QueryData();
        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
          
        }

        private void cancleBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void GetQrBtn_Click(object sender, EventArgs e)
        {
            // With full-row selection, a count of 1 means one enterprise is chosen.
            if (dataGridView.SelectedRows.Count != 1)
            {
                NotifacionHelper.SellaViaMessageBox(this, "请选择1条企业信息");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


    }
}
