/*
 * Lists registered tax control disks in a grid and lets the user register or edit the disk that is
 * currently connected. The connected disk is read from the ImportInvoicePluginHost singleton's
 * ConnectSkpxx. Both the add button and the grid's edit button go through RegSkp, which opens
 * SkpRegForm as a modal dialog and then reloads the grid with QueryData.
 */
using System;
using System.Windows.Forms;
using SellaVia.Common.Util;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.GDISkin.Controls.DataGrid.DataGridViewColumn;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Mode;
namespace SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg
{
    public partial class SkpManagerForm : BaseForm
    {

        public SkpManagerForm()
        {
            InitializeComponent();
            SetLocationCenter();
            // The header names and bound property names pair up by position after splitting on
            // '|'.
            GrideViewHelper.CreateWithEditColumn(this.dataGridView, "税控盘编号|纳税人识别号|纳税人名称|授权到期时间|企业开户行账号|企业地址电话|发票上传地址|发票上传端口",
"skpbh|nsrsbh|nsrmc|dqsj|qykhhzh|qydzdh|svrIp|svrPort",
"96|119|146|146|100|150|150|112|113");

        QueryData();
        }

        private void registerBtn_Click(object sender, EventArgs e)
        {
            RegSkp(ImportInvoicePluginHost.GetSingleton().ConnectSkpxx);               
        }

        public void RegSkp(T_RegSkpxx regSkpxx)
        {
            //插入非盘注册
            if (ImportInvoicePluginHost.GetSingleton().ConnectSkpxx == null)
            {
                NotifacionHelper.SellaViaMessageBox(this, "请插入盘后再注册！");               
                return;
            }

            using (SkpRegForm registerForm = new SkpRegForm(regSkpxx, true, "税控盘密码及注册信息确认"))
            {
                registerForm.ShowDialog();
            }
            // The grid reloads however the dialog was closed.
            QueryData();
        }

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A RowIndex of -1 is the header row, which has no bound item.
            if (e.RowIndex < 0) return;
          this.dataGridView.ClearSelection();
            dataGridView.Rows[e.RowIndex].Selected = true;
            if (DataGridViewActionButtonCell.IsModifyButtonClick(sender, e)) //修改数据
            {
                T_RegSkpxx regSkpxx = dataGridView.Rows[e.RowIndex].DataBoundItem as T_RegSkpxx;

                //修改只能对当前已插入的税控盘进行修改
                T_RegSkpxx _T_RegSkpxx = ImportInvoicePluginHost.GetSingleton().ConnectSkpxx;
                if (_T_RegSkpxx == null)
                {
                    NotifacionHelper.SellaViaMessageBox(this, "请插入盘后再注册！"); 
                    return;
                }

                // Editing is refused only when both skpkl and nsrsbh differ from the connected
                // disk's values; a match on either one lets it through.
                if (_T_RegSkpxx.skpkl != regSkpxx.skpkl && _T_RegSkpxx.nsrsbh != regSkpxx.nsrsbh)
                {
                    NotifacionHelper.SellaViaMessageBox(this, "请插入盘后再注册！"); 
                    return;
                }
                RegSkp(regSkpxx);
            }
            if (DataGridViewActionButtonCell.IsDeleteButtonClick(sender, e)) //点击了删除按钮
            {
                NotifacionHelper.SellaViaMessageBox(this, "暂不支持删除");
            }
        }



        private void queryBtn_Click(object sender, EventArgs e)
        {
            QueryData();
        }


        /// <summary>
        /// DataSource is set to null first so the grid rebinds even if QueryRegSkp returns the same
        /// list instance.
        /// </summary>
        public void QueryData()
        {
            //查询数据
            dataGridView.DataSource = null;
            dataGridView.DataSource = SkpRegisterBusiness.QueryRegSkp();
        }

    }
}
