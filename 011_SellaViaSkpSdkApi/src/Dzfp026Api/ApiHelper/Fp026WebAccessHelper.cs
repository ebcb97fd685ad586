/*
 * Talks to a remote e-invoice service over JSON POSTs, first in two authentication stages and then
 * through business calls. SendAccessBuyTokenRequest posts an encrypted, signed request and caches
 * the decrypted openid and app_secret in WeInvoiceApiKeyUrlConfig.AccessBuytoken.
 * SendAccessTokenRequest trades those for an access token, which it caches in
 * WeInvoiceApiKeyUrlConfig.AccessTokenWarper. RegexCheckHelper runs both stages in that order,
 * with retries. Each business call wraps its payload with the cached access_token and a
 * serviceKey, posts it to one shared endpoint and logs the request with the token masked. When a
 * reply is not SUCCESS and its msg reports an expired access_token, IsReCall refreshes the token
 * and the call repeats itself, while exceptions raised inside each try become replies with result
 * ERROR.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.Dzfp026Api.Mode;
using SellaVia.SkpSdkApi.Fp026ExtendApi.Mode;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using Newtonsoft.Json;
using NLog;
using System;
using System.Reflection;
using System.Text;
namespace SellaVia.SkpSdkApi.Dzfp026Api.ApiHelper
{
    public class Fp026WebAccessHelper
    {
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]//引入dll
        static extern int GetDeviceCaps(IntPtr hdc, int Index);
        /// <summary>
        /// 身份验证
        /// </summary>
        /// <param name="nsrsbh">纳税人识别号</param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static bool RegexCheckHelper(string nsrsbh,ref string error)
        {
            // Returns true only when both stages succeed: up to three buy-token attempts and then,
            // if one of them succeeded, up to three access-token attempts, with a 10 ms pause
            // after each failure. error is set on every failure and never cleared, so two failed
            // buy-token tries followed by successes still return true with error holding the
            // second failure message.
            bool isSuccess = false;
            ReplyAccessBuyTokenRootMode buyTokenResult = null;
            for (int i = 0; i < 3; i++)
            {
                //获取accessBuyToken类
                buyTokenResult = Fp026WebAccessHelper.SendAccessBuyTokenRequest(nsrsbh);
                // Only the literal text SUCCESS counts; a successful reply has also stored openid
                // and app_secret in AccessBuytoken, which the second stage reads.
                if (buyTokenResult.result == "SUCCESS")
                {
                    isSuccess = true;
                    break;
                }
                else
                {
                    error = buyTokenResult.msg;
                    LogManager.GetCurrentClassLogger().Warn(nsrsbh+"获取AccessBuyToken失败："+buyTokenResult.msg);
                    System.Threading.Thread.Sleep(10);
                }
            }

            if (isSuccess) {
                // This stage runs only after a successful buy token, so SendAccessTokenRequest has
                // cached credentials and returns a reply object rather than null.
                for (int i = 0; i < 3; i++)
                {
                    //获取AccessToken
                    ReplyAccessTokenRootMode result = Fp026WebAccessHelper.SendAccessTokenRequest();
                    if (result.result == "SUCCESS")
                    {
                        // A SUCCESS here means AccessTokenWarper now holds a token, so the
                        // business calls can be made.
                        return true;
                    }
                    else {
                        error = result.msg;
                        LogManager.GetCurrentClassLogger().Warn(nsrsbh + "获取AccessBuyToken失败：" + result.msg);
                        System.Threading.Thread.Sleep(10);
                    }
                }
            }
            else
            {
                // Reached when every buy-token attempt failed; error takes the last attempt's
                // message, with a fixed text when no reply object is present.
                if (buyTokenResult != null)
                {
                    error = buyTokenResult.msg;
                }
                else
                {
                    error = "获取accessBuyToken失败";
                }
            }
            // Also reached when all three access-token attempts fail, leaving error with the last
            // of their messages.
            return false;
        }
        #region 获取AccessBuyToken类
        /// <summary>
        /// 获取AccessBuyToken类
        /// </summary>
        /// <returns></returns>
        public static ReplyAccessBuyTokenRootMode SendAccessBuyTokenRequest(string nsrsbh)
        {
            // Builds the signed request, encrypts its JSON with EncryptHelper.HyEncrypt and sends
            // it wrapped as one data field; the reply payload comes back encrypted in rows.Data
            // and is decrypted with HyDecrypt.
            RequestAccessBuyTokenMode requestAccessBuyTokenMode = new RequestAccessBuyTokenMode();
            requestAccessBuyTokenMode.nsrsbh = nsrsbh;
            // Next(20, 20) has equal bounds and returns 20, so GetRandomString always receives 20,
            // the length the random field expects; the Minute seed does not change that.
            requestAccessBuyTokenMode.random = RandomHelper.GetRandomString(new Random(DateTime.Now.Minute).Next(20, 20));
            // Unix time in milliseconds as text; it is used both in the signature and as a sent
            // field, so both must carry the same value.
            requestAccessBuyTokenMode.timestamp = DateTimeHelper.DateTimeToUnixMillTimestamp(DateTime.Now).ToString();
            //key=Md5(Base64(Md5(nsrsbh)+"_"+timestamp+"_"+random))
            var signPre = CheckHelper.GetMd5HashFromStr(requestAccessBuyTokenMode.nsrsbh) + "_" + requestAccessBuyTokenMode.timestamp + "_" + requestAccessBuyTokenMode.random;
            // The key hashes nsrsbh, joins it with timestamp and random using underscores,
            // Base64-encodes the UTF-8 bytes and hashes that result, e.g. MD5(Base64("<md5 of
            // nsrsbh>_<ms timestamp>_<20 chars>")); swapping the Base64 and MD5 steps gives a
            // different key.
            string strBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(signPre));
            //关键要注意先base64，再md5
            requestAccessBuyTokenMode.key = CheckHelper.GetMd5HashFromStr(strBase64);

            //证书类转json字符串
            string inputJson = JsonConvert.SerializeObject(requestAccessBuyTokenMode);
            //加密json字符串
            string data = EncryptHelper.HyEncrypt(inputJson);
            // The server receives only the encrypted string inside {"data": ...}, not the plain
            // fields.
            RequestAccessBuyTokenWarperMode requestAccessBuyTokenWarper = new RequestAccessBuyTokenWarperMode();
            requestAccessBuyTokenWarper.data = data;
            //2.2请求加密
            string inputData = JsonConvert.SerializeObject(requestAccessBuyTokenWarper);
            string responseStr = "";
            //3.调用认证服务器返回结果
            ReplyAccessBuyTokenRootMode replyRootMode;
            try
            {
                // A transport failure, an unparsable body or a null deserialized reply all land in
                // the catch below.
                responseStr = PostHelper.PostJsonUtf8("http://open.einvoice.example/open_access/access/buytoken.open", inputData, 100000);
                replyRootMode = JsonConvert.DeserializeObject<ReplyAccessBuyTokenRootMode>(responseStr);
                //3.2解密返回数据
                if (replyRootMode.result == "SUCCESS") {
                    // Runs only on SUCCESS. The decrypted JSON holds openid and app_secret, and
                    // overwriting the static AccessBuytoken makes them visible to
                    // SendAccessTokenRequest and to every later refresh.
                    string resultJson = EncryptHelper.HyDecrypt(replyRootMode.rows.Data);
                    ReplyAccessBuyToken replydata = JsonConvert.DeserializeObject<ReplyAccessBuyToken>(resultJson);
                    //将accessBuyToken保存下来
                    WeInvoiceApiKeyUrlConfig.AccessBuytoken = replydata;
                }
            }
            catch (Exception ex)
            {
                // Exceptions become an ERROR reply, so this method returns a non-null object on
                // every path; a decrypt failure after a SUCCESS reply also ends here as ERROR.
                replyRootMode = new ReplyAccessBuyTokenRootMode();
                replyRootMode.msg = "处理请求异常:" + ex.Message;
                replyRootMode.result = "ERROR";
            }
            //4.返回证书
            return replyRootMode;
        }
        #endregion

        #region 获取AccessToken
        /// <summary>
        /// 通过掌税云服务器获取AccessToken
        /// </summary>
        /// <returns></returns>
        public static ReplyAccessTokenRootMode SendAccessTokenRequest()
        {
            //0.判断是否存在缓存
            if (WeInvoiceApiKeyUrlConfig.AccessBuytoken == null)
            {
                // Without a cached buy token this returns null instead of a reply object, so
                // callers that read result must first have had a successful
                // SendAccessBuyTokenRequest.
                return null;
            }
            ReplyAccessTokenRootMode replyRootMode = null;
            try
            {
                // Unlike the buy-token stage, this request is sent as plain JSON of openid and
                // app_secret, with no encryption and no data wrapper.
                RequestAccessTokenMode requestAccessTokenMode = new RequestAccessTokenMode();
                requestAccessTokenMode.app_secret = WeInvoiceApiKeyUrlConfig.AccessBuytoken.app_secret;
                requestAccessTokenMode.openid = WeInvoiceApiKeyUrlConfig.AccessBuytoken.openid;
                //证书类转json字符串
                string inputJson = JsonConvert.SerializeObject(requestAccessTokenMode);
                //2.请求业务数据
                string responseStr = "";
                //3.调用认证服务器返回结果
                responseStr = PostHelper.PostJsonUtf8("http://open.einvoice.example/open_access/access/token.open", inputJson, 100000);
                replyRootMode = JsonConvert.DeserializeObject<ReplyAccessTokenRootMode>(responseStr);
                if (replyRootMode.result == "SUCCESS")
                {
                    // The access token is stored together with the time it was obtained, and
                    // AccessTokenTime gets a second DateTime.Now. Every business call reads
                    // AccessTokenWarper.AccessToken.access_token from here.
                    AccessTokenWarper ws = new AccessTokenWarper();
                    ws.AccessToken = replyRootMode.rows;
                    ws.RequestTimeNow = DateTime.Now;
                    WeInvoiceApiKeyUrlConfig.AccessTokenWarper = ws;
                    WeInvoiceApiKeyUrlConfig.AccessTokenTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // A failed or unparsable response leaves the previously cached token in place and
                // returns ERROR.
                replyRootMode = new ReplyAccessTokenRootMode();
                replyRootMode.msg = "处理请求异常:" + ex.Message;
                replyRootMode.result = "ERROR";
            }
            //4.返回证书
            return replyRootMode;
        }
        #endregion

        /// <summary>
        /// 日志中隐藏access_token
        /// </summary>
        /// <param name="json"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private static string HideToken(string json, string token)
        {
            // Returns json unchanged when either string is null or empty; the token check also
            // keeps string.Replace from being called with an empty search value, which throws.
            if (string.IsNullOrEmpty(json) || string.IsNullOrEmpty(token))
            {
                return json;
            }
            // Replaces every occurrence, e.g. {"access_token":"abc"} with token abc becomes
            // {"access_token":"***"}.
            return json.Replace(token, "***");
        }

        #region 统一生成待打印的电子发票pdf格式
        /// <summary>
        ///统一生成待打印的电子发票pdf格式
        /// </summary>
        /// <returns></returns> 
        public static ReplyCreatePdfRootMode SendCreatePdfRequest(SingleFpQueryWarper fpWarper)
        {
            // In this overload the request is built inside the try, so a missing cached token or a
            // failing Fll_Fp026 also becomes an ERROR reply, after a Warn log with the full
            // exception.
            try
            {
                RequestCreatePdfMode requestCreatePdfMode = new RequestCreatePdfMode();
                requestCreatePdfMode.Fll_Fp026(fpWarper);
                //请求报文体
                RequestCreatePdfRootMode requestCreatePdfRootMode = new RequestCreatePdfRootMode();
                // Requires an earlier successful SendAccessTokenRequest. AccessTokenWarper is read
                // afresh on each call, so a retry after a refresh picks up the new token.
                requestCreatePdfRootMode.access_token = WeInvoiceApiKeyUrlConfig.AccessTokenWarper.AccessToken.access_token;
                requestCreatePdfRootMode.serviceKey = "ebi_InvoiceHandle_newPDFInvoice";
                requestCreatePdfRootMode.data = requestCreatePdfMode;
                //证书类转json字符串
                string inputJson = JsonConvert.SerializeObject(requestCreatePdfRootMode);
                // The token is masked before the request is logged; the response is logged in
                // full.
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + HideToken(inputJson, requestCreatePdfRootMode.access_token));
                string responseStr = "";
                string str = "";
                responseStr = PostHelper.PostJsonUtf8("http://open.einvoice.example/open_access/buss/exec.open", inputJson, 100000);
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + responseStr);
                ReplyCreatePdfRootMode replyRootMode = JsonConvert.DeserializeObject<ReplyCreatePdfRootMode>(responseStr);
                // Retries only when the reply is not SUCCESS and IsReCall both finds the
                // expired-token text and refreshes successfully. The retry is a recursive call
                // that rebuilds the request with the new token, and if the refresh fails, str
                // holds the last refresh error.
                if (replyRootMode.result != "SUCCESS" && IsReCall(replyRootMode.msg, ref str))
                {
                    replyRootMode = SendCreatePdfRequest(fpWarper);
                }
                // The refresh error is appended after a comma, so a msg "M" with no refresh error
                // becomes "M,", and a retried reply whose msg already carries its own suffix gains
                // a second one, e.g. "M,,".
                replyRootMode.msg = replyRootMode.msg + "," + str;
                return replyRootMode;
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Warn("生成生成电票异常:" + ex.ToString());
                ReplyCreatePdfRootMode replyRootMode = new ReplyCreatePdfRootMode();
                replyRootMode.msg = "处理请求异常:" + ex.ToString();
                replyRootMode.result = "ERROR";
                return replyRootMode;
            }
        }

        /// <summary>
        ///统一生成待打印的电子发票pdf格式
        /// </summary>
        /// <returns></returns> 
        public static ReplyCreatePdfRootMode SendCreatePdfRequest(SingleFpkjWarper fpkjWarper)
        {
            // Same request and retry flow as the query overload, but here the request is built and
            // logged before the try, so an exception from Fll_Fp026 or a missing cached token
            // reaches the caller instead of becoming an ERROR reply.
            RequestCreatePdfMode requestCreatePdfMode = new RequestCreatePdfMode();
            requestCreatePdfMode.Fll_Fp026(fpkjWarper);
            //请求报文体
            RequestCreatePdfRootMode requestCreatePdfRootMode = new RequestCreatePdfRootMode();
            requestCreatePdfRootMode.access_token = WeInvoiceApiKeyUrlConfig.AccessTokenWarper.AccessToken.access_token;
            requestCreatePdfRootMode.serviceKey = "ebi_InvoiceHandle_newPDFInvoice";
            requestCreatePdfRootMode.data = requestCreatePdfMode;
            //证书类转json字符串
            string inputJson = JsonConvert.SerializeObject(requestCreatePdfRootMode);
            string responseStr = "";
            string str = "";
            LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + HideToken(inputJson, requestCreatePdfRootMode.access_token));
            try
            {
                responseStr = PostHelper.PostJsonUtf8("http://open.einvoice.example/open_access/buss/exec.open", inputJson, 100000);
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" +responseStr);
                ReplyCreatePdfRootMode replyRootMode = JsonConvert.DeserializeObject<ReplyCreatePdfRootMode>(responseStr);
                if (replyRootMode.result != "SUCCESS" && IsReCall(replyRootMode.msg, ref str))
                {
                    replyRootMode = SendCreatePdfRequest(fpkjWarper);
                }
                replyRootMode.msg = replyRootMode.msg + "," + str;
                return replyRootMode;
            }
            catch (Exception ex)
            {
                // Unlike the query overload, this catch writes no log; the exception text is only
                // returned in msg.
                ReplyCreatePdfRootMode replyRootMode = new ReplyCreatePdfRootMode();
                replyRootMode.msg = "处理请求异常:" + ex.ToString();
                replyRootMode.result = "ERROR";
                return replyRootMode;
            }
        }
        #endregion
        #region 发票明细查询
        /// <summary>
        /// 发票明细查询
        /// </summary>
        /// <param name="requestQueryInvoice"></param>
        /// <returns></returns>
        public static ReplyQueryInvoiceRootMode SendQueryInvoiceRequest(RequestQueryInvoiceMode requestQueryInvoice)
        {
            // The envelope is built outside the try, so a missing cached token throws to the
            // caller; serviceKey names the operation, and the endpoint is shared with the other
            // business calls.
            RequestQueryInvoiceRootMode requestQueryInvoiceRootMode = new RequestQueryInvoiceRootMode();
            requestQueryInvoiceRootMode.access_token = WeInvoiceApiKeyUrlConfig.AccessTokenWarper.AccessToken.access_token;
            requestQueryInvoiceRootMode.serviceKey = "ebi_InvoiceHandle_queryInvoice4DMDH";
            requestQueryInvoiceRootMode.data = requestQueryInvoice;
            //证书类转json字符串
            string inputJson = JsonConvert.SerializeObject(requestQueryInvoiceRootMode);
            string responseStr = "";
            string str = "";
            try
            {
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + HideToken(inputJson, requestQueryInvoiceRootMode.access_token));
                responseStr = PostHelper.PostJsonUtf8("http://open.einvoice.example/open_access/buss/exec.open", inputJson, 100000);
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + responseStr);
                ReplyQueryInvoiceRootMode replyRootMode = JsonConvert.DeserializeObject<ReplyQueryInvoiceRootMode>(responseStr);
                // Same expired-token retry as the PDF calls; the recursive call reuses the
                // caller's RequestQueryInvoiceMode object unchanged.
                if (replyRootMode.result != "SUCCESS" && IsReCall(replyRootMode.msg, ref str))
                {
                    replyRootMode = SendQueryInvoiceRequest(requestQueryInvoice);
                }
                replyRootMode.msg = replyRootMode.msg + "," + str;
                return replyRootMode;
            }
            catch (Exception ex)
            {
                ReplyQueryInvoiceRootMode replyRootMode = new ReplyQueryInvoiceRootMode();
                replyRootMode.msg = "处理请求异常:" + ex.ToString();
                replyRootMode.result = "ERROR";
                return replyRootMode;
            }
        }
        #endregion


        #region 延迟发票推送认证方法
        /// <summary>
        /// 延迟发票推送认证方法
        /// </summary>
        /// <param name="RequestInvoicePush"></param>
        /// <returns></returns>
        public static ReplyInvoicePushRootMode SendInvoicePushRequest(RequestInvoicePushMode RequestInvoicePush)
        {
            // The caller's RequestInvoicePushMode is assigned as data by reference, so the same
            // object is serialized again on a retry.
            RequestInvoicePushRootMode requestInvoicePushRootMode = new RequestInvoicePushRootMode();
            requestInvoicePushRootMode.access_token = WeInvoiceApiKeyUrlConfig.AccessTokenWarper.AccessToken.access_token;
            requestInvoicePushRootMode.serviceKey = "ebi_InvoiceHandle_newInvoiceDelay";
            requestInvoicePushRootMode.data = RequestInvoicePush;
            //证书类转json字符串
            string inputJson = JsonConvert.SerializeObject(requestInvoicePushRootMode);
            ReplyInvoicePushRootMode replyRootMode;
            string responseStr = "";
            string str = "";
            try
            {
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + HideToken(inputJson, requestInvoicePushRootMode.access_token));
                responseStr = PostHelper.PostJsonUtf8("http://open.einvoice.example/open_access/buss/exec.open", inputJson, 100000);
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + responseStr);
                replyRootMode = JsonConvert.DeserializeObject<ReplyInvoicePushRootMode>(responseStr);
                if (replyRootMode.result != "SUCCESS" && IsReCall(replyRootMode.msg, ref str))
                {
                    replyRootMode = SendInvoicePushRequest(RequestInvoicePush);
                }
                replyRootMode.msg = replyRootMode.msg + "," + str;
                return replyRootMode;
            }
            catch (Exception ex)
            {
                replyRootMode = new ReplyInvoicePushRootMode();
                replyRootMode.msg = "处理请求异常:" + ex.ToString();
                replyRootMode.result = "ERROR";
                return replyRootMode;
            }
        }
        #endregion

        #region 校验access_token是否失效
        /// <summary>
        /// 校验access_token是否失效
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="accessTokenError"></param>
        /// <returns></returns>
        public static bool IsReCall(string msg, ref string accessTokenError)
        {
            // Only a msg containing the exact text access_token已失效 triggers a refresh. A null msg
            // throws here, and each calling method's catch turns that into an ERROR reply.
            if (msg.IndexOf("access_token已失效") >= 0)
            {
                //三次访问token
                for (int i = 0; i < 3; i++)
                {
                    // Makes up to three back-to-back refreshes with no pause, and the first
                    // SUCCESS returns true. Each failure overwrites accessTokenError, so after
                    // three failures it holds the third message. A null reply, which
                    // SendAccessTokenRequest gives when no buy token is cached, throws on the log
                    // line.
                    ReplyAccessTokenRootMode replyRootMode = Fp026WebAccessHelper.SendAccessTokenRequest();
                    LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + replyRootMode.result + ","+replyRootMode.msg);
                    if(replyRootMode.result == "SUCCESS")
                    {
                        return true;
                    }
                    accessTokenError = replyRootMode.msg;
                }
            }
            // Also returned for any other failure message, leaving accessTokenError untouched, so
            // callers append an empty suffix.
            return false;
        }
        #endregion
        #region 延迟开票二维码
        /// <summary>
        /// 延迟开票二维码
        /// </summary>
        /// <param name="nsrsbh"></param>
        /// <param name="order_num"></param>
        /// <returns></returns> 
        public static ReplyGetInvoiceDelayQRCodeRootMode RequstInvoiceDelayQRCode(string nsrsbh, string order_num)
        {
            //请求报文体
            RequestGetInvoiceDelayQRCodeRootMode requestRootMode = new RequestGetInvoiceDelayQRCodeRootMode();
            // Only nsrsbh and order_num are set; isimg is left unset.
            RequestGetInvoiceDelayQRCodeMode requestGetInvoiceDelayQRCodeMode = new RequestGetInvoiceDelayQRCodeMode();
            requestGetInvoiceDelayQRCodeMode.nsrsbh = nsrsbh;
            requestGetInvoiceDelayQRCodeMode.order_num = order_num;
            requestRootMode.access_token = WeInvoiceApiKeyUrlConfig.AccessTokenWarper.AccessToken.access_token;
            requestRootMode.serviceKey = "ebi_InvoiceHandle_getInvoiceDelayQRCode";
            requestRootMode.data = requestGetInvoiceDelayQRCodeMode;
            //证书类转json字符串
            string inputJson = JsonConvert.SerializeObject(requestRootMode);
            string responseStr = "";
            string str = "";
            ReplyGetInvoiceDelayQRCodeRootMode replyRootMode;
            try
            {
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + HideToken(inputJson, requestRootMode.access_token));
                responseStr = PostHelper.PostJsonUtf8("http://open.einvoice.example/open_access/buss/exec.open", inputJson, 100000);
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + responseStr);
                replyRootMode = JsonConvert.DeserializeObject<ReplyGetInvoiceDelayQRCodeRootMode>(responseStr);
                if (replyRootMode.result != "SUCCESS" && IsReCall(replyRootMode.msg, ref str))
                {
                    // The retry passes the same nsrsbh and order_num and rebuilds the whole
                    // request with the refreshed token.
                    replyRootMode = RequstInvoiceDelayQRCode(nsrsbh, order_num);
                }
                replyRootMode.msg = replyRootMode.msg + "," + str;
                return replyRootMode;
            }
            catch (Exception ex)
            {
                replyRootMode = new ReplyGetInvoiceDelayQRCodeRootMode();
                replyRootMode.msg = "处理请求异常:" + ex.ToString();
                replyRootMode.result = "ERROR";
                return replyRootMode;
            }
        }
        #endregion
        #region 获取pdf图片byte
        /// <summary>
        /// 获取pdf图片byte
        /// </summary>
        /// <param name="fillKey"></param>
        /// <returns></returns> 
        public static ReplyGetPdfByteRootMode RequstGetPdfByte(string fillKey)
        {
            //请求报文体
            RequestGetPdfByteRootMode requestRootMode = new RequestGetPdfByteRootMode();
            // fillKey is sent as the request's fileKey.
            RequestGetPdfByteMode requestGetInvoiceDelayQRCodeMode = new RequestGetPdfByteMode();
            requestGetInvoiceDelayQRCodeMode.fileKey = fillKey;
            requestRootMode.access_token = WeInvoiceApiKeyUrlConfig.AccessTokenWarper.AccessToken.access_token;
            requestRootMode.serviceKey = "ep_pdf_getPdfImgByte";
            requestRootMode.data = requestGetInvoiceDelayQRCodeMode;
            //证书类转json字符串
            string inputJson = JsonConvert.SerializeObject(requestRootMode);
            string responseStr = "";
            string str = "";
            ReplyGetPdfByteRootMode replyRootMode;
            try
            {
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + HideToken(inputJson, requestRootMode.access_token));
                responseStr = PostHelper.PostJsonUtf8("http://open.einvoice.example/open_access/buss/exec.open", inputJson, 100000);
                replyRootMode = JsonConvert.DeserializeObject<ReplyGetPdfByteRootMode>(responseStr);
                // Unlike the other business calls, this logs only result and msg from the parsed
                // reply, not the raw response body; a null reply throws here and becomes ERROR.
                LogManager.GetCurrentClassLogger().Trace(MethodInfo.GetCurrentMethod().Name + "\r\n" + replyRootMode.result + "," + replyRootMode.msg);
                if (replyRootMode.result != "SUCCESS" && IsReCall(replyRootMode.msg, ref str))
                {
                    replyRootMode = RequstGetPdfByte(fillKey);
                }
                replyRootMode.msg = replyRootMode.msg + "," + str;
                return replyRootMode;
            }
            catch (Exception ex)
            {
                replyRootMode = new ReplyGetPdfByteRootMode();
                replyRootMode.msg = "处理请求异常:" + ex.ToString();
                replyRootMode.result = "ERROR";
                return replyRootMode;
            }
        }
        #endregion

        #region 保存电子发票
        /// <summary>
        /// 保存电子发票
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool SaveDzfp(string filePath, string url, ref string error)
        {
            // url is treated as Base64 image data, not an address: ApiUtilHelper turns it into an
            // image, which is passed with a target size and JPEG format to PicSized for filePath.
            // Any exception yields false with error set.
            try
            {
                //将base64字符串转为图片
                System.Drawing.Image img = ApiUtilHelper.GetImageFormBase64Str(url);
                // For a bare file name GetDirectoryName returns an empty string, and
                // CreateDirectory then throws, so such a path ends in the catch with false.
                string dirName = System.IO.Path.GetDirectoryName(filePath);
                if (!System.IO.Directory.Exists(dirName))
                {
                    System.IO.Directory.CreateDirectory(dirName);
                }
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(img);
                float hr = bitmap.HorizontalResolution;
                // The target size is 210 mm by 140 mm at the bitmap's horizontal DPI, at 25.4 mm
                // per inch. At 96 DPI that is 210*96/25.4 = 793.7, rounded to 794, and 140*96/25.4
                // = 529.1, rounded to 529; the height also uses the horizontal resolution.
                int marginWidth = Convert.ToInt32(210 * hr / 25.4);
                int marginHeight = Convert.ToInt32(140 * hr / 25.4);
                ApiUtilHelper.PicSized(bitmap, filePath, marginWidth, marginHeight, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch (Exception ex)
            {
                error = "保存电子发票失败：" + ex.Message;
                return false;
            }
            return true;
        }
        #endregion
        #region 单个获取Pdf地址
        /// <summary>
        /// 单个获取Pdf地址
        /// </summary>
        /// <param name="pdf_key"></param>
        /// <returns></returns> 
        public static ReplyGetPdfUrlRootMode SendPdfUrlRequest(string pdf_key)
        {
            //请求报文体
            RequestGetPdfUrlMode requestGetPdfUrlMode = new RequestGetPdfUrlMode();
            // pdf_key is sent as fileKey. The reply's rows object exists even when the JSON has no
            // rows, because ReplyGetPdfUrlRootMode creates it in its constructor.
            requestGetPdfUrlMode.fileKey = pdf_key;
            RequestGetPdfUrlRootMode requestGetPdfUrlRootMode = new RequestGetPdfUrlRootMode();
            requestGetPdfUrlRootMode.access_token = WeInvoiceApiKeyUrlConfig.AccessTokenWarper.AccessToken.access_token;
            requestGetPdfUrlRootMode.serviceKey = "ep_pdf_getPdfUrl";
            requestGetPdfUrlRootMode.data = requestGetPdfUrlMode;
            //证书类转json字符串
            string inputJson = JsonConvert.SerializeObject(requestGetPdfUrlRootMode);
            string responseStr = "";
            string str = "";
            ReplyGetPdfUrlRootMode replyRootMode;
            try
            {
                LogManager.GetCurrentClassLogger().Trace(System.Reflection.MethodInfo.GetCurrentMethod().Name + "\r\n" + HideToken(inputJson, requestGetPdfUrlRootMode.access_token));
                responseStr = PostHelper.PostJsonUtf8("http://open.einvoice.example/open_access/buss/exec.open", inputJson, 100000);
                LogManager.GetCurrentClassLogger().Trace(System.Reflection.MethodInfo.GetCurrentMethod().Name + "\r\n" + responseStr);
                replyRootMode = JsonConvert.DeserializeObject<ReplyGetPdfUrlRootMode>(responseStr);
                // Same expired-token retry as the other business calls, recursing with the same
                // pdf_key.
                if (replyRootMode.result != "SUCCESS" && IsReCall(replyRootMode.msg, ref str))
                {
                    replyRootMode = SendPdfUrlRequest(pdf_key);
                }
                replyRootMode.msg = replyRootMode.msg + "," + str;
                return replyRootMode;
            }
            catch (Exception ex)
            {
                replyRootMode = new ReplyGetPdfUrlRootMode();
                replyRootMode.msg = "处理请求异常:" + ex.ToString();
                replyRootMode.result = "ERROR";
                return replyRootMode;
            }
        }
        #endregion

    }
}
