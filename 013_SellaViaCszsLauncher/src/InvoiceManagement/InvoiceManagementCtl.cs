/*
 * Shows the invoice-management screen as a tab control whose pages each may hold an
 * Action<TabPage> in their Tag. Selecting a page runs that action, which on first use creates the
 * page's child control, docks it, adds it to the page and registers it with the
 * StartFormPluginHost event broker; the customer and goods pages also call LoadData on every
 * visit. Broker sync request and reply events disable and then re-enable the whole control. A
 * user-login event clears every page child that implements IClearLoadData and, for online logins,
 * moves back to the first tab.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.GDISkin.Controls;
using SellaVia.GDISkin.Helper;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.ImportInvoiceLauncher.LauncherForm.Invoice;

namespace SellaVia.Cszs.Launcher.InvoiceManagement
{
    public partial class InvoiceManagementCtl : WaitingControl, IPluginTableEx, ISubscriberRequestSysnSkpFp, ISubscriberReplySysnSkpFp, ISubscriberUserLoadData
    {

        #region 属性


        /// <summary>
        /// This and the details control are created with the control and registered with the event
        /// broker in the constructor; the report control below is created here but never registered
        /// in this class.
        /// </summary>
        private InvoiceQueryControl _queryControl = new InvoiceQueryControl();

        private InvoiceQueryDetailsControl _invoiceQueryDetailsControl = new InvoiceQueryDetailsControl();

        private InvoiceReportControl _invoiceReportControl = new InvoiceReportControl();

        /// <summary>
        /// Stays null until the goods page is first selected, when QueryGood creates it.
        /// </summary>
        private GoodsQueryControl _goodsQueryControl;

        /// <summary>
        /// Created by ShowSysCtl, which the constructor runs for the first page.
        /// </summary>
        private SysnDataControl sysnDataControl;
        #endregion



        /// <summary>
        /// The order in which pages are added fixes the indexes used by EnterTabNavigation,
        /// ReEnterTabNavigation and the reset to index 0 after an online login, so inserting or
        /// reordering pages changes what those indexes select.
        /// </summary>
        public InvoiceManagementCtl()
        {
            InitializeComponent();
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(_queryControl);
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(_invoiceQueryDetailsControl);
            {

                var tabPage = CreateTab("数据备份");
                tabPage.Controls.Add(sysnDataControl);
                Action<TabPage> showAction = ShowSysCtl;
                tabControlEx1.Controls.Add(tabPage);
                tabPage.Tag = showAction;
                // The first page's action is run here directly, so the backup page gets its
                // content without waiting for a SelectedIndexChanged event.
                showAction(tabPage);
            }

            {
                var tabPage = CreateTab("客户信息");
                Action<TabPage> showAction = QueryCustomer;
                tabPage.Tag = showAction;
                tabControlEx1.TabPages.Add(tabPage);
            }


            {
                var tabPage = CreateTab("商品信息");
                Action<TabPage> showAction = QueryGood;
                tabPage.Tag = showAction;
                tabControlEx1.TabPages.Add(tabPage);
            }


            {
                var tabPage = CreateTab("发票");
                Action<TabPage> fpAction = Fp;
                tabPage.Controls.Add(_queryControl);
                tabPage.Tag = fpAction;
                tabControlEx1.TabPages.Add(tabPage);
            }

            {
                var tabPage = CreateTab("发票商品");
                tabPage.Controls.Add(_invoiceQueryDetailsControl);
                Action<TabPage> fpAction = FpmxBtn;
                tabPage.Tag = fpAction;
                tabControlEx1.TabPages.Add(tabPage);

            }

            {

                // This page has no Tag, so selecting it runs nothing; its report control is added
                // once here.
                var tabPage = CreateTab("发票汇总表");
                tabPage.Controls.Add(_invoiceReportControl);
                tabControlEx1.TabPages.Add(tabPage);
            }

            {
                var tabPage = CreateTab("电票小助手-开票查询");
                Action<TabPage> fpAction = QueryDzfpPush;
                tabPage.Tag = fpAction;
                tabControlEx1.TabPages.Add(tabPage);
            }


            {
                var tabPage = CreateTab("电票小助手-发票查询");
                Action<TabPage> fpAction = QuerySkpFp;
                tabPage.Tag = fpAction;
                tabPage.Controls.Add(_skpFpQuery);
                tabControlEx1.TabPages.Add(tabPage);
            }

        }


        #region 电票小助手模块

        /// <summary>
        /// 只有第一次需要开票查询的时候才加载开票查询界面
        /// </summary>
        /// <param name="tabPage"></param>
        public void QueryDzfpPush(TabPage tabPage)
        {
            if (_queryFp026Control == null)
            {
                // Created only once; later selections of this page find the field set and do
                // nothing, so the control keeps its state between visits.
                _queryFp026Control = new ImportInvoiceLauncher.LauncherForm.Invoice.FpkjQueryControl();
                _queryFp026Control.Dock = DockStyle.Fill;
                tabPage.Controls.Add(_queryFp026Control);
                //注入一些必要的组件，以便子控件获取
                StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(_queryFp026Control);
            }

        }

        #endregion

        /// <summary>
        /// 只有第一次需要发票查询的时候才加载发票查询界面
        /// </summary>
        /// <param name="tabPage"></param>
        public void QuerySkpFp(TabPage tabPage)
        {
            if (_skpFpQuery == null)
            {
                // Same one-time pattern as the push query: only the first selection builds and
                // registers the control.
                _skpFpQuery = new ImportInvoiceLauncher.LauncherForm.InvoiceManagement.InvoiceQueryControl();
                _skpFpQuery.Dock = DockStyle.Fill;
                tabPage.Controls.Add(_skpFpQuery);
                //注入一些必要的组件，以便子控件获取
                StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(_skpFpQuery);
            }

        }



        public void EnterTabNavigation(object obj)
        {
            if (obj != null)
            {
                // Convert.ToInt32 accepts a boxed int or a numeric string, so an argument of "3"
                // selects the fourth page; a null argument leaves the selection unchanged.
                var selectIndex = Convert.ToInt32(obj);
                tabControlEx1.SelectedIndex = selectIndex;
            }
        }

        public void ReEnterTabNavigation(object obj)
        {
            if (obj != null)
            {
                // Works like EnterTabNavigation: re-entry applies the requested index again rather
                // than restoring a remembered page.
                var selectIndex = Convert.ToInt32(obj);
                tabControlEx1.SelectedIndex = selectIndex;
            }
        }
        /// <summary>
        /// 创建一个标签
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public TabPage CreateTab(string name)
        {
            var tab = new TabPage();
            tab.Padding = new System.Windows.Forms.Padding(3);
            tab.Location = new System.Drawing.Point(224, 4);
            tab.Text = name;
            return tab;
        }




        /// <summary>
        /// Fp and FpmxBtn are empty, so selecting the 发票 or 发票商品 page runs its Tag action with no
        /// effect; their query controls were already added in the constructor.
        /// </summary>
        private void Fp(TabPage tabPage)
        {
        }

        private void FpmxBtn(TabPage tabPage)
        {
        }

        #region 数据同步

        private void ShowSysCtl(TabPage tabPage)
        {
            // The first call, from the constructor, creates and registers the sync control; later
            // selections of the backup page find it set and do nothing.
            if (this.sysnDataControl == null)
            {
                this.sysnDataControl = new SysnDataControl();
                this.sysnDataControl.Dock = System.Windows.Forms.DockStyle.Fill;
                tabPage.Controls.Add(this.sysnDataControl);
                //注入一些必要的组件，以便子控件获取
                StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(this.sysnDataControl);
            }
        }
        #endregion

        #region 客户信息
        /// <summary>
        /// 当前客户的信息表
        /// </summary>
        CustomerQueryControl customerQueryControl = null;

        private void QueryCustomer(TabPage tabPage)
        {
            if (this.customerQueryControl == null)
            {
                this.customerQueryControl = new CustomerQueryControl();
                this.customerQueryControl.Dock = System.Windows.Forms.DockStyle.Fill;
                tabPage.Controls.Add(this.customerQueryControl);
                StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(this.customerQueryControl);
            }
            // Unlike the push and invoice query pages, LoadData is called on every selection of
            // this page, not only the first.
            this.customerQueryControl.LoadData();

        }
        #endregion

        #region 商品信息

        public void QueryGood(TabPage tabPage)
        {
            if (this._goodsQueryControl == null)
            {
                this._goodsQueryControl = new GoodsQueryControl();
                this._goodsQueryControl.Dock = System.Windows.Forms.DockStyle.Fill;
                tabPage.Controls.Add(this._goodsQueryControl);
                StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(this._goodsQueryControl);
            }
            // As with customers, LoadData runs each time the goods page is selected.
            _goodsQueryControl.LoadData();

        }
        #endregion



        /// <summary>
        /// 电票小助手，服务器端开票信息查询
        /// </summary>
        private FpkjQueryControl _queryFp026Control = null;

        /// <summary>
        /// 电票小助手，企业服务器端开票信息查询
        /// </summary>
        private ImportInvoiceLauncher.LauncherForm.InvoiceManagement.InvoiceQueryControl _skpFpQuery = null;


        #region 处理发票的同步请求
        
        /// <summary>
        /// 收到发票同步请求时禁用界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleRequestSysnSkpFp(object sender, EventBrokerArgs<SysnSkpFpDataRquest> eventArgs)
        {
            Action showAction = () =>
            {
                // The whole control, every page included, stays disabled until
                // HandlerReplySysnSkpFp sets Enabled back to true; if no reply arrives it stays
                // disabled.
                this.Enabled = false;
            };
            this.InvokeAction(showAction);
        }
        /// <summary>
        /// 处理请求数据返回服务端的通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandlerReplySysnSkpFp(object sender, EventBrokerArgs<SysnSkpFpDataRquest> eventArgs)
        {
            Action showAction = () =>
            {
                this.Enabled = true;
            };
            this.InvokeAction(showAction);
        }
        #endregion

        private void tabControlEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs the selected page's Tag action if it is an Action<TabPage>; pages whose Tag is
            // null or of another type are just shown.
            var currentTab = tabControlEx1.TabPages[tabControlEx1.SelectedIndex];
            if (currentTab.Tag is Action<TabPage>)
            {
                var tag = (Action<TabPage>)currentTab.Tag;
                tag(currentTab);
            }
        }

        /// <summary>
        /// 用户登录后清除各标签页的数据，在线登录时回到第一个标签页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            var model = eventArgs.Data.Message;

            Action action = () =>
            {
                // Only controls placed directly on each page are checked; controls nested inside
                // them are reached only if their parent clears them itself.
                foreach (Control ctrl in tabControlEx1.TabPages.Cast<Control>().SelectMany(p => p.Controls.Cast<Control>()))
                {
                    if (ctrl is IClearLoadData)
                    {
                        var cleardata = (IClearLoadData)ctrl;
                        cleardata.ClearLoadData();
                    }
                }
            };
            this.InvokeAction(action);
            // Non-online logins keep the current page after clearing; only online logins go on to
            // the reset below.
            if(model.LoginType != LoginTypeEnum.Online)
            {
                return;
            }
            action = () =>
            {
                // Moving to index 0 raises SelectedIndexChanged only when another page was
                // selected, which then runs ShowSysCtl; its null check makes that do nothing once
                // the sync control exists.
                tabControlEx1.SelectedIndex = 0;
            };
            this.InvokeAction(action);
        }

        public void LeaveTabNavigation()
        {
        }
    }
}
