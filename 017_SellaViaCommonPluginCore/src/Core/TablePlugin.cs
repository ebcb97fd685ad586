/*
 * Base class for tab plugins; it handles the navigation, re-entry and leave topics. Every tab
 * plugin receives every message, so each handler first compares the tab name with PluginInfo.Name
 * and then does its work through DoInUi. Navigation activates the panel through the host and then
 * enters the control. Leave notifies the control and, when IsCanDispose is set, drops, unregisters
 * and disposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.GDISkin.Helper;

namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 页签插件：按名称响应导航，显示自己的控件
    /// </summary>
    public abstract class TablePlugin : ITableButtonPlugin, ISubscriberNavigationPluginModule, ISubscriberLeavePluginModule, ISubscriberReComeInNavigationPluginModule
    {
        protected TablePlugin()
        {
            IsAddToTable = true;
            // The lambda reads DisplayControl each time it is called, so it returns the current
            // control, or null after disposal.
            FuncTag = () => DisplayControl;
        }

        public PluginInfoAttribute PluginInfo { get; set; }

        public AbstractPluginHost PluginHost { get; set; }

        /// <summary>
        /// 是否在工具栏添加页签按钮
        /// </summary>
        public bool IsAddToTable { get; set; }

        /// <summary>
        /// 离开模块时释放显示控件
        /// </summary>
        public bool IsCanDispose { get; set; }

        public IPluginTable DisplayControl { get; set; }

        public Bitmap ModulePicture { get; set; }

        public Func<object> FuncTag { get; set; }

        public Control TabButton { get; set; }

        public abstract IPluginTable LoadDisplayControl();

        public void HandleNavigationToModule(object sender, EventBrokerArgs<TabNavigationMode> eventArgs)
        {
            if (eventArgs.Data.Message.TabName != PluginInfo.Name)
            {
                return;
            }
            DoInUi(() =>
            {
                // Host activation runs before EnterTabNavigation; DisplayControl must be set by
                // then, or the call throws.
                PluginHost.ActivePluginPanle(this);
                DisplayControl.EnterTabNavigation(eventArgs.Data.Message.Param);
            });
        }

        public void HandleReComeInNavigationToModule(object sender, EventBrokerArgs<TabNavigationMode> eventArgs)
        {
            // A null control also fails the is-test, so re-entry is ignored until a control
            // exists.
            if (eventArgs.Data.Message.TabName != PluginInfo.Name || !(DisplayControl is IPluginTableEx))
            {
                return;
            }
            DoInUi(() => ((IPluginTableEx)DisplayControl).ReEnterTabNavigation(eventArgs.Data.Message.Param));
        }

        public void HandleLeavePluginModule(object sender, EventBrokerArgs<string> eventArgs)
        {
            if (eventArgs.Data.Message != PluginInfo.Name || DisplayControl == null)
            {
                return;
            }
            DoInUi(() =>
            {
                DisplayControl.LeaveTabNavigation();
                if (IsCanDispose)
                {
                    // The property is cleared first, so a later leave message for this tab returns
                    // early and FuncTag yields null. The control is unregistered before Dispose.
                    var control = DisplayControl;
                    DisplayControl = null;
                    PluginHost.UnRegisterPluginEventBroker(control);
                    ((Control)control).Dispose();
                }
            });
        }

        private void DoInUi(Action action)
        {
            // The handlers are subscribed with OnPublisher and run on the publisher's thread. When
            // a host panel exists, the work goes through its InvokeAction; otherwise it runs
            // directly.
            if (PluginHost != null && PluginHost.PuginPanle != null)
            {
                PluginHost.PuginPanle.InvokeAction(action);
            }
            else
            {
                action();
            }
        }
    }
}
