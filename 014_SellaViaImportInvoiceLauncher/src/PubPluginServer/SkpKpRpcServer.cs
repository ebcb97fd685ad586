/*
 * Serves device registration and tracks submitted requests. Start makes this instance the host's
 * SysServer and opens a named-pipe WCF endpoint for KpSystemWcfServer on a thread-pool thread.
 * RegisterSkp imports registration data for the record held as ConnectSkpxx and checks it with a
 * JKSJCX query. On success it persists the record through SkpRegisterBusiness and raises
 * RestartServerEvent. HandleReplySkpKp removes answered requests from the shared InSkpKpQueues by
 * request id. A minute tick refreshes an access token for logged-in users whose fplxdm includes
 * 026.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEvent;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx;
using SellaVia.SkpSdkApi.Dzfp026Api.ApiHelper;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Common.Util.Wcf;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Common.UpdateCore.Core;

namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
	[PluginInfo("开票路由服务", PluginType.MainClientPlugin, "1.0.0.0", "devteam", true, 1, true, true)]
	public class SkpKpRpcServer : IPubServerPlugin, IPlugin, ISkpWcfServer, ISubscriberReplySkpKp, IRegisterEvent, IPublisherRequestSkpKp, IPublisherRestartServer, ISubscriberMinuteTimeTick, IPublisherRequestPush026Fp
	{
		/// <summary>
		/// Static, so all instances share one map keyed by RequestSubmitSkpKp.RequestId. A reply
		/// for an id that is not present is ignored by TryRemove.
		/// </summary>
		public static ConcurrentDictionary<string, SkpKpWarper> InSkpKpQueues =
			new ConcurrentDictionary<string, SkpKpWarper>();

		public static readonly object QueueKpLockHelper = new object();

		public PluginInfoAttribute PluginInfo { get; set; }
		public AbstractPluginHost PluginHost { get; set; }
		public int TimeOut { get; set; }

		/// <summary>
		/// 发起请求
		/// </summary>
		public event EventHandler<EventBrokerArgs<SkpKpWarper>> RequestSkpKpEvent;

		public event EventHandler<EventBrokerArgs<string>> RestartServerEvent;

		public void Start()
		{
			TimeOut = 0;
			// Setting SysServer lets AutoRegister in RequestRegSkpAuthorizationServer reach
			// RegisterSkp. The pipe is registered asynchronously, so Start returns before the
			// endpoint exists.
			ImportInvoicePluginHost.GetSingleton().SysServer = this;
			ThreadPool.QueueUserWorkItem(arg => {
				ServiceRegister.RegisterPipeLine(UpdateParamConfig.NetNamedPipeAddress, new[] { typeof(KpSystemWcfServer) });
			});
		}

		public void Stop()
		{
		}

		/// <summary>
		/// Depends on ConnectSkpxx set by CheckIsRegisterAndIsSetUp. When it is null there is
		/// nothing to register against, and code "1" is returned. Code "0" marks success, which is
		/// the value AutoRegister checks.
		/// </summary>
		public ReplyRegisterSkp RegisterSkp(NewRegSkpMode newRegSkp)
		{
			string retruncode = "";
			string returnmsg = "";
			DateTime dqsj = DateTime.MinValue;
			var connectSkpxx = ImportInvoicePluginHost.GetSingleton().ConnectSkpxx;
			ReplyRegisterSkp reply = new ReplyRegisterSkp();
			if (connectSkpxx == null)
			{
				reply.Returncode = "1";
				reply.Returnmsg = "当前未插盘，或插入多个盘";
				return reply;
			}
			try
			{
				if (!SkpAccessHelper.ImportRegisterSkp(newRegSkp.Data, newRegSkp.ProductCode, connectSkpxx.skpkl, ref retruncode, ref returnmsg, ref dqsj))
				{
					PluginHost.Logger.Warn("税控盘导入失败，" + retruncode + returnmsg);
					reply.Returncode = retruncode;
					reply.Returnmsg = returnmsg;
					// An import that fails with no code is reported as a registration code that is
					// not XML.
					if (string.IsNullOrEmpty(reply.Returncode))
					{
						reply.Returncode = "HYEx97";
						reply.Returnmsg = "注册码格式非法，不是xml格式！";
					}
				}
				else
				{
					connectSkpxx.skpkl = newRegSkp.Skpkl;
					connectSkpxx.keypwd = newRegSkp.Keypwd;
					connectSkpxx.Id = newRegSkp.Skpbh + "_" + newRegSkp.Nsrsbh;
					connectSkpxx.zcsj = newRegSkp.Data;
					connectSkpxx.svrIp = newRegSkp.SvrIp;
					connectSkpxx.svrPort = newRegSkp.SvrPort;
					connectSkpxx.qykhhzh = newRegSkp.Qykhhzh;
					connectSkpxx.qydzdh = newRegSkp.Qydzdh;
					connectSkpxx.ProductCode = newRegSkp.ProductCode;
					connectSkpxx.RunType = newRegSkp.RunType;
					connectSkpxx.dqsj = dqsj;
					ImportInvoicePluginHost.GetSingleton().ConnectSkpxx.skpkl = connectSkpxx.skpkl;
					ImportInvoicePluginHost.GetSingleton().ConnectSkpxx.keypwd = connectSkpxx.keypwd;
					ImportInvoicePluginHost.GetSingleton().ConnectSkpxx.ProductCode = connectSkpxx.ProductCode;
					ImportInvoicePluginHost.GetSingleton().ConnectSkpxx.RunType = connectSkpxx.RunType;
					// The new password and key are checked with a JKSJCX query before anything is
					// persisted. Only "00000000" leads to SkpRegisterBusiness.RegisterSkp and the
					// restart event, while other codes are passed back unchanged.
					var jksjcxReply = AccessSkpHelper.GetJKSJCXReply(connectSkpxx.nsrsbh, connectSkpxx.skpbh, connectSkpxx.fplxdm.Substring(0, 3), newRegSkp.Skpkl, newRegSkp.Keypwd);
					if (jksjcxReply.returncode == "00000000")
					{

						SkpRegisterBusiness.RegisterSkp(connectSkpxx);
						PluginHost.Logger.Info("税控盘导入成功！");
						reply.Returncode = "0";
						reply.Returnmsg = "税控盘导入成功,到期时间：" + dqsj;
						if (RestartServerEvent != null)
							RestartServerEvent(this, new EventBrokerArgs<string>(new MessageData<string>("税控盘检测服务")));
					}
					else
					{
						PluginHost.Logger.Warn("税控盘导入验证错误：" + jksjcxReply.returnmsg + ",如果变更过Usb口与税控盘的连接，请重启程序后再试!");
						reply.Returncode = jksjcxReply.returncode;
						reply.Returnmsg = jksjcxReply.returnmsg;
					}
				}
			}
			catch (Exception ex)
			{
				PluginHost.Logger.Warn("税控盘导入验证错误：" + ex);
				// Any exception becomes a reply with BaseSkpHelper.HyBllExCode and the method
				// name, not a thrown error.
				reply.Returncode = BaseSkpHelper.HyBllExCode;
				reply.Returnmsg = MethodBase.GetCurrentMethod().Name + "处理请求异常:" + ex.Message;
			}
			return reply;
		}


		#region 实现开票服务器
		public bool IsExit()
		{
			return true;
		}

		public void HandleReplySkpKp(object sender, EventBrokerArgs<SkpKpWarper> eventArgs)
		{
			SkpKpWarper skpKp = null;
			// Removes the finished request by its id and discards the removed value.
			InSkpKpQueues.TryRemove(eventArgs.Data.Message.RequestSkpKp.RequestSubmitSkpKp.RequestId, out skpKp);
		}

		public void HandleMinuteTimeTick(object sender, EventBrokerArgs<int> eventArgs)
		{
			// Only the tick equal to AlarmClockMinuteTime.Ticket35Minute triggers
			// LoginGetAccessToken, and every other tick is ignored.
			if (eventArgs.Data.Message == Convert.ToInt32(AlarmClockMinuteTime.Ticket35Minute))
			{
				LoginGetAccessToken(ImportInvoicePluginHost.GetSingleton().SkpLogin);
			}
		}

		/// <summary>
		/// 非026或没有登录信息都直接跳过。
		/// </summary>
		/// <param name="userLogin"></param>
		public void LoginGetAccessToken(UserLoginMode userLogin)
		{
			// Returns early for null users, users without RegSkpxx, and login types other than
			// HyLogin.
			if (userLogin == null || userLogin.RegSkpxx == null || userLogin.LoginType != LoginTypeEnum.HyLogin)
				return;
			// IndexOf matches "026" anywhere in fplxdm, so a value such as "004026" passes.
			if (userLogin.RegSkpxx.fplxdm.IndexOf("026") < 0)
				return;
			string errInfo = "";
			// A false result from RegexCheckHelper is only logged with errInfo.
			if (Fp026WebAccessHelper.RegexCheckHelper(userLogin.RegSkpxx.nsrsbh, ref errInfo) == false)
			{
				PluginHost.Logger.Warn(userLogin.RegSkpxx.nsrsbh + "获取AccessToken失败：" + errInfo);
			}
		}

		#endregion

		#region 落地票log

		public event EventHandler<EventBrokerArgs<Push026FpMode>> RequestPush026FpEvent;

		#endregion
	}
}
