/*
 * Drives the home page's tax disc panel from broker events: connection state, login replies, user
 * data loading and invoice info replies each update the labels, buttons and the show/hide state of
 * the body panel's children. A connect event shows only the spinner; a login reply of type
 * ExistCardAndClient through HandleUserLoadData calls LoginFinish, which swaps the spinner for the
 * body content and enables both buttons. Invoice info is requested on a thread pool thread through
 * RequestTaxDisFpInforEvent, and the reply in HandleTaxDisFpInforData sets the clear-card badge.
 * Button and label clicks launch the invoicing exe, open payment dialogs or navigate to named
 * modules through the StartFormPluginHost singleton.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.RushServerPay;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Launcher.MyShortcut.ChildControl;
using SellaVia.Cszs.Launcher.Properties;
using SellaVia.Cszs.Launcher.RushServerPay;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.GDISkin.Controls;
using SellaVia.GDISkin.Controls.ButtonControl;
using SellaVia.GDISkin.Controls.LoadingControl;
using SellaVia.GDISkin.Helper;
using System.IO;
using System.Threading;
namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
	/// <summary>
	/// 税控盘信
	/// </summary>
	public partial class SkpInforControl : WaitingControl,ISubscriberFaxDiscConnectState, ISubscriberUserLoadData, ISubscriberReplyUserLogin, ISubscriberReplyTaxDisFpInfor, IRegisterEvent, IPublisherRequestTaxDisFpInfor, IPublisherLoadKpVersion, ISubscriberSystemNoticeSure
	{
		/// <summary>
		/// Starts in the not-connected look: both buttons disabled, the clear-card badge hidden,
		/// and only the loading circle left visible in the body panel, though it stays inactive
		/// until ShowDisConnetSate(true) sets Active.
		/// </summary>
		public SkpInforControl()
		{
			InitializeComponent();
			this.Dock = DockStyle.Fill;

			// These values replace the spoke count and radii set in InitializeComponent, so change
			// them here and not in the designer.
			loadingCircle.NumberSpoke = 90;
			loadingCircle.OuterCircleRadius = 34;
			loadingCircle.InnerCircleRadius = 31;

			complyLab.Text = "未连接，请插入税控盘";
			khsLab.Text = "备份客户数：";

			kpPbBtn.Enabled = false;
			fpglBtn.Enabled = false;
			SetIsClearCard(0);

			this.loadingCircle.BringToFront();

			// The load button inside the invoice info control calls PubRequestFpXx, which starts a
			// new request and reply round.
			skpFpInfromControl.FpLoadBtnControl.LoadAction = PubRequestFpXx;
			foreach (Control conl in this.badyPanle.Controls)
			{
				if (conl is LoadingCircle)
				{
					conl.Visible = true;
				}
				else
				{
					conl.Visible = false;
				}
			}
		}

		/// <summary>
		/// Holds the hover preview form; null means none is open, which MouseEnter and MouseLeave
		/// rely on.
		/// </summary>
		WeixinQrcodeForm weixinQrcodeForm;
		/// <summary>
		/// 设置是否清卡
		/// </summary>
		/// <param name="isClear"></param>
		public void SetIsClearCard(int isClear)
		{
			// 0 hides the badge and shows "未知"; 1 shows it with the Tip image; 2 and any other
			// value show it with the 未清卡 image.
			if (isClear == 0)
			{
				this.qkPanle.Visible = false;
				this.clearLab.Text = "未知";
				this.qkPanle.BackgroundImage = Resources.未清卡;
			}
			else if (isClear == 1)
			{
				this.qkPanle.Visible = true;
				this.clearLab.Text = "已清卡";
				this.qkPanle.BackgroundImage = Resources.Tip;
			}
			else
			{
				this.qkPanle.Visible = true;
				this.clearLab.Text = "未清卡";
				this.qkPanle.BackgroundImage = Resources.未清卡;
			}
		}

		public void HandleFaxDiscConnectState(object sender, EventBrokerArgs<bool> eventArgs)
		{
			ShowDisConnetSate(eventArgs.Data.Message);
		}

		/// <summary>
		/// Clears the invoice info, clear-card badge and backup count on both paths. false hides
		/// every body child, the spinner included; true shows only the spinner and starts it, with
		/// both buttons left disabled until LoginFinish.
		/// </summary>
		public void ShowDisConnetSate(bool isConnect)
		{
			Action action = new Action(() =>
			{
				this.skpFpInfromControl.SetUnKnowState();
				SetIsClearCard(0);
				this.khsLab.Text = "备份客户数：";
				if (!isConnect)
				{
					this.complyLab.Text = "未连接，请插入税控盘";
					this.loadingCircle.Visible = false;
					this.peoplePb.Enabled = false;
					this.loadingCircle.Active = false;
					foreach (Control conl in this.badyPanle.Controls)
					{
						conl.Visible = false;
					}
					kpPbBtn.Enabled = false;
					fpglBtn.Enabled = false;
				}
				else
				{
					this.complyLab.Text = "正在连接接....";

					foreach (Control conl in this.badyPanle.Controls)
					{
						if (conl is LoadingCircle)
						{
							conl.Visible = true;
						}
						else
						{
							conl.Visible = false;
						}
					}
					this.loadingCircle.Visible = true;
					this.loadingCircle.Active = true;
					this.peoplePb.Enabled = false;
					kpPbBtn.Enabled = false;
					fpglBtn.Enabled = false;
					this.loadingCircle.BringToFront();
				}
			});
			// The action goes to InvokeHelper.InvokeAction with this control, because broker
			// events can arrive off the UI thread.
			InvokeHelper.InvokeAction(this, action);
		}

		public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
		{
			Action action = new Action(() =>
			{
				// Shows the count of entries returned by UserConfigBusiness.GetUserDirs; for
				// example, 3 dirs give "备份客户数：3".
				this.khsLab.Text = "备份客户数：" + UserConfigBusiness.GetUserDirs().Count;
				if (eventArgs.Data.Message.LoginType == LoginTypeEnum.ExistCardAndClient)
				{
					LoginFinish();
				}
			});
			InvokeHelper.InvokeAction(this, action);
		}

		/// <summary>
		/// Called only from inside an invoked action, so it touches controls directly. It is the
		/// inverse of the connecting state: spinner hidden and stopped, every other body child
		/// shown.
		/// </summary>
		public void LoginFinish()
		{
			this.peoplePb.Enabled = true;
			this.loadingCircle.Active = false;
			this.loadingCircle.Visible = false;
			kpPbBtn.Enabled = true;
			fpglBtn.Enabled = true;
			foreach (Control conl in this.badyPanle.Controls)
			{
				if (conl is LoadingCircle)
				{
					conl.Visible = false;
				}
				else
				{
					conl.Visible = true;
				}
			}
			kpPbBtn.Image = Resources.立即开票按钮;//Normal
			fpglBtn.Image = Resources.发票管理;//Normal
		}

		public void HandleReplyUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
		{
			// Any login type other than ExistCardAndClient first resets the panel to the
			// disconnected look. A non-Default type still sets the company label from skpxx
			// afterwards.
			if (eventArgs.Data.Message.LoginType!= LoginTypeEnum.ExistCardAndClient)
			{
				ShowDisConnetSate(false);
			}
			// For LoginTypeEnum.Default the action never reads skpxx, so a missing RegSkpxx is not
			// touched on that path.
			T_RegSkpxx skpxx = eventArgs.Data.Message.RegSkpxx;
			Action action = new Action(() =>
			{
				if (eventArgs.Data.Message.LoginType == LoginTypeEnum.Default)
				{
					skpFpInfromControl.SetUnKnowState();
				}
				else
				{
					complyLab.Text = skpxx.nsrmc;
				}
			});
			InvokeHelper.InvokeAction(this, action);
		}
		//立即开票
		private void kpPb_Click(object sender, EventArgs e)
		{
			string exeFile = CszsParamConfig.KpAppDir + "\\kp.exe";

			if (Directory.Exists(CszsParamConfig.KpAppDir))
			{
				// An existing KpAppDir with fewer than 10 files is treated as a broken install and
				// stops here with the message.
				if (Directory.GetFiles(CszsParamConfig.KpAppDir).Length < 10)
				{
					//代表安装的程序损坏了
					NotifacionHelper.SellaViaMessageBox(this, "如果您机器之前已经安装过开票软件，请先进行开票软件迁移操作或开票软件重装后，再进行开票");
					return;
				}
			}
			//检查程序是否存在
			if (!File.Exists(exeFile))
			{
				// A missing KpAppDir skips the file-count test above and stops here, because
				// kp.exe cannot exist.
				NotifacionHelper.SellaViaMessageBox(this, "如果您机器之前已经安装过开票软件，请先进行开票软件迁移操作或开票软件重装后，再进行开票");
				return;
			}

			#region 检查是否可以打开
			bool isOp = true;
			// An empty list means no invoicing databases need backup. The user is then offered the
			// migration dialog; declining the prompt still lets the launch go ahead.
			List<string> needDirs = KpBuckUpBusiness.GetNeedBuckDbDir(CszsParamConfig.KpAppDir);
			//如果没有需要备份的数据库，那么就认为是从没有开过票
			if (needDirs.Count == 0)
			{

				if (NotifacionHelper.SellaViaMessageBox(this, "如果您机器之前已经安装过开票软件，请先进行开票软件迁移操作后再进行立即开票,你是否要进行迁移操作？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
					== DialogResult.Yes)
				{
					MoveKpDataForm moveKpDataForm = new MoveKpDataForm();
					// Only a migration dialog that returns something other than OK cancels the
					// launch.
					if (moveKpDataForm.ShowDialog() != DialogResult.OK)
					{
						isOp = false;
					}
					moveKpDataForm.Dispose();
				}
			}
			#endregion
			if (!isOp)
			{
				return;
			}
			// Parameters are checked against the current login before the exe starts; then
			// LoadKpVersionEvent is raised and the parent form is minimized.
			KpAppBussiness.CheckKpParamer(StartFormPluginHost.GetSingleton().SkpLogin);
			ProcessHelper.StartAppByExeMode(exeFile, "");
			//启动客户端后，立即加载开票软件，这里有点滞后
			if (LoadKpVersionEvent != null)
			{
				LoadKpVersionEvent(this, new EventBrokerArgs<bool>(new MessageData<bool>(true)));
			}

			// 缩小所在窗体
			this.ParentForm.WindowState = FormWindowState.Minimized;
			// Taken out of the taskbar as well, so the minimized window no longer shows there.
			this.ParentForm.ShowInTaskbar = false;
		}

		//发票管理
		private void fpglBtn_Click(object sender, EventArgs e)
		{
			StartFormPluginHost.GetSingleton().NavigationToModule("发票管理", null);
		}
		public void PubRequestFpXx()
		{
			this.skpFpInfromControl.Visible = false;
			// The event is raised on a thread pool thread, so subscribers run off the UI thread.
			// The control stays hidden until HandleTaxDisFpInforData makes it visible again.
			ThreadPool.QueueUserWorkItem((a) =>
			{
				if (RequestTaxDisFpInforEvent != null)
				{
					UserLoginMode skpLogin = StartFormPluginHost.GetSingleton().SkpLogin;
					RequestTaxDisFpInforEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(skpLogin)));
				}
			});
		}

		/// <summary>
		/// 用户请求税控盘发票消息
		/// </summary>
		public event EventHandler<EventBrokerArgs<UserLoginMode>> RequestTaxDisFpInforEvent;

		public void HandleTaxDisFpInforData(object sender, EventBrokerArgs<GpxxJssjcxWarperMode> eventArgs)
		{
			UserLoginMode skpLogin = StartFormPluginHost.GetSingleton().SkpLogin;
			// Replies are ignored unless the current login is ExistCardAndClient, so a reply that
			// arrives after unplugging changes nothing.
			if (skpLogin == null || skpLogin.LoginType != LoginTypeEnum.ExistCardAndClient)
			{
				return;
			}
			DateTime canCancelTime = new DateTime();
			DateTime now = DateTime.Now;
			// canCancelTime is the last millisecond of the current month: on 15 March it becomes 1
			// March, then 1 April minus 1 ms, which is 31 March 23:59:59.999.
			canCancelTime = new DateTime(now.Year, now.Month, 1);
			//得到本月的结束时间
			canCancelTime = canCancelTime.AddMonths(1).AddMilliseconds(-1);

			Action action = new Action(() =>
			{
				this.skpFpInfromControl.Visible = true;
				List<string> fplxs = skpLogin.Fplxdms;

				this.skpFpInfromControl.LoadTaxDiscInfro(eventArgs.Data.Message, fplxs);
				// With one entry per type in Fplxdms, state 1 needs every kpjzsj to be at or after
				// canCancelTime. For example, two types both at 15 April in March give 1, and one
				// at 10 March gives 2.
				if (eventArgs.Data.Message.FpGpXxs.Count == skpLogin.Fplxdms.Count)
				{
					if (eventArgs.Data.Message.FpGpXxs.Find(p => p.kpjzsj < canCancelTime) == null)
					{
						//已清卡
						SetIsClearCard(1);
					}
					else
					{
						//未清卡
						SetIsClearCard(2);
					}
				}
				else
				{
					// When the counts differ, any early kpjzsj still gives 2. Otherwise the state
					// stays unknown (0), because the missing types cannot be checked.
					if (eventArgs.Data.Message.FpGpXxs.Find(p => p.kpjzsj < canCancelTime) != null)
					{
						//未清卡
						SetIsClearCard(2);
					}
					else
					{
						SetIsClearCard(0);
					}
				}
			});
			InvokeHelper.InvokeAction(this, action);
		}

		//查看026发票
		private void fp026PayBtn_Click(object sender, EventArgs e)
		{
			StartFormPluginHost.GetSingleton().NavigationToModule("服务费发票获取", null);
		}

		public event EventHandler<EventBrokerArgs<bool>> LoadKpVersionEvent;



		private void lookWeixinQrcodeLab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			using (WeixinQrcodeForm weixinQrcodeForm = new WeixinQrcodeForm())
			{
				weixinQrcodeForm.ShowDialog();
			}
		}

		private void lookWeixinQrcodeLab_MouseEnter(object sender, EventArgs e)
		{
			// The guard stops repeated MouseEnter events from opening a second preview form.
			if (weixinQrcodeForm == null)
			{
				weixinQrcodeForm = new WeixinQrcodeForm();
				weixinQrcodeForm.Show();
			}

		}
		private void lookWeixinQrcodeLab_MouseLeave(object sender, EventArgs e)
		{
			if (weixinQrcodeForm != null)
			{
				// Close errors are ignored, and the field is always cleared so that the next hover
				// creates a fresh form.
				try
				{
					weixinQrcodeForm.Close();
				}
				catch (Exception)
				{
				}
				weixinQrcodeForm = null;
			}
		}

		//执行缴费
		public void PayServer(UserLoginMode skpLogin, string jfbz)
		{
			Action action = new Action(() =>
			{
				// Shown modally on the UI thread, then disposed once it closes.
				DoRushServerPayForm rushServerPayForm = new DoRushServerPayForm(skpLogin,jfbz);
				rushServerPayForm.ShowDialog();
				rushServerPayForm.Dispose();
			});
			InvokeHelper.InvokeAction(this, action);
		}

		public void HandleSystemNoticeSure(object sender, EventBrokerArgs<UseNotifactionMode> eventArgs)
		{
			UserLoginMode skpLogin = StartFormPluginHost.GetSingleton().SkpLogin;
			// Acts only on a notice for the current inserted-disc login; if no disc is logged in,
			// nothing is shown.
			if (skpLogin==null|| skpLogin.LoginType==LoginTypeEnum.Default|| eventArgs.Data.Message.UserLogin!= skpLogin)
			{
				//当前没有插盘的时候不提示
				return;
			}
			if (eventArgs.Data.Message.Notifaction.Subject!="缴费通知服务")
			{
				return;
			}
			// PayServer is called only when CheckAndPubJftz returns true for Fwfcj; the notice
			// path passes "1", while the manual payLab click passes "2".
			if(RushServerPayBusiness.CheckAndPubJftz(skpLogin.Fwfcj))
			{
				PayServer(skpLogin, "1");
			}
		}

		public void PayQuery()
		{
			StartFormPluginHost.GetSingleton().NavigationToModule("支付查询", null);
		}

		private void payLab_Click(object sender, EventArgs e)
		{
			UserLoginMode skpLogin = StartFormPluginHost.GetSingleton().SkpLogin;
			if (skpLogin == null||skpLogin.LoginType== LoginTypeEnum.Default)
			{
				NotifacionHelper.SellaViaMessageBox(this, "当前未插盘或者系统暂未检测到你需要缴费！");
				return;
			}
			PayServer(skpLogin, "2");
		}

		private void payQueryLab_Click(object sender, EventArgs e)
		{
			UserLoginMode skpLogin = StartFormPluginHost.GetSingleton().SkpLogin;
			// Needs the same login check as payLab_Click before it navigates to the query module.
			if (skpLogin == null || skpLogin.LoginType == LoginTypeEnum.Default)
			{
				NotifacionHelper.SellaViaMessageBox(this, "当前未插盘！");
				return;
			}
			PayQuery();
		}
	
	}
}
