/*
 * The home tab, with two buttons: one opens the import module for type "026", and one opens the
 * query form for issuing results.
 */
using SellaVia.CommonPluginCore.Core;
using SellaVia.ImportInvoiceLauncher.Bll;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.ImportInvoiceLauncher.TabModuleControls.HomePage
{
    /// <summary>
    /// 电票小助手首页：导入开票、开票结果查询
    /// </summary>
    public class AdminHomePageControl : UserControl, IPluginTable
    {
        /// <summary>
        /// Fixed sizes and positions; the tab navigation hooks below do nothing.
        /// </summary>
        public AdminHomePageControl()
        {
            this.Dock = DockStyle.Fill;
            this.BackColor = Color.White;
            Button importBtn = new Button { Text = "导入开票", Size = new Size(160, 60), Location = new Point(60, 60) };
            Button queryBtn = new Button { Text = "开票结果查询", Size = new Size(160, 60), Location = new Point(260, 60) };
            // Navigates by module name and type code; "026" matches the electronic-invoice
            // business in GetFpBussiness.
            importBtn.Click += (s, e) => ImportInvoicePluginHost.GetSingleton().NavigationToModule("导入开票", "026");
            // The query form is opened through the host singleton, not by this control.
            queryBtn.Click += (s, e) => ImportInvoicePluginHost.GetSingleton().ShowFp026QueryForm();
            this.Controls.Add(importBtn);
            this.Controls.Add(queryBtn);
        }

        /// <summary>
        /// Left empty so the control has no state to save or restore when tabs change.
        /// </summary>
        public void LeaveTabNavigation()
        {
        }

        public void EnterTabNavigation(object obj)
        {
        }
    }
}
