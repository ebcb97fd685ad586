/*
 * Builds QR-code images and drives invoice type "026" through a web service: looking up an
 * invoice's order number, creating its PDF, pushing it, getting a PDF download URL, and printing
 * the PDFs through an external tool. The service calls go through Fp026WebAccessHelper. Most of
 * these calls turn exceptions into a reply object whose result is "ERROR" and whose msg carries
 * the error text, so callers check result instead of catching. CreatePdf026Fp saves the invoice
 * record through Fp026Business.UpdateRequestKp both before and after the service call, and records
 * the outcome in the record's returncode and returnmsg. QueryFp polls the tax device until it
 * returns a single decoded invoice.
 */
using SellaVia.Common.ExtendUtil.Helper;
using SellaVia.SkpSdkApi.Dzfp026Api.ApiHelper;
using SellaVia.SkpSdkApi.Dzfp026Api.Mode;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SellaVia.ImportInvoiceLauncher.Bll
{
    /// <summary>
    /// Stateless helper: every member is static, so callers never create an instance.
    /// </summary>
    public class KpPdfBussiness
    {
        #region 生成发票二维码
        /// <summary>
        /// 根据业务逻辑生成二维码
        /// </summary>
        /// <param name="nsrsbh">纳税人识别号</param>
        /// <param name="orderNum">单据号码</param>
        /// <returns></returns>
        public static Image GenerateQrCode(string nsrsbh, string orderNum)
        {
            // The QR payload is the model serialized to JSON, encoded as UTF-8, then Base64, and
            // appended as the data query parameter of a fixed page URL.
            DateTime currentTime = DateTime.Now;
            DzfpQrCodeModel codeModel = new DzfpQrCodeModel();
            codeModel.nsrsbh = nsrsbh;
            codeModel.order_num = orderNum;
            // The Unix timestamp is stored as a string because GenerateCk concatenates the same
            // string into the check value.
            codeModel.time = SellaVia.Common.Util.Helpers.DateTimeHelper.DateTimeToUnixTimestamp(currentTime).ToString();
            // ck ties the payload to this taxpayer id, order number and timestamp, so those three
            // must already be set in the model before this line.
            codeModel.ck = GenerateCk(nsrsbh, orderNum, codeModel.time);
            string json = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(codeModel)));

            string codeStr = "http://web.invoice-portal.example/html5/getinvoice/getinvoice.html?data=" + json;
            return QRCodeHelper.EnCodeQrICodeImage(codeStr);
        }
        /// <summary>
        /// Returns the order number of the invoice identified by code, number and check code, or ""
        /// when the query fails or the invoice has no PDF key yet.
        /// </summary>
        public static string GetOrderNum(string fpdm, string fphm, string jym)
        {
            RequestQueryInvoiceMode requestQuery = new RequestQueryInvoiceMode();
            requestQuery.fp_dm = fpdm;
            requestQuery.fp_hm = fphm;
            requestQuery.jym = jym;

            ReplyQueryInvoiceRootMode queryInvoice = KpPdfBussiness.GetPdf026Fp(requestQuery);
            // After a service exception GetPdf026Fp fills rows with an empty object, so reading
            // rows.pdf_key here does not throw in that case.
            if (queryInvoice.result == "SUCCESS" && !string.IsNullOrEmpty(queryInvoice.rows.pdf_key))
            {
                return queryInvoice.rows.order_num;
            }

            return "";
        }
        /// <summary>
        /// MD5 hash of taxpayer id, order number, timestamp and a fixed suffix, concatenated in
        /// that order with no separators.
        /// </summary>
        private static string GenerateCk(string nsrsbh, string orderNum, string unixTime)
        {
            string code_str = nsrsbh + orderNum + unixTime + "invoice-portal.example";
            return SellaVia.Common.Util.Helpers.CheckHelper.GetMd5HashFromStr(code_str);
        }
        #endregion

        #region 授权相关
        /// <summary>
        /// 判断是否已经获得126的token了
        /// </summary>
        /// <returns></returns>
        public static string IsHaveAccessTokenAndBuyToken(string nsrsbh)
        {
            // Returns "" when a cached access token already exists or a new one is obtained;
            // otherwise it returns a user message containing the taxpayer id and the failure
            // reason.
            if (WeInvoiceApiKeyUrlConfig.AccessTokenWarper == null || WeInvoiceApiKeyUrlConfig.AccessTokenWarper.AccessToken == null)
            {
                // Both cached tokens are cleared together before the fetch, so a failed fetch
                // leaves neither a stale access token nor a stale purchase token behind.
                WeInvoiceApiKeyUrlConfig.AccessTokenWarper = null;
                WeInvoiceApiKeyUrlConfig.AccessBuytoken = null;
                string result = string.Empty;

                if (!Fp026WebAccessHelper.RegexCheckHelper(nsrsbh, ref result))
                {
                    return nsrsbh + "获取AccessToken失败,请确保您电脑的系统时间正确!\r\n 请检查网络是否保持畅通！\r\n错误原因：" + result;
                }
                else
                {
                    return "";
                }
            }
            return "";
        }
        #endregion

        #region 查询发票信息
        /// <summary>
        /// Reads invoice data from the tax device and decodes it, making up to six attempts with a
        /// 2-second wait after each unsuccessful one. The raw XML of the last read is returned
        /// through xml.
        /// </summary>
        public static MutilFpkjWarper QueryFp(T_RegSkpxx skp, string fpdm, string fphm, T_Fpkj026 tsFp026, ref string xml)
        {
            MutilFpkjWarper queryFpWarper = null;
            for (int i = 0; i < 6; i++)
            {
                xml = AccessSkpHelper.GetFpxxByCode(skp.nsrsbh, skp.skpbh, "026", fpdm + fphm + fphm, skp.skpkl, skp.keypwd);

                try
                {
                    queryFpWarper = Fp026SkpHelper.DecodeFpkjByCode(xml, tsFp026);
                    //查询发票
                    NLog.LogManager.GetCurrentClassLogger().Trace("查询发票\r\n" + xml);
                }
                catch (System.Exception ex)
                {
                    NLog.LogManager.GetCurrentClassLogger().Warn(xml + "\r\n" + ex.ToString());
                }
                // A null wrapper ends polling immediately; on the first attempt this covers both a
                // decode exception and a null result.
                if (queryFpWarper == null)
                {
                    return null;
                }
                // Success means exactly one decoded invoice and return code "00000000"; any other
                // wrapper causes a retry.
                if (queryFpWarper.FpWarpers.Count == 1 && queryFpWarper.Returncode == "00000000")
                {
                    return queryFpWarper;
                }
                Thread.Sleep(2000);
            }
            // After six unsuccessful attempts the last wrapper is returned even though it failed
            // the success check, so callers must test Returncode and FpWarpers themselves.
            return queryFpWarper;
        }
        #endregion

        #region 026发票PDF生成

        /// <summary>
        /// Creates or recovers the PDF for one invoice and returns the service reply. The invoice
        /// record is handed back through tsFp026 with email, tel, PDF keys, qdbz and the return
        /// code and message filled in.
        /// </summary>
        public static ReplyCreatePdfRootMode CreatePdf026Fp(RequestCreate026PdfMode requestCreate026Pdf, string tel, string email,
            SingleFpkjWarper fpQueryWarper, out T_Fpkj026 tsFp026)
        {
            Create026PdfRootWarper create026PdfWarper = new Create026PdfRootWarper();

            create026PdfWarper.RequestCreate026PdfMode = requestCreate026Pdf;

            // The record is taken from the query wrapper and cast to T_Fpkj026, so fpQueryWarper
            // must hold an invoice of that type.
            tsFp026 = (T_Fpkj026)fpQueryWarper.FpItem;
            tsFp026.email = email;
            tsFp026.tel = tel;
            try
            {
                // The contact details are saved before the service call, so they are stored even
                // if PDF creation later fails.
                Fp026Business.UpdateRequestKp(tsFp026);
                
                // A PDF is requested only when one of the stored keys is missing; otherwise the
                // stored keys are returned as a synthetic success and no request is sent.
                if (string.IsNullOrEmpty(tsFp026.pdfKey) || tsFp026.pdf_item_key == null)
                {
                    create026PdfWarper.ReplyCreatePdfRoot = Fp026WebAccessHelper.SendCreatePdfRequest(fpQueryWarper);
                    // The keys are copied onto the record only when the reply is SUCCESS and
                    // carries a non-empty pdf_key.
                    if (create026PdfWarper.ReplyCreatePdfRoot.result == "SUCCESS" && create026PdfWarper.ReplyCreatePdfRoot.rows != null &&
                        !string.IsNullOrEmpty(create026PdfWarper.ReplyCreatePdfRoot.rows.pdf_key))
                    {
                        tsFp026.pdfKey = create026PdfWarper.ReplyCreatePdfRoot.rows.pdf_key;
                        tsFp026.pdf_item_key = create026PdfWarper.ReplyCreatePdfRoot.rows.pdf_item_key;
                    }
                }
                else
                {
                    create026PdfWarper.ReplyCreatePdfRoot = new ReplyCreatePdfRootMode()
                    {
                        result = "SUCCESS",
                        msg = "操作成功",
                        rows = new ReplyCreatePdfMode() { pdf_key = tsFp026.pdfKey, pdf_item_key = tsFp026.pdf_item_key }
                    };
                }
                //如果时已经生成pdf的情况
                if (create026PdfWarper.ReplyCreatePdfRoot.msg.IndexOf("已经生成过PDF") >= 0)
                {
                    //查询发票
                    #region 查询发票
                    RequestQueryInvoiceMode requestQuery = new RequestQueryInvoiceMode();
                    // The service reports that a PDF already exists, so the keys are recovered by
                    // querying the invoice with its code, number and check code.
                    requestQuery.fp_dm = tsFp026.fpdm;
                    requestQuery.fp_hm = tsFp026.fphm;
                    requestQuery.jym = tsFp026.jym;
                    var queryInvoice = KpPdfBussiness.GetPdf026Fp(requestQuery);
                    #endregion
                    if (queryInvoice.result == "SUCCESS" && !string.IsNullOrEmpty(queryInvoice.rows.pdf_key))
                    {
                        tsFp026.pdfKey = queryInvoice.rows.pdf_key;
                        tsFp026.pdf_item_key = queryInvoice.rows.pdf_item_key;
                        // qdbz is set to "1" only when a PDF key was actually recovered.
                        if (queryInvoice.rows.pdf_key.Length > 0)
                        {
                            tsFp026.qdbz = "1";
                        }
                        create026PdfWarper.ReplyCreatePdfRoot.rows = new ReplyCreatePdfMode()
                        {
                            pdf_key = queryInvoice.rows.pdf_key,
                            pdf_item_key = queryInvoice.rows.pdf_item_key
                        };
                        create026PdfWarper.ReplyCreatePdfRoot.msg = queryInvoice.msg;
                        create026PdfWarper.ReplyCreatePdfRoot.result = queryInvoice.result;
                    }
                    else
                    {
                        // Failed recovery replaces the reply with an ERROR reply that carries the
                        // query's message.
                        create026PdfWarper.ReplyCreatePdfRoot = new ReplyCreatePdfRootMode()
                        {
                            result = "ERROR",
                            msg = queryInvoice.msg
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the block, including one from the database update, becomes an
                // ERROR reply so the record below still gets a status.
                create026PdfWarper.ReplyCreatePdfRoot = new ReplyCreatePdfRootMode()
                {
                    result = "ERROR",
                    msg = "处理请求异常:" + ex.Message
                };
            }
            //保存申请记录状态
            if (tsFp026 != null)
            {
                // Only SUCCESS is mapped to code "00000000"; every other result is stored as
                // "ERROR", together with the reply message.
                if (create026PdfWarper.ReplyCreatePdfRoot.result == "SUCCESS")
                {
                    tsFp026.returncode = "00000000";
                }
                else
                {
                    tsFp026.returncode = "ERROR";
                }
                tsFp026.returnmsg = create026PdfWarper.ReplyCreatePdfRoot.msg;

                Fp026Business.UpdateRequestKp(tsFp026);
            }

            return create026PdfWarper.ReplyCreatePdfRoot;
        }
        /// <summary>
        /// Pushes an invoice and returns the reply, or an ERROR reply when an exception is thrown.
        /// </summary>
        public static ReplyInvoicePushRootMode InvoicePush(RequestInvoicePushMode requestInvoicePush)
        {
            ReplyInvoicePushRootMode reply = null;
            try {
                string oldOrderNum = requestInvoicePush.order_num; 
                // The push is first tried with underscores removed from the order number (for
                // example "A_B_1" becomes "AB1").
                requestInvoicePush.order_num = requestInvoicePush.order_num.Replace("_","");
                reply = Fp026WebAccessHelper.SendInvoicePushRequest(requestInvoicePush);
                // If the service cannot find the invoice under the stripped number, the push is
                // sent again with the original number.
                if (!string.IsNullOrEmpty(reply.msg) && reply.msg.IndexOf("未能找到对应的发票信息") >= 0)
                {
                    // The original number is restored on the request object, so the caller's
                    // request ends up holding whichever number was sent last.
                    requestInvoicePush.order_num = oldOrderNum;
                    reply = Fp026WebAccessHelper.SendInvoicePushRequest(requestInvoicePush); 
                } 
            }
            catch (Exception exp)
            {
                reply = new ReplyInvoicePushRootMode();
                reply.msg = "处理请求异常:" + exp.Message;
                reply.result = "ERROR";
            }
            return reply;
        }
        /// <summary>
        /// 获得开正式发票的PDF下载URL
        /// </summary>
        /// <param name="pdf_key"></param>
        /// <returns></returns>
        public static ReplyGetPdfUrlRootMode Get026FpPdfUrl(string pdf_key)
        {
            // Holds the exception text, which is only written to the warning log.
            string logResult = "";
            ReplyGetPdfUrlRootMode reply = null;
            try
            {
                reply = Fp026WebAccessHelper.SendPdfUrlRequest(pdf_key);
                // A reply counts as usable only when it is SUCCESS with a non-empty URL; either
                // way the reply is returned unchanged, and the result only decides the log level.
                if (reply.result == "SUCCESS" && reply.rows != null && !string.IsNullOrEmpty(reply.rows.url))
                {
                    NLog.LogManager.GetCurrentClassLogger().Trace(pdf_key + "下载pdf" + reply.rows.url);
                }
                else
                {
                    NLog.LogManager.GetCurrentClassLogger().Warn(pdf_key + "下载pdf");
                }
            }
            catch (Exception ex)
            {
                logResult = ex.ToString();
                NLog.LogManager.GetCurrentClassLogger().Warn(pdf_key + "下载pdf" + logResult);
                reply = new ReplyGetPdfUrlRootMode();
                reply.msg = "处理请求异常:" + ex.Message;
                reply.result = "ERROR";
            }
            return reply;
        }
        /// <summary>
        /// Thin wrapper that queries invoice data and turns an exception into an ERROR reply.
        /// </summary>
        public static ReplyQueryInvoiceRootMode GetPdf026Fp(RequestQueryInvoiceMode requestQueryInvoice)
        {
            ReplyQueryInvoiceRootMode reply = new ReplyQueryInvoiceRootMode();
            try
            {

                reply = Fp026WebAccessHelper.SendQueryInvoiceRequest(requestQueryInvoice);
            }
            catch (Exception ex)
            {

                // rows is given an empty object so callers can read rows.pdf_key after an ERROR
                // without a null check.
                reply.rows = new ReplyQueryInvoice();
                reply.result = "ERROR";
                reply.msg = "处理发送异常：" + ex.Message;
            }
            return reply;
        }

        /// <summary>
        /// Sends the PDF files to a printer through an external command-line tool kept in the
        /// SetUpTool folder one level above the application folder. Printing runs on a thread-pool
        /// thread, so this method returns before printing finishes.
        /// </summary>
        public static void PrintPdfFp026(List<string> pdfFile, string printName, bool printStyle)
        {
            string printpath = Directory.GetParent(Application.StartupPath).FullName
                                    + @"\SetUpTool\SumatraPDF.exe";
            // When the tool is missing, only a notice is shown and nothing is printed.
            if (!File.Exists(printpath))
            {
                GDISkin.Helper.NotifacionHelper.ShowBGNoticationPop("系统提示：",
                    "小票不支持批量打印。 \r\n如果程序启动时会自动检测缺少下列文件会自动尝试下载，并自行解压！!您也可以手动修复该问题,直接拷贝到浏览器地址内，安回车进行下载！\r\n" +
                    "SumatraPDF.exe " + @"Pdf预览，横向打印工具 下载地址： http://www.taxtool-vendor.example/v2/downloadfile.asp?id=348 下载7z文件后 ,用解压工具将exe程序解压到安装程序根目录SetUpTool下即可！\r\n");

            }
            else
            {
                // When printStyle is true the user is told that each file opens in a viewer that
                // must be closed by hand before the next one opens.
                if (printStyle)
                {
                    GDISkin.Helper.NotifacionHelper.ShowBGNoticationPop("系统提示：",
                     "启动Adobe Reader打开pdf文件，您需要手动关闭Adobe Reader继续打开下一张发票！");
                }
                ThreadPool.QueueUserWorkItem((a) =>
                {
                    try
                    {
                        SellaVia.Common.ExtendUtil.Helper.SumatraPDFHelper.PrintPdfFile(pdfFile, printName, printStyle);
                    }
                    catch (Exception ep)
                    {
                        // Failures are reported from the pool thread by a message box, because no
                        // exception reaches the caller.
                        MessageBox.Show("提交打印失败：" + ep.ToString());
                    }
                });
            }
        }

        #endregion
    }
}
