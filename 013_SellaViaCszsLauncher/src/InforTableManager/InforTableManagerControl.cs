/*
 * Hosts a HomePagControl inside a padded content panel, with a button across the top that sends
 * the launcher back to its home module through the plugin host. The IPluginTable navigation hooks
 * are empty, so entering or leaving this tab changes nothing here.
 */
using SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl;
using SellaVia.XxbglgjLauncher.From.Control;
using System;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.InforTableManager
{
    public partial class InforTableManagerControl : SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement.BaseQueryExportControl, SellaVia.CommonPluginCore.Core.IPluginTable
    {
        public InforTableManagerControl()
        {
            InitializeComponent();

            HomePagControl homePagCtl = new HomePagControl();
            homePagCtl.Dock = DockStyle.Fill;
            homePagCtl.Show();
            this.panel2.Controls.Add(homePagCtl);
            // The button is added to ContentPanle after panel2, so WinForms docks it first and it
            // takes the top strip. panel2's Fill then covers the rest of the padded area.
            Button returnBtn = new Button { Name = "ReturnMainPageBtn", Text = "返回主页", Dock = DockStyle.Top };
            returnBtn.Click += ReturnMainPageBtn_Click;
            this.ContentPanle.Controls.Add(returnBtn);
        }

        /// <summary>
        /// 返回主页按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReturnMainPageBtn_Click(object sender, EventArgs e)
        {
            // Navigation uses the module name "首页" and passes no argument to the target module.
            SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().NavigationToModule("首页", null);
        }

        /// <summary>
        /// 离开模块时调用
        /// </summary>
        public void LeaveTabNavigation()
        {

        }

        /// <summary>
        /// 进入模块时调用
        /// </summary>
        /// <param name="obj"></param>
        public void EnterTabNavigation(object obj)
        {

        }
    }
}
