/*
 * Handles registration requests for the connected device record. HandleRequestRegSkp runs
 * CheckIsRegisterAndIsSetUp up to three times. That check publishes the record to the plugin host,
 * then looks up a stored registration by skpbh and nsrsbh. With no stored registration it tries
 * AutoRegister, or else raises RequestAuthorSetSkpkl and reads back returncode. With a stored
 * registration it imports the registration data and runs a JKSJCX query, offering retries by
 * dialog. SetUp then gathers JKSJCX replies for types 004, 007 and 026 into FpKjConst.FplxdmJksjs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
	[PluginInfo("开票验证服务", PluginType.MainClientPlugin, "1.0.0.0", "devteam", true, 1, true, true)]
	public class RequestRegSkpAuthorizationServer : ISubClientPlugin, IPlugin, IPublisherSetSkpkl, IRegisterEvent, ISubscriberRequestRegSkp, IPublisherAuthorSetSkpkl
	{
		public PluginInfoAttribute PluginInfo { get; set; }
		public AbstractPluginHost PluginHost { get; set; }

		public event EventHandler<EventBrokerArgs<T_RegSkpxx>> RequestAuthorSetSkpkl;

		public event EventHandler<EventBrokerArgs<bool>> RequestSetSkpkl;

		public void HandleRequestRegSkp(object sender, EventBrokerArgs<T_RegSkpxx> eventArgs)
		{
			string error = "";
			// Up to three attempts, leaving the loop on the first success. After each failure the
			// message gets code HYEx97 and the error text, and RequestAuthorSetSkpkl is raised
			// wrapping eventArgs.Data.Message before the next attempt.
			for (int i = 0; i < 3; i++)
			{
				if (!CheckIsRegisterAndIsSetUp(eventArgs.Data.Message, ref error))
				{
					eventArgs.Data.Message.returncode = "HYEx97";
					eventArgs.Data.Message.returnmsg = error;
				}
				else
					break;
				if (RequestAuthorSetSkpkl != null)
					RequestAuthorSetSkpkl(this, new EventBrokerArgs<T_RegSkpxx>(new MessageData<T_RegSkpxx>(eventArgs.Data.Message)));
			}
		}

		public bool CheckIsRegisterAndIsSetUp(T_RegSkpxx connectSkpxx, ref string eror)
		{
			string returnmsg = "";
			string returncode = "";
			// Set before anything else because RegisterSkp in SkpKpRpcServer, reached through
			// AutoRegister, reads this record back as ConnectSkpxx.
			ImportInvoicePluginHost.GetSingleton().ConnectSkpxx = connectSkpxx;
			// Stored registrations are keyed as skpbh, underscore, nsrsbh. For example, skpbh A1
			// and nsrsbh B2 give "A1_B2", the same Id form that RegisterSkp assigns.
			var regSkpxx = SkpRegisterBusiness.GetSkpxx(connectSkpxx.skpbh + "_" + connectSkpxx.nsrsbh);
			if (regSkpxx != null)
			{
				// The incoming password replaces the stored one before UpdateSkpData is given the
				// incoming record.
				regSkpxx.skpkl = connectSkpxx.skpkl;
				regSkpxx.UpdateSkpData(connectSkpxx);
			}
			if (regSkpxx == null)
			{
				// Without keypwd no automatic registration is tried. A failed AutoRegister also
				// falls through to asking subscribers.
				if (!string.IsNullOrEmpty(connectSkpxx.keypwd))
				{
					string errorxx = AutoRegister(connectSkpxx);
					if (string.IsNullOrEmpty(errorxx))
					{
						eror = "";
						return true;
					}
				}
				if (RequestAuthorSetSkpkl != null)
					RequestAuthorSetSkpkl(this, new EventBrokerArgs<T_RegSkpxx>(new MessageData<T_RegSkpxx>(connectSkpxx)));
				// returncode is read from connectSkpxx after the event. Only "00000000" counts as
				// success and leads to SetUp with the incoming record.
				if (connectSkpxx.returncode == "00000000")
				{
					SetUp(connectSkpxx.GetAllFplxdms(), connectSkpxx);
					eror = "";
					return true;
				}
				else
				{
					eror = "未注册";
					return false;
				}
			}
			DateTime dqsjx = DateTime.MinValue;
			if (!SkpAccessHelper.ImportRegisterSkp(regSkpxx.zcsj, regSkpxx.ProductCode, regSkpxx.skpkl, ref returncode, ref returnmsg, ref dqsjx))
				return false;
			// Each pass queries with the first three characters of the stored fplxdm. On success,
			// credentials and server settings from the stored registration are copied onto
			// connectSkpxx for the caller. On failure, Retry loops again only while CheckIsConnect
			// returns true, and Cancel returns false.
			do
			{
				var jksjcxReply = AccessSkpHelper.GetJKSJCXReply(regSkpxx.nsrsbh, regSkpxx.skpbh, regSkpxx.fplxdm.Substring(0, 3), regSkpxx.skpkl, regSkpxx.keypwd);
				if (jksjcxReply.returncode != "00000000")
				{
					eror = jksjcxReply.returnmsg;
					PluginHost.PubSysMessage("访问税控盘错误：" + jksjcxReply.returnmsg);
				}
				else
				{
					SetUp(connectSkpxx.GetAllFplxdms(), regSkpxx);
					connectSkpxx.skpkl = regSkpxx.skpkl;
					connectSkpxx.keypwd = regSkpxx.keypwd;
					connectSkpxx.qykhhzh = regSkpxx.qykhhzh;
					connectSkpxx.qydzdh = regSkpxx.qydzdh;
					connectSkpxx.svrIp = regSkpxx.svrIp;
					connectSkpxx.svrPort = regSkpxx.svrPort;
					connectSkpxx.RunType = regSkpxx.RunType;
					connectSkpxx.zcsj = regSkpxx.zcsj;
					PluginHost.Logger.Info("税控盘注册密码验证成功...");
					return true;
				}
				if (NotifacionHelper.SellaViaMessageBox("税控盘注册密码验证失败：" + eror +
						",未变更过税控盘口令,请点重试,如果变更过Usb口与税控盘的连接，请重启程序后再试,反之点取消，重新注册税控盘！", "提示", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question) ==
					DialogResult.Retry)
				{
				}
				else return false;
			} while (SkpAccessHelper.CheckIsConnect());
			// Reached when Retry was chosen but the connection check then failed.
			return false;
		}

		/// <summary>
		/// Builds a registration with Data null, empty address fields, DataVersion "2" and RunType
		/// 6, and passes it to the host's SysServer. Returns an empty string on reply code "0",
		/// after saving the system config. Otherwise it returns the reply message or the exception
		/// text.
		/// </summary>
		public string AutoRegister(T_RegSkpxx connectSkpxx)
		{
			NewRegSkpMode newRegSkp = new NewRegSkpMode();
			newRegSkp.Nsrsbh = connectSkpxx.nsrsbh;
			newRegSkp.Skpbh = connectSkpxx.skpbh;
			newRegSkp.Data = null;
			newRegSkp.Keypwd = connectSkpxx.keypwd;
			newRegSkp.Skpkl = connectSkpxx.skpkl;

			newRegSkp.DataVersion = "2";
			newRegSkp.Qydzdh = "";
			newRegSkp.Qykhhzh = "";
			newRegSkp.RunType = 6;
			newRegSkp.ProductCode = IskpParamConfig.GetProductCode();
			// The four FpKjConst lockers and the API lock are all held during registration. Other
			// code taking several of these must use the same order to avoid deadlock.
			lock (FpKjConst.Kp004Locker)
			{
				lock (FpKjConst.Kp026Locker)
				{
					lock (FpKjConst.Kp007Locker)
					{
						lock (FpKjConst.Kp025Locker)
						{
							lock (BaseSkpHelper.apiLockHelper)
							{
								try
								{
									var reply = ImportInvoicePluginHost.GetSingleton().SysServer.RegisterSkp(newRegSkp);
									if (reply.Returncode == "0")
									{
										ImportInvoicePluginHost.GetSingleton().SystemConfig.SaveFile();
										return "";
									}
									return reply.Returnmsg;
								}
								catch (Exception e)
								{
									return "加载失败" + e.Message;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// FplxdmJksjs is cleared first and assigned only at the end, so readers see null during
		/// the queries, never a partial list. Types other than 004, 007 and 026 are skipped, so
		/// [004, 025, 026] yields two replies. Each type is queried until it succeeds. Cancelling
		/// the dialog ends the process, and each retry first raises RequestAuthorSetSkpkl with
		/// regSkpxx.
		/// </summary>
		public void SetUp(List<string> fplxdms, T_RegSkpxx regSkpxx)
		{
			FpKjConst.FplxdmJksjs = null;
			var jksjList = new List<JKSJCXReply>();
			foreach (var fplxdmx in fplxdms)
			{
				if (!(fplxdmx == "004" || fplxdmx == "007" || fplxdmx == "026"))
					continue;
				JKSJCXReply jksjcxReply = null;
				while (true)
				{
					jksjcxReply = AccessSkpHelper.GetJKSJCXReply(regSkpxx.nsrsbh, regSkpxx.skpbh, fplxdmx, regSkpxx.skpkl, regSkpxx.keypwd);
					if (jksjcxReply.returncode == "00000000")
					{
						jksjList.Add(jksjcxReply);
						break;
					}
					if (NotifacionHelper.SellaViaMessageBox(Fplxdm.GetFplxmcJc(fplxdmx) + "监控数据查询失败,错误原因：" + jksjcxReply.returncode + jksjcxReply.returnmsg + "\r\n" +
							"是否重试,如果变更过Usb口与税控盘的连接，请重启程序后再试!取消重试将会关闭当前程序！", "提示",
						MessageBoxButtons.RetryCancel, MessageBoxIcon.Information) != System.Windows.Forms.DialogResult.Retry)
					{
						Environment.Exit(0);
					}
					if (RequestAuthorSetSkpkl != null)
						RequestAuthorSetSkpkl(this, new EventBrokerArgs<T_RegSkpxx>(new MessageData<T_RegSkpxx>(regSkpxx)));
				}
			}
			FpKjConst.FplxdmJksjs = jksjList;
		}
	}
}
