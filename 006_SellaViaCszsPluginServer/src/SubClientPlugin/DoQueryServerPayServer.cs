/*
 * Serves two broker requests: fetching a payment QR code and querying whether a payment went
 * through. Each path builds a request object, sends it synchronously, and casts the reply to its
 * typed wrapper and decodes it on success. On failure it builds a wrapper with result false and
 * the server message. The wrapper is then published through the matching event, so subscribers get
 * a reply whether the server succeeded or failed. If anything throws along the way, the handler
 * logs a warning and publishes nothing.
 */
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.Cszs.Business.HttpSysData;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.RushServerPay;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.Mode.RushServerPay;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment;
using SellaVia.NetSocket.Util;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using NLog;
using System;
using System.Windows.Forms;

namespace SellaVia.Cszs.PluginServer.SubClientPlugin
{
    /// <summary>
    /// 支付服务：获取支付二维码，查询缴费结果
    /// </summary>
    [PluginInfo("支付服务", PluginType.SubClient, "1.0.0.0", "dev", true, 1, true)]
    public class DoQueryServerPayServer : ISubClientPlugin, ISubscriberRequstPaymentQrCode, ISubscriberQueryPagePayment, IPublisherReturnPaymentResult, IPublisherReturnPayment, IPublisherDowServicePayPdf
    {
        public AbstractPluginHost PluginHost { get; set; }

        public PluginInfoAttribute PluginInfo { get; set; }

        public event EventHandler<EventBrokerArgs<PaymentRePlyWarper>> ReturnPaymentEvent;
        public event EventHandler<EventBrokerArgs<SelectPaymentWarper>> ReturnReturnPaymentResultEvent;

        /// <summary>
        /// Entry point from the broker. Exceptions from RequestEwm stop here as warnings, so no
        /// ReturnPaymentEvent is raised for that request.
        /// </summary>
        public void HandleRequstPaymentQrCode(object sender, EventBrokerArgs<PaymentQrCodeRequestMode> eventArgs)
        {
            try
            {
                RequestEwm(eventArgs.Data.Message);
            }
            catch (Exception ex)
            {
                this.PluginHost.Logger.Warn("获取获取二维码异常：" + ex.ToString());
            }
        }


        /// <summary>
        /// 获取二维码
        /// </summary>
        /// <param name="paymentQrCodeRequestRquest"></param>
        public void RequestEwm(PaymentQrCodeRequestMode paymentQrCodeRequestRquest)
        {
            PaymentRePlyWarper paymentRePlyWarper = null;

            DoPayment doPayment = new DoPayment(paymentQrCodeRequestRquest);
            ReplyWarper replyWarper = doPayment.SendRequest();
            this.PluginHost.Logger.Info("获取二维码:" + JsonConvert.SerializeObject(paymentQrCodeRequestRquest));

            // The cast below assumes SendRequest hands back a PaymentRePlyWarper when result is
            // true. If it does not, the InvalidCastException is caught by the handler.
            if (replyWarper.result)
            {
                paymentRePlyWarper = (PaymentRePlyWarper)replyWarper;
                paymentRePlyWarper.DecodeData();
            }
            else
            {
                // Substitutes an empty wrapper carrying only the failure flag and the server
                // message, so subscribers can read result and msg either way.
                paymentRePlyWarper = new PaymentRePlyWarper();
                paymentRePlyWarper.result = false;
                paymentRePlyWarper.msg = replyWarper.msg;
            }
            // Logged after DecodeData, so the log shows the decoded reply rather than the raw one.
            this.PluginHost.Logger.Info("获取二维码:" + JsonConvert.SerializeObject(paymentRePlyWarper));

            //返回结果
            this.InformPayment(paymentRePlyWarper);
        }

        /// <summary>
        /// 查询是否缴费成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleQueryPagePayment(object sender, EventBrokerArgs<QueryRushServerPayRequestMode> eventArgs)
        {
            // Failures are logged rather than rethrown, so other subscribers to the same query
            // event are not interrupted by this plugin.
            try
            {
                this.QueryPayResult(eventArgs.Data.Message);
            }
            catch (Exception ex)
            {
                this.PluginHost.Logger.Warn("查询缴费结果异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// Same request, cast, and decode pattern as RequestEwm, but for the payment status lookup.
        /// The outcome is published through ReturnReturnPaymentResultEvent.
        /// </summary>
        public void QueryPayResult(QueryRushServerPayRequestMode queryRushServerPayRequestMode)
        {
            SelectPaymentWarper selectPaymentWarper = null;
            //支付
            DoSelectPayment doPayment = new DoSelectPayment(queryRushServerPayRequestMode);
            ReplyWarper replyWarper = doPayment.SendRequest();
            if (replyWarper.result)
            {
                selectPaymentWarper = (SelectPaymentWarper)replyWarper;
                selectPaymentWarper.DecodeData();
            }
            else
            {
                selectPaymentWarper = new SelectPaymentWarper();
                selectPaymentWarper.result = false;
                // The failure text is prefixed with "查询失败！" ("query failed!") ahead of the server
                // message.
                selectPaymentWarper.msg = "查询失败！" + replyWarper.msg;
            }
            // Logs the reply object returned by SendRequest, not the substituted wrapper built on
            // failure.
            this.PluginHost.Logger.Info("查询支付结果:" + JsonConvert.SerializeObject(replyWarper));
            this.InformSelectPayment(selectPaymentWarper, queryRushServerPayRequestMode.pzxh);
        }

        /// <summary>
        /// 通知消息
        /// </summary>
        /// <param name="payment"></param>
        private void InformPayment(PaymentRePlyWarper payment)
        {
            MessageData<PaymentRePlyWarper> t = new MessageData<PaymentRePlyWarper>();
            t.Message = payment;
            // With no subscribers, the reply is discarded without error.
            if (ReturnPaymentEvent != null)
            {
                this.ReturnPaymentEvent(this, new EventBrokerArgs<PaymentRePlyWarper>(t));
            }
        }

        /// <summary>
        /// 缴费通知
        /// </summary>
        /// <param name="selectPayWarper"></param>
        /// <param name="pzxh">业务回传主键,开票返回分票请求时传入的分票代码</param>
        private void InformSelectPayment(SelectPaymentWarper selectPayWarper, string pzxh)
        {
            // Wraps the result in MessageData as the broker expects. The pzxh argument is accepted
            // but is not placed in the message.
            MessageData<SelectPaymentWarper> t = new MessageData<SelectPaymentWarper>();
            t.Message = selectPayWarper;
            if (ReturnReturnPaymentResultEvent != null)
            {
                this.ReturnReturnPaymentResultEvent(this, new EventBrokerArgs<SelectPaymentWarper>(t));
            }
        }
        public event EventHandler<EventBrokerArgs<DownServerPayPdf>> DowServicePayPdfEvent;
    }




}
