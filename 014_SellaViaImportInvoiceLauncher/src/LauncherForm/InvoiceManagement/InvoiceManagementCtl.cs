/*
 * A container control shows three query controls as pages of one tab control and registers each of
 * them with the plugin host's singleton event broker. Navigation calls from the host drive it:
 * EnterTabNavigation passes its argument's string form to the invoicing-query control, and
 * ReEnterTabNavigation goes back to the first page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;
using SellaVia.GDISkin.Controls;
using SellaVia.GDISkin.Controls.TabPageControl;
using SellaVia.ImportInvoiceLauncher.LauncherForm.Invoice;
using SellaVia.ImportInvoiceLauncher.Bll;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement
{
    public partial class InvoiceManagementCtl : WaitingControl, IPluginTableEx
    {
        InvoiceQueryControl _queryControl = new InvoiceQueryControl();
        InvoiceQueryDetailsControl _invoiceQueryDetailsControl = new InvoiceQueryDetailsControl();
        FpkjQueryControl _fpkjQueryControl = new FpkjQueryControl();

        public InvoiceManagementCtl()
        {
            InitializeComponent();
            // The order of adding sets the tab indexes: 0 holds _fpkjQueryControl, 1 holds
            // _queryControl and 2 holds _invoiceQueryDetailsControl. ReEnterTabNavigation relies
            // on index 0.
            TabPage tabPage = CreateTab("开票查询");
            tabPage.Controls.Add(_fpkjQueryControl);
            tabControlEx1.TabPages.Add(tabPage);
            tabPage = CreateTab("发票查询");
            tabPage.Controls.Add(_queryControl);
            tabControlEx1.TabPages.Add(tabPage);
            tabPage = CreateTab("发票商品查询");
            tabPage.Controls.Add(_invoiceQueryDetailsControl);
            tabControlEx1.TabPages.Add(tabPage);
            ImportInvoicePluginHost.GetSingleton().RegisterPluginEventBroker(_queryControl);
            ImportInvoicePluginHost.GetSingleton().RegisterPluginEventBroker(_fpkjQueryControl);
            ImportInvoicePluginHost.GetSingleton().RegisterPluginEventBroker(_invoiceQueryDetailsControl);
        }

        /// <summary>
        /// Only the page is built here. The caller adds the content and puts the page into
        /// tabControlEx1.
        /// </summary>
        public TabPage CreateTab(string name)
        {
            TabPage tabPage = new TabPage();
            tabPage.Padding = new System.Windows.Forms.Padding(3);
            tabPage.Location = new System.Drawing.Point(224, 4);
            tabPage.Text = name;
            return tabPage;
        }

        private void tabControlEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tab = tabControlEx1.TabPages[tabControlEx1.SelectedIndex];
            // A page's Tag runs only when it is an Action<TabPage>, and that action gets the
            // selected page. The pages built in this class set no Tag, so selecting them runs
            // nothing unless other code assigns one.
            if (tab.Tag is Action<TabPage>)
            {
                var action = (Action<TabPage>)tab.Tag;
                action.Invoke(tab);
            }
        }

        #region IPluginTable 成员

        public void LeaveTabNavigation()
        {
        }

        private string fplxdm = "";
        public void EnterTabNavigation(object obj)
        {
            // A null argument leaves both fplxdm and the selection in the invoicing-query control
            // unchanged.
            if (obj != null)
            {
                fplxdm = obj.ToString();
                _fpkjQueryControl.SelectFplxdm(fplxdm);
            }
        }

        #endregion

        #region IPluginTableEx 成员

        public void ReEnterTabNavigation(object obj)
        {
            // Setting index 0 raises SelectedIndexChanged only when another page was selected
            // before.
            tabControlEx1.SelectedIndex = 0;
        }

        #endregion
    }
}
