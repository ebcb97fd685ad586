/*
 * Watches the desktop invoicing application once per second and announces what it finds through
 * events. Each timer tick runs DoCheckTask, which checks that a process named "kp" is running and
 * that the detected window belongs to one of those processes. It then passes the window snapshot
 * to ShowKeyTipLab, CheckInportKp026 and CheckIsKp026. These keep the last published window or
 * handle in fields and raise an event only when a new non-zero handle appears. StartMoinotr turns
 * monitoring on from the constructor, an unexpected exception during a tick turns it off, and
 * PubDzfpState sends out each state change.
 */
using System;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.CommonPluginCore.Core;
using SellaVia.ImportInvoiceLauncher.Mode;
using System.Timers;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.ImportInvoiceLauncher.Bll;

using SellaVia.CommonPluginCore.Event;
using System.Diagnostics;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.SdkCore.PubSubEventEx.KpPlugin;
using SellaVia.Common.Util.Win32;
namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
	#region ----- 侦听开票软件窗口 [KpWindowsMonitorService] -----
	//插件信息属性
	[PluginInfo("KpWindowsMonitorService","Pirmitives", PluginType.SubPlugin, "1.0.0.0", author: "kpdev", description: "开票软件窗口信息", order: 1)]
	//子客户端插件
	public class KpWindowsMonitorService : ISubClientPlugin, ISubscriberSecondsTimeTick
		, IPublisherKp026Windows, IRegisterEvent,IPublisherGlobalHook, IPubSelectSKPHandle, IPubSelectSZZSHandle,IPublisherDzfpState,
        IPublisherKp026InportWindows 
	{
		
		//保存最近一次的开票软件的窗口信息
		private KpWindowsItem _currentKpWindowsNode;
        //导入开票工具的开票窗口信息
        private InportWindowsMode _currentKpKpInportWindowsNode;

        /// <summary>
        /// Monitoring is armed at construction, so later timer ticks run the full check without a
        /// separate start call.
        /// </summary>
        public KpWindowsMonitorService() {
            StartMoinotr();
        }

		//是否监视开票软件
		private volatile bool _isMonitorKpApp = false;
        //开票软件pid
        private int _kpProcessId = 0;

		//每秒触发事件
		public void HandleSecondsTimeTick(object sender, EventBrokerArgs<int> eventArgs) {
			DoCheckTask();
		}

        /// <summary>
        /// Last non-zero handles sent by ShowKeyTipLab. They are only ever overwritten with
        /// non-zero values and never cleared, so a window that closes and reopens with the same
        /// handle is not announced again.
        /// </summary>
        private IntPtr SKPWindowsHandle = IntPtr.Zero;
        private IntPtr SZZSWindowsHandle = IntPtr.Zero;

		//处理流程
		public void DoCheckTask() {
            // Once the outer exception handler clears this flag, every later tick stops here until
            // StartMoinotr sets it again.
            if (!_isMonitorKpApp) return;
			
			try {
				// A new KpWindowsBusiness is created on every tick; the only state kept between
				// ticks is in this class's fields.
				KpWindowsBusiness kpWindowsBusiness = new KpWindowsBusiness();
                UserLoginMode userLoginMode ;
                try
                {
                    // If no "kp" process is running, the launcher ends its own process with exit
                    // code 0 when the host's IsRunKp is set, and otherwise skips this tick.
                    Process[] kpp = Process.GetProcessesByName("kp");
                    if (kpp.Length==0)
                    {
                        if(ImportInvoicePluginHost.GetSingleton().IsRunKp)
                         Environment.Exit(0);
                        return;
                    }
                    else
                    {
    
                        // When a window handle is known, its owning process id must match one of
                        // the "kp" processes. For example, a window owned by pid 4120 with "kp"
                        // processes 3000 and 3100 publishes an error state and ends the tick, but
                        // the monitoring flag stays set, so the check runs again next second.
                        if (kpWindowsBusiness._kpWindowInfo != null && kpWindowsBusiness._kpWindowInfo.Hwnd != IntPtr.Zero)
                        {
                            int p = 0;
                            Win32API.GetWindowThreadProcessId(kpWindowsBusiness._kpWindowInfo.Hwnd, ref p);
                            bool isSame = false;
                            foreach (var item in kpp)
                            {
                                if (item.Id == p) 
                                {
                                    _kpProcessId = p;
                                    isSame = true;
                                }
                            }
                            if (!isSame)
                            {
                                PubDzfpState(true, "停止监视", "检测当前系统存在多个开票软件实例，请关闭后重试！");
                                return;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures in the process check are only reported; the tick still goes on to
                    // the login and window checks below.
                    PluginHost.PubSysMessage("检测启动电子发票功能发生异常：" + ex.ToString());
               
                }
               
                // userLoginMode is assigned inside the condition and read only after it passes. If
                // ConnectSkpxx is null, short-circuiting leaves it unassigned, but the method
                // returns.
                if (ImportInvoicePluginHost.GetSingleton().ConnectSkpxx == null || (userLoginMode = ImportInvoicePluginHost.GetSingleton().SkpLogin) == null) return;
                // Selection-window handles are published before the early return below, so they
                // are sent even when neither invoicing window is present.
                ShowKeyTipLab(kpWindowsBusiness);
				if ((kpWindowsBusiness.kpWindow == null&&kpWindowsBusiness.KpInportWindows==null))
				{
				
					//需要隐藏下自己的提示UI 如果是 发票开具 窗口，不显示，其它窗口的提示UI则隐藏
					if(GlobalHookEvent!=null)
					GlobalHookEvent(this,new EventBrokerArgs<bool>(new MessageData<bool>(false)));
					return;
				}
				#region 发送窗口信息

                // The import-tool window is tracked only when the registration record has a
                // non-empty zcsj; otherwise its cached node is left untouched.
                if (!string.IsNullOrEmpty(userLoginMode.RegSkpxx.zcsj))
                {
                    if (kpWindowsBusiness.KpInportWindows == null)
                    {
                        // Clearing the cache makes the window's next appearance count as new, so
                        // CheckInportKp026 publishes it again even if the handle is the same.
                        _currentKpKpInportWindowsNode = null;
                    }
                    else
                    {
                        CheckInportKp026(kpWindowsBusiness);
                    }
                }
                if (kpWindowsBusiness.kpWindow == null)
                {
                    // The same reset for the main window, so CheckIsKp026 republishes it when it
                    // comes back.
                    _currentKpWindowsNode = null;
                }
                else
                {
                    CheckIsKp026(kpWindowsBusiness);
                }

                #endregion
			} catch (Exception ex) {
				PluginHost.PubSysMessage("侦听开票软件异常：" + ex.ToString());
				// An unexpected failure turns monitoring off for this instance; only StartMoinotr
				// turns it back on.
				_isMonitorKpApp = false;
                PubDzfpState(true, "停止监视", "侦听开票软件异常" + ex.ToString());
			}
		}
		
		//发送开票软件的窗口信息
		public event EventHandler<EventBrokerArgs<KpWindowsItem>> RequestKp026WindowsEvent;
         

		/// <summary>
		/// 每秒监视
		/// </summary>
		public void CheckIsKp026(KpWindowsBusiness kpWindowsBusiness) {


			// Publishes only on change. With nothing cached, a non-zero print-area handle means a
			// new window; with a cached node, the handle must differ and be non-zero. Example:
			// cached A and new A gives nothing, new B publishes B, and new zero gives nothing
			// while A stays cached. Both branches also raise GlobalHookEvent with true.
			if (_currentKpWindowsNode == null 
					&& kpWindowsBusiness.kpWindow.PrintInfor.Hwnd!=IntPtr.Zero
				) {
					_currentKpWindowsNode = kpWindowsBusiness.kpWindow;

					if (RequestKp026WindowsEvent!=null)
						RequestKp026WindowsEvent(this, new EventBrokerArgs<KpWindowsItem>(new MessageData<KpWindowsItem>(_currentKpWindowsNode)));
                    //显示UI
                    if (GlobalHookEvent != null)
                        GlobalHookEvent(this, new EventBrokerArgs<bool>(new MessageData<bool>(true)));
			} else if (_currentKpWindowsNode != null
					&& _currentKpWindowsNode.PrintInfor.Hwnd != kpWindowsBusiness.kpWindow.PrintInfor.Hwnd 
                    &&kpWindowsBusiness.kpWindow.PrintInfor.Hwnd != IntPtr.Zero) 
			{
				_currentKpWindowsNode = kpWindowsBusiness.kpWindow;
				//更新提示窗口位置
				if (RequestKp026WindowsEvent != null)
					RequestKp026WindowsEvent(this, new EventBrokerArgs<KpWindowsItem>(new MessageData<KpWindowsItem>(_currentKpWindowsNode)));
                //显示UI
                if (GlobalHookEvent != null)
                    GlobalHookEvent(this, new EventBrokerArgs<bool>(new MessageData<bool>(true)));
			}
		}
        /// <summary>
        /// 导入工具发票窗口 卡发票 
        /// </summary>
        /// <param name="kpWindowsBusiness"></param>
        public void CheckInportKp026(KpWindowsBusiness kpWindowsBusiness) 
        {
            // Same change rule as CheckIsKp026, but the first publication tests
            // KpImportWindowInfo.Hwnd, while later updates compare the KeImportToolPanleInfor.Hwnd
            // of the cached and new snapshots.
            if (_currentKpKpInportWindowsNode == null
                    && kpWindowsBusiness.KpInportWindows.KpImportWindowInfo.Hwnd != IntPtr.Zero
                )
            {
                _currentKpKpInportWindowsNode = kpWindowsBusiness.KpInportWindows;
                if (RequestKp026InportWindowsEvent != null)
                    RequestKp026InportWindowsEvent(this, new EventBrokerArgs<InportWindowsMode>(
                        new MessageData<InportWindowsMode>(_currentKpKpInportWindowsNode)));
                //显示UI
                if (GlobalHookEvent != null)
                    GlobalHookEvent(this, new EventBrokerArgs<bool>(new MessageData<bool>(true)));
            }
            else if (_currentKpKpInportWindowsNode != null
                    && _currentKpKpInportWindowsNode.KeImportToolPanleInfor.Hwnd != kpWindowsBusiness.KpInportWindows.KeImportToolPanleInfor.Hwnd
                    && kpWindowsBusiness.KpInportWindows.KeImportToolPanleInfor.Hwnd != IntPtr.Zero)
            {
                _currentKpKpInportWindowsNode = kpWindowsBusiness.KpInportWindows;
                //更新提示窗口位置
                if (RequestKp026InportWindowsEvent != null)
                    RequestKp026InportWindowsEvent(this, new EventBrokerArgs<InportWindowsMode>(
                        new MessageData<InportWindowsMode>(_currentKpKpInportWindowsNode)));
                //显示UI
                if (GlobalHookEvent != null)
                    GlobalHookEvent(this, new EventBrokerArgs<bool>(new MessageData<bool>(true)));
            } 
        }
        /// <summary>
        /// 发送开关键选择窗口提示信息
        /// </summary>
        /// <param name="kpWindowsBusiness"></param>
        public void ShowKeyTipLab(KpWindowsBusiness kpWindowsBusiness)
        {
            // Each handle is sent only when it is non-zero and differs from the last one sent, so
            // a selection window that stays open is announced once.
            if (kpWindowsBusiness.SKPWindowsHandle !=IntPtr.Zero && SKPWindowsHandle != kpWindowsBusiness.SKPWindowsHandle)
            {
                SKPWindowsHandle = kpWindowsBusiness.SKPWindowsHandle;
                MessageData<IntPtr> hwnd = new MessageData<IntPtr>();
                hwnd.Message = kpWindowsBusiness.SKPWindowsHandle;
                if (RequestSelectSKPHandleEvent != null)
                    RequestSelectSKPHandleEvent(this, new EventBrokerArgs<IntPtr>(hwnd));
            }
            if (kpWindowsBusiness.SZZSWindowsHandle != IntPtr.Zero && SZZSWindowsHandle != kpWindowsBusiness.SZZSWindowsHandle)
            {
                SZZSWindowsHandle = kpWindowsBusiness.SZZSWindowsHandle;
                MessageData<IntPtr> hwnd = new MessageData<IntPtr>();
                hwnd.Message = kpWindowsBusiness.SZZSWindowsHandle;
                if (RequestSelectSZZSHandleEvent != null)
                    RequestSelectSZZSHandleEvent(this, new EventBrokerArgs<IntPtr>(hwnd));
            }
        }




		#region ISubClientPlugin 成员

		public PluginInfoAttribute PluginInfo { get; set; }

		private AbstractPluginHost _pluginHost;
		/// <summary>
		/// Assigned from outside; DoCheckTask and StartMoinotr use it to report exceptions through
		/// PubSysMessage.
		/// </summary>
		public AbstractPluginHost PluginHost {
			get { return _pluginHost; }
			set { _pluginHost = value;  }
		}

		#endregion

        #region ---- 驱动开启和关闭监视 -----
        //开启监视
        public void StartMoinotr()
        {
            DzfpStateMode dzfpStateMode = new DzfpStateMode();
            try
            {
                // Stops processes named "cdhylsdzfp" before monitoring is switched on. If that
                // throws, monitoring stays off and an error state is published instead.
                ProcessHelper.StopProcess("cdhylsdzfp");
                _isMonitorKpApp = true;
                PubDzfpState(false, "启动监视", "");
            }
            catch (Exception ex)
            {
                PluginHost.PubSysMessage("启动电子发票开票推送功能异常：" + ex.ToString());
                _isMonitorKpApp = false;
                PubDzfpState(true, "停止监视", "启动电子发票开票推送功能异常：" + ex.Message);
            }
        }
       

        #endregion



        /// <summary>
        /// Packs the error flag, short state text and tip text into one DzfpStateMode and raises
        /// RequestDzfpState; with no handler attached, the call does nothing. Callers here pair
        /// isError true with "停止监视" and false with "启动监视".
        /// </summary>
        public void PubDzfpState(bool isError, string stateMsg, string tipMsg)
        {
            DzfpStateMode dzfpStateMode = new DzfpStateMode();
            dzfpStateMode.IsError = isError;
            dzfpStateMode.StateMsg = stateMsg;
            dzfpStateMode.TipMsg = tipMsg;
            if (RequestDzfpState != null)
                RequestDzfpState(this, new EventBrokerArgs<DzfpStateMode>(new MessageData<DzfpStateMode>(dzfpStateMode)));
        }

        /// <summary>
        /// 发送开关键选择窗口提示信息
        /// </summary>
        public event EventHandler<EventBrokerArgs<IntPtr>> RequestSelectSKPHandleEvent;
        /// <summary>
        /// 发送开关键选择窗口提示信息
        /// </summary>
        public event EventHandler<EventBrokerArgs<IntPtr>> RequestSelectSZZSHandleEvent;

        /// <summary>
        /// 全局的显示窗口，发送所有窗口找到信息
        /// </summary>
        public event EventHandler<EventBrokerArgs<bool>> GlobalHookEvent;
        /// <summary>
        /// 电子发票开票状态
        /// </summary>
        public event EventHandler<EventBrokerArgs<DzfpStateMode>> RequestDzfpState;

        
        /// <summary>
        /// 发送【导入开票工具<卡发票>】开票窗口信息
        /// </summary>
        public event EventHandler<EventBrokerArgs<InportWindowsMode>> RequestKp026InportWindowsEvent;
    }
    #endregion
}
