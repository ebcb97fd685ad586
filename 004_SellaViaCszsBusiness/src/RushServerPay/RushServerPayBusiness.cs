/*
 * Builds payment requests for one T_RegSkpxx record, sends them and reads the replies. It covers
 * querying a payment by pzxh, creating a payment request signed with a MAC, loading the T_Fwfcj
 * settings and deciding whether the notice window before their end date has opened.
 * LoadWebSetingFwfcj stores the parsed settings on UserLoginMode.Fwfcj and saves them, and
 * GetArmTime reads that field back. Failed requests come back as a false result or a null return
 * with a message, not as exceptions.
 */
using SellaVia.Cszs.Business.HttpSysData;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Common.Util.Helpers;
using System;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.Business.RushServerPay
{
    public class RushServerPayBusiness
    {
        /// <summary>
        /// Joins nsrsbh and skpbh with an underscore, so "A" and "B" give "A_B".
        /// </summary>
        public static string GetSbbh(T_RegSkpxx skpxx)
        {
            return skpxx.nsrsbh + "_" + skpxx.skpbh;
        }

        /// <summary>
        /// Unlike CreatePaymentMode, this request carries an empty sbbh and no mac.
        /// </summary>
        public static QueryRushServerPayRequestMode CreateSelectPayment(T_RegSkpxx skpxx, string pzxh)
        {
            QueryRushServerPayRequestMode payRequestMode = new QueryRushServerPayRequestMode();
            payRequestMode.nsrsbh = skpxx.nsrsbh;
            payRequestMode.skpbh = skpxx.skpbh;
            payRequestMode.sbbh = "";
            payRequestMode.rjbh = "CSZS2017";
            payRequestMode.pzxh = pzxh;
            return payRequestMode;
        }

        public static PaymentQrCodeRequestMode CreatePaymentMode(T_RegSkpxx regSkpxx, string endDateTime, string je, string zflx)
        {
            PaymentQrCodeRequestMode payRequestMode = new PaymentQrCodeRequestMode();
            payRequestMode.nsrsbh = regSkpxx.nsrsbh;
            payRequestMode.skpbh = regSkpxx.skpbh;
            payRequestMode.swjgdm = regSkpxx.swjgdm;
            payRequestMode.zflx = zflx;
            payRequestMode.sfsyzcm = "0";
            payRequestMode.rjbh = "CSZS2017";
            payRequestMode.kssj = "";
            payRequestMode.sbbh = GetSbbh(regSkpxx);
            payRequestMode.jssj = endDateTime;
            payRequestMode.je = je;

            // The MAC is the MD5 of these fields joined in this fixed order, plus a constant
            // suffix. swjgdm, sfsyzcm and sbbh are not covered, and changing any covered field
            // after this point means the mac must be computed again. kssj is always empty here, so
            // it adds nothing to the string.
            string md5Ori = payRequestMode.nsrsbh + payRequestMode.skpbh + payRequestMode.zflx + payRequestMode.rjbh + payRequestMode.kssj + payRequestMode.jssj + payRequestMode.je + "00001111";
            payRequestMode.mac = CheckHelper.GetMd5HashFromStr(md5Ori);

            return payRequestMode;
        }


        /// <summary>
        /// Sends the query built by CreateSelectPayment. On success the reply is cast to
        /// SelectPaymentWarper, so DoSelectPayment must return that subtype, and DecodeData runs
        /// before the reply is handed back. On failure a new wrapper with result false carries the
        /// reply message behind a fixed prefix, so the caller gets an object to check either way.
        /// </summary>
        public static SelectPaymentWarper QueryPayResult(T_RegSkpxx skpxx, string pzxh)
        {
            QueryRushServerPayRequestMode payRequestMode = CreateSelectPayment(skpxx, pzxh);

            SelectPaymentWarper paymentMode = null;
            DoSelectPayment GetCode = new DoSelectPayment(payRequestMode);
            ReplyWarper reply = GetCode.SendRequest();

            if (reply.result)
            {
                paymentMode = (SelectPaymentWarper)reply;
                paymentMode.DecodeData();

            }
            else
            {
                paymentMode = new SelectPaymentWarper();
                paymentMode.result = false;
                paymentMode.msg = "查询失败！" + reply.msg;
            }
            return paymentMode;
        }

        /// <summary>
        /// Adds jgsj steps of the unit chosen by jgdw to LasTimeServerPayCj; units 0 to 3 are 1,
        /// 60, 3600 and 86400 seconds. For jgdw 2 and jgsj 3 that is 3 × 3600 = 10800 seconds,
        /// three hours later. Any other jgdw leaves the step at 0 and returns LasTimeServerPayCj
        /// unchanged. userLogin.Fwfcj must be set before this is called.
        /// </summary>
        public static DateTime GetArmTime(UserLoginMode userLogin)
        {
            T_Fwfcj fwfcj = userLogin.Fwfcj;
            int jg = 0;
            if (fwfcj.jgdw == 0)
            {
                jg = 1;
            }
            else if (fwfcj.jgdw == 1)
            {
                jg = 60;
            }
            else if (fwfcj.jgdw == 2)
            {
                jg = 3600;
            }
            else if (fwfcj.jgdw == 3)
            {
                jg = 60 * 60 * 24;
            }

            DateTime newDatetime = userLogin.LasTimeServerPayCj.AddSeconds(jg * fwfcj.jgsj);
            return newDatetime;
        }

        /// <summary>
        /// Returns null with error set when the request fails, when the reply has no data or when
        /// jssj is empty. Otherwise it builds a T_Fwfcj from the decoded data, stores it on
        /// userLogin.Fwfcj and saves it through UserConfigBusiness.SaveServerPay before returning
        /// it. error is written only on the null paths.
        /// </summary>
        public static T_Fwfcj LoadWebSetingFwfcj(UserLoginMode userLogin, ref string error)
        {
            T_RegSkpxx regSkpxx = userLogin.RegSkpxx;
            DoRushServerPay doSelectPayment = new DoRushServerPay(regSkpxx.swjgdm, regSkpxx.nsrsbh, regSkpxx.skpbh);

            ReplyWarper reply = doSelectPayment.SendRequest();
            if (reply.result == false)
            {
                error = "查询结果：" + reply.msg;
                return null;
            }
            var paymentMode = (RushServerPayReplyWarper)reply;
            paymentMode.DecodeData();

            if (paymentMode.data == null)
            {
                error = "数据为空";
                return null;
            }
            else if (string.IsNullOrEmpty(paymentMode.data.jssj))
            {
                error = "结束时间为空";
                return null;
            }
            else
            {
                // Dashes are removed first, so both a dashed and a plain eight-digit
                // year-month-day string parse. Any other shape throws FormatException, which is
                // not caught here.
                DateTime jssj = DateTime.ParseExact(paymentMode.data.jssj.Replace("-", ""), "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                T_Fwfcj fwfcj = new T_Fwfcj();
                fwfcj.jssj = jssj;

                // kssj is optional; when it is absent the field keeps its default value.
                if (!string.IsNullOrEmpty(paymentMode.data.kssj))
                {
                    fwfcj.kssj = DateTime.ParseExact(paymentMode.data.kssj.Replace("-", ""), "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                }
                fwfcj.tqtsts = paymentMode.data.tqtsts;
                fwfcj.jgsj = paymentMode.data.jgsj;
                fwfcj.jgdw = paymentMode.data.jgdw;
                fwfcj.tsnr = paymentMode.data.tsnr;
                // je is divided by 100 on the way in, so 1500 in the reply is stored as 15.
                fwfcj.je = paymentMode.data.je / 100;
                fwfcj.tsjf = paymentMode.data.tsjf;

                userLogin.Fwfcj = fwfcj;
                UserConfigBusiness.SaveServerPay(userLogin, userLogin.Fwfcj);

                return fwfcj;
            }
        }


        /// <summary>
        /// True once the current time reaches jssj minus tqtsts days; with tqtsts 3, that is from
        /// three days before jssj onward. A null object or an unset jssj (DateTime.MinValue)
        /// returns false, which also stops AddDays from going below the smallest DateTime.
        /// </summary>
        public static bool CheckAndPubJftz(T_Fwfcj fwfcj)
        {
            if (fwfcj == null || fwfcj.jssj == DateTime.MinValue) return false;

            DateTime alarmTime = fwfcj.jssj.AddDays(-1 * fwfcj.tqtsts);
            if (alarmTime <= DateTime.Now)
            {
                return true;
            }
            return false;

        }
    }
}
