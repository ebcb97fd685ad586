/*
 * A plugin that puts an "import invoice" button beside the invoicing window. When the host reports
 * that window's rectangle, the plugin shows a borderless, topmost form just to its right. Clicking
 * the button raises RequestShowFp026InportForm with the type code "026". The form is created once
 * and then moved and shown again on each later notification.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Common.Util.Win32;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Mode;

namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
    /// <summary>
    /// 开票软件发票开具窗口上的【导入开票】按钮插件
    /// </summary>
    [PluginInfoAttribute(PluginName = "导入开票按钮服务", SubPluginType = PluginType.ProtoTypePlugin, PluginVersion = "1.0.0.0", PluginPublisher = "pubdev")]

    public class KpInportButtonService : ISubClientPlugin, IPlugin, ISubscriberKp026Windows, IPublisherShowFp026InportForm
    {
        /// <summary>
        /// 盖在开票软件打印按钮右侧的无边框置顶窗体，上面放【导入开票】按钮
        /// </summary>
        private Form inportForm;

        /// <summary>
        /// Called by the host's event broker with the tracked window's screen rectangle.
        /// </summary>
        public void HandleKp026Windows(object sender, EventBrokerArgs<KpWindowsItem> eventArgs)
        {
            // The rectangle is read before the action is queued, so the action uses the bounds
            // from this event.
            Win32API.RECT rect = eventArgs.Data.Message.PrintInfor.WndInfo.rcWindow;
            Action obj = delegate
            {
                // Lazy creation: after the first event the same form and button are reused, and
                // the click handler is attached only once.
                if (inportForm == null)
                {
                    inportForm = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual };
                    Button inportBtn = new Button { Text = "导入开票", Dock = DockStyle.Fill };
                    inportBtn.Click += delegate
                    {
                        if (RequestShowFp026InportForm != null)
                            RequestShowFp026InportForm(this, new EventBrokerArgs<string>(new MessageData<string>("026")));
                    };
                    inportForm.Controls.Add(inportBtn);
                }
                // Placed 5 px to the right of the window with the same top and height, and at
                // least 80 px wide; for example, Left 100, Right 300, Top 50, Bottom 80 gives x
                // 305, y 50, width 200, height 30.
                inportForm.Bounds = new Rectangle(rect.Right + 5, rect.Top, Math.Max(rect.Right - rect.Left, 80), rect.Bottom - rect.Top);
                inportForm.Show();
            };
            // The form is created and shown through InvokeHelper on the host's main form rather
            // than on the caller's thread.
            InvokeHelper.InvokeAction(PluginHost.MainForm, obj);
        }

        /// <summary>
        /// 显示【导入开票】页签
        /// </summary>
        public event EventHandler<EventBrokerArgs<string>> RequestShowFp026InportForm;

        #region 接口属性实现
        /// <summary>
        /// 插件信息
        /// </summary>
        public PluginInfoAttribute PluginInfo { get; set; }

        /// <summary>
        /// 插件所有者宿主程序。
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }
        #endregion
    }
}
