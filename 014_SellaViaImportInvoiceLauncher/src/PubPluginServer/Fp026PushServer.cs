/*
 * Turns an electronic-invoice request into a generated PDF, can push it using the request's phone
 * and email, can fetch a QR download link, and then downloads and prints the PDF files.
 * HandleRequestPush026Fp runs DoCreatePdf, which looks the invoice up remotely and, failing that,
 * asks subscribers through PushQueryFpEvent (HandlerPushQueryFp answers from configured
 * directories); it then hands off to CreatePushPrintFpPdf and DownPdfFile. Every outcome is
 * written onto the one Push026FpMode that is sent back through ReplyPush026FpEvent, and SetState
 * publishes progress after each stage. No file is fetched here: DownFile resolves a URL and raises
 * RequestDownFileEvent, and callers then judge success by whether the expected files exist in
 * DzfpDir. HandleDownCreateDzfp runs DownCreateDzfp for a batch of invoices, creating missing PDF
 * keys through CreateGetFp026PdfKey first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using System.Drawing;
using SellaVia.SkpSdkApi.kp;
using NLog;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.SkpSdkApi.Dzfp026Api.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.ImportInvoiceLauncher.Mode;
using System.IO;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.Iskp.SdkCore.PubSubEventEx;
using SellaVia.SkpSdkApi.Dzfp026Api.Mode;

namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
    /// <summary>
    /// Registered as a sub-client plugin that subscribes to push, query and batch-download requests
    /// and publishes replies, progress, local-query and file-download events.
    /// </summary>
    [PluginInfo("Fp026PushServer", SellaVia.CommonPluginCore.Core.PluginType.SubClientPlugin, "1.0.0.0", "dev", true, 1, true, true)]
    public  class Fp026PushServer : ISubClientPlugin, ISubscriberRequestPush026Fp,
        IRegisterEvent,
         IPublisherReplyPush026Fp,
        IPublisherPushStepInfor, IPublisherRequestDownFile,
        IPublisherPushQueryFp,
        ISubscriberPushQueryFp,
        ISubscriberDownCreateDzfp
        
    {
        #region -------插件基本设置 --------

        #region  ===公有事件===

        /// <summary>
        /// 推送开票信息事件
        /// </summary>
        public event EventHandler<EventBrokerArgs<PushQueryFpMode>> PushQueryFpEvent;
        /// <summary>
        /// 推送开票请求的反馈事件
        /// </summary>
        public event EventHandler<EventBrokerArgs<Push026FpMode>> ReplyPush026FpEvent;

        /// <summary>
        /// 进度信息
        /// </summary>
        public event EventHandler<EventBrokerArgs<Push026FpMode>> PushStepInforEvent;
        /// <summary>
        /// 请求下载pdf文件请求事件
        /// </summary>
        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestDownFileEvent;
        #endregion

        #region  ===属性===

        /// <summary>
        /// 本插件信息
        /// </summary>
        public PluginInfoAttribute PluginInfo { get; set; }
        /// <summary>
        /// 宿主程序，主程序
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }
        #endregion

        #region  === 推送进度信息 ===
        /// <summary>
        /// 推送进度状态
        /// </summary>
        /// <param name="push026Fp"></param>
        public void SetState(Push026FpMode push026Fp)
        {
            // With no subscriber attached, progress is dropped and the call does nothing.
            if (this.PushStepInforEvent != null)
            {
                this.PushStepInforEvent(this
                                        , new EventBrokerArgs<Push026FpMode>(
                                              new MessageData<Push026FpMode>(push026Fp)));
            }
        }
        #endregion

        #endregion

        #region  ==== 生成 pdf、pdf清单文件 ====
        /// <summary>
        /// 推送发票请求
        /// </summary>
        /// <param name="push026Fp"></param>
        public void DoCreatePdf(Push026FpMode push026Fp)
        {
            MutilFpkjWarper queryFpWarper = null;
            MutilFpkjWarper fpWarper = null;

            // Progress is published before any check, so subscribers see the request even when the
            // token check below rejects it.
            this.SetState(push026Fp);
            // A non-empty message from the token check ends the run with that message as Result;
            // nothing is queried or stored.
            string msg = KpPdfBussiness.IsHaveAccessTokenAndBuyToken(push026Fp.Skp.nsrsbh);
            if (!string.IsNullOrEmpty(msg))
            {
                push026Fp.IsSuccess = false;
                push026Fp.Result = msg;
                return;
            }

            // The lookup takes the number first and the code second.
            T_Fpkj026 tsFp026 = Fp026Business.QueryFp(push026Fp.Fphm, push026Fp.Fpdm);

            string error = "";
            push026Fp.FpXml = error;
            // With no stored record, a new one with the request id and Id "fpdm_fphm" (for example
            // "011001_00000001") is added before the remote query.
            if (tsFp026 == null)
            {
                tsFp026 = new T_Fpkj026();
                tsFp026.RequestId = push026Fp.RequestId;
                tsFp026.Id = push026Fp.Fpdm + "_" + push026Fp.Fphm;
                Fp026Business bussiness = new Fp026Business();
                bussiness.AddRequestKp(tsFp026);
            }

            queryFpWarper = KpPdfBussiness.QueryFp(push026Fp.Skp, push026Fp.Fpdm, push026Fp.Fphm, tsFp026,
                                                   ref error);
            // When the remote query returns null, subscribers to PushQueryFpEvent may fill
            // MutilFpkj on the event mode, which is read back after raising; with no subscriber it
            // stays null.
            if (queryFpWarper == null)
            {
                //2.推送事件
                if (this.PushQueryFpEvent != null)
                {
                    var eMode = new PushQueryFpMode
                    {
                        Fpdm = push026Fp.Fpdm,
                        Fphm = push026Fp.Fphm,
                        RequestId = push026Fp.RequestId
                    };
                    this.PushQueryFpEvent(this,
                                          new EventBrokerArgs<PushQueryFpMode>(
                                              new MessageData<PushQueryFpMode>(eMode)));
                    queryFpWarper = eMode.MutilFpkj;
                }
            }
            // Both variables refer to the same object, and both are passed on to
            // CreatePushPrintFpPdf.
            fpWarper = queryFpWarper;
            if (queryFpWarper == null)
            {
                push026Fp.Result = "查询当前开票信息失败，请重试";
            }
            else
            {
                // Exactly one invoice and return code "00000000" are required; two matches or any
                // other code give a message that carries the code and text.
                if (queryFpWarper.FpWarpers.Count != 1 || queryFpWarper.Returncode != "00000000")
                {
                    push026Fp.Result = "查询当前开票信息失败：" + queryFpWarper.Returncode + "," + queryFpWarper.Returnmsg + "，你可以考虑重试";
                }
            }

            // The test reads Result, so a message set in either branch above ends the run with
            // IsSuccess false.
            if (!string.IsNullOrEmpty(push026Fp.Result) || queryFpWarper == null)
            {
                push026Fp.IsSuccess = false;
                return;
            }

            // The queried item replaces the stored record; CreatePushPrintFpPdf replaces it again
            // with the record returned by PDF creation.
            tsFp026 = queryFpWarper.FpWarpers[0].FpItem as T_Fpkj026;


            #region  === 下载成品pdf附件,并制作成pdf 文件 ====
            // An invoice with more than 8 line items is a list invoice (Qdbz "1") that needs a
            // separate items PDF: 9 items give "1", 8 give "0".
            if (queryFpWarper.FpWarpers[0].FpFyxms.Count > 8)
            {
                push026Fp.Qdbz = "1";
            }
            else
            {
                push026Fp.Qdbz = "0";
            }
            // An exception from generation, push, QR, download or PDF printing ends here,
            // appending ",操作异常：" and the message to Result and logging the full exception as a
            // warning.
            try
            {
                CreatePushPrintFpPdf(fpWarper, push026Fp, queryFpWarper, tsFp026);
            }
            catch (Exception ex)
            {
                push026Fp.IsSuccess = false;
                push026Fp.Result = push026Fp.Result + ",操作异常：" + ex.Message;
                LogManager.GetCurrentClassLogger().Warn(push026Fp.Result +",操作异常：" + ex.ToString());
                return;
            }
            #endregion
        }

        /// <summary>
        /// Repeats DoCreatePdf's query-with-fallback for the batch path, reporting through error
        /// instead of the mode; it sets qdbz on the record and on fpkp, generates the PDF, and only
        /// on "SUCCESS" copies the keys into fpkp and saves the record.
        /// </summary>
        public void CreateGetFp026PdfKey(V_FpkpTs026 fpkp, T_RegSkpxx skp, string fpdm, string fphm, string requestId, string tel, string email,ref string error)
        {

            RequestCreate026PdfMode createModel = new RequestCreate026PdfMode(fpdm, fphm);

            MutilFpkjWarper queryFpWarper = null;

            T_Fpkj026 tsFp026 = Fp026Business.QueryFp(fphm, fpdm);
            if (tsFp026 == null)
            {
                tsFp026 = new T_Fpkj026();
            }
            var error1 = "";

            // The error text from this query is not passed on; only the two messages below reach
            // error.
            queryFpWarper = KpPdfBussiness.QueryFp(skp, fpdm, fphm, tsFp026, ref error1);

            if (queryFpWarper == null)
            {
                //2.推送事件
                if (this.PushQueryFpEvent != null)
                {
                    var eMode = new PushQueryFpMode
                    {
                        Fpdm = fpdm,
                        Fphm = fphm,
                        RequestId = requestId
                    };
                    this.PushQueryFpEvent(this,
                                          new EventBrokerArgs<PushQueryFpMode>(
                                              new MessageData<PushQueryFpMode>(eMode)));
                    queryFpWarper = eMode.MutilFpkj;
                }
            }

            if (queryFpWarper == null)
            {
                error = "查询当前开票信息失败，请重试";
                return;
            }
            else
            {
                if (queryFpWarper.FpWarpers.Count != 1 || queryFpWarper.Returncode != "00000000")
                {
                    error = "查询当前开票信息失败：" + queryFpWarper.Returncode + "," + queryFpWarper.Returnmsg + "，你可以考虑重试";
                    return;
                }
            }

            #region  === 下载成品pdf附件,并制作成pdf 文件 ====
            if (queryFpWarper.FpWarpers[0].FpFyxms.Count > 8)
            {
                tsFp026.qdbz = "1";
                fpkp.qdbz = "1";
            }
            else
            {
                tsFp026.qdbz = "0";
                fpkp.qdbz = "0";
            }
            #endregion
            // tsFp026 is replaced by the record that CreatePdf026Fp returns, and that record is
            // the one saved below.
            ReplyCreatePdfRootMode createPdfMode = KpPdfBussiness.CreatePdf026Fp(createModel, tel, email, queryFpWarper.FpWarpers[0], out tsFp026);

            // Any result other than exactly "SUCCESS" leaves fpkp's keys as they were, which
            // DownCreateDzfp then reports as not downloadable.
            if (createPdfMode.result == "SUCCESS")
            {
                fpkp.pdfKey = tsFp026.pdfKey;
                fpkp.pdf_item_key = tsFp026.pdf_item_key;
                Fp026Business.UpdateRequestKp(tsFp026);
            }
        }

        /// <summary>
        /// 生成pdf 文件
        /// </summary>
        /// <param name="fpWarper"></param>
        /// <param name="push026Fp"></param>
        /// <returns></returns>
        public void CreatePushPrintFpPdf(MutilFpkjWarper queryFpWarper,
                                         Push026FpMode push026Fp, MutilFpkjWarper fpWarper, T_Fpkj026 tsFp026)
        {
            // Code and number are joined into one identifier for the push and QR calls, for
            // example "011001" + "00000001" gives "01100100000001".
            string fphm = tsFp026.fpdm + tsFp026.fphm;

            RequestCreate026PdfMode createModel = new RequestCreate026PdfMode(tsFp026.fpdm, tsFp026.fphm);
            // Built before PDF generation but used only when IsPush is set.
            RequestInvoicePushMode invoicePushModel = new RequestInvoicePushMode(push026Fp.Skp.nsrsbh, fphm, push026Fp.Tel, push026Fp.Email);

            // The out argument replaces the tsFp026 parameter, so every later tsjg and tsjgxx
            // write goes to the returned record.
            ReplyCreatePdfRootMode createPdfMode = KpPdfBussiness.CreatePdf026Fp(createModel, push026Fp.Tel, push026Fp.Email, fpWarper.FpWarpers[0], out tsFp026);
            // Result is overwritten with the generation message, stored as tsjgxx and published.
            push026Fp.Result = "生成生成电票：" + createPdfMode.msg;
            tsFp026.tsjgxx = push026Fp.Result;
            this.SetState(push026Fp);


            // A generation failure is saved with tsjg false and ends the run before any push, QR
            // or download.
            if (createPdfMode.result != "SUCCESS")
            {
                tsFp026.tsjg = false;
                Fp026Business.UpdateRequestKp(tsFp026);
                push026Fp.IsSuccess = false;
                return;
            }

            // Holds a push failure so the run can still fetch the QR link, download and print, yet
            // end with the failure reported.
            string pushFailMsg = null;
            #region  === 推送pdf ===

            // Without a push request the record is marked as pushed successfully.
            if (!push026Fp.IsPush)//不推送
            {
                tsFp026.tsjg = true;
                Fp026Business.UpdateRequestKp(tsFp026);
            }
            else
            {
                ReplyInvoicePushRootMode pushModel = KpPdfBussiness.InvoicePush(invoicePushModel);
                push026Fp.Result = "推送结果：" + pushModel.msg;
                tsFp026.tsjgxx = push026Fp.Result;
                this.SetState(push026Fp);

                // A push failure does not return; it is only remembered in pushFailMsg.
                if (pushModel.result != "SUCCESS")
                {
                    tsFp026.tsjg = false;
                    Fp026Business.UpdateRequestKp(tsFp026);
                    push026Fp.IsSuccess = false;
                    pushFailMsg = push026Fp.Result;
                }
                else
                {
                    tsFp026.tsjg = true;
                    Fp026Business.UpdateRequestKp(tsFp026);
                }
            }
            #endregion

            // The link counts only with result "SUCCESS", non-null rows and a non-empty qrcodeurl;
            // otherwise Result is replaced by the QR message and the run stops before download.
            if (push026Fp.IsQrcodeUrl)
            {
                //获取下载链接
                ReplyGetInvoiceDelayQRCodeRootMode getInvoiceQR = Fp026WebAccessHelper.RequstInvoiceDelayQRCode(push026Fp.Skp.nsrsbh, fphm);
                if (getInvoiceQR.result != "SUCCESS" || getInvoiceQR.rows == null || String.IsNullOrEmpty(getInvoiceQR.rows.qrcodeurl))
                {

                    push026Fp.Result = "获取下载URL：" + getInvoiceQR.msg;
                    push026Fp.IsSuccess = false;
                    return;
                }
                else
                {
                    push026Fp.Qrcode = getInvoiceQR.rows.qrcode;
                    push026Fp.Qrcodeurl = getInvoiceQR.rows.qrcodeurl;
                }
            }
            // PrintStyle "0" with no download requested ends here with IsSuccess true, unless an
            // earlier push failed.
            if (push026Fp.PrintStyle == "0" && !push026Fp.IsDownPdf)
            {
                push026Fp.IsSuccess = pushFailMsg == null;
                return;
            }

            #region  === 下载pdf === 
            //下载pdf
            DownPdfFile(queryFpWarper.FpWarpers[0], push026Fp, createPdfMode.rows.pdf_key, createPdfMode.rows.pdf_item_key);
            // A successful download still reports an earlier push failure, while a failed download
            // keeps its own message.
            if (pushFailMsg != null && push026Fp.IsSuccess)
            {
                push026Fp.IsSuccess = false;
                push026Fp.Result = pushFailMsg;
            }
            this.SetState(push026Fp);
            // Failures are also written to the debug log with the invoice code and number.
            if (!push026Fp.IsSuccess)
            {
                LogManager.GetCurrentClassLogger().Debug("推送发票异常：" + push026Fp.Fpdm + "_" + push026Fp.Fphm + push026Fp.Result);
            }
            #endregion
        }

        /// <summary>
        /// 下载pdf文件
        /// </summary>
        /// <param name="singleFpQueryWarper"></param>
        /// <param name="push026Fp"></param>
        public void DownPdfFile(SingleFpkjWarper singleFpQueryWarper, Push026FpMode push026Fp, string pdfkey, string pdf_item_key)
        {
            // One download mode is reused for both files: DownFile overwrites its task id and
            // paths, and DownPrecent is reset to 0 before the items file.
            var fpkp = new SingleFileDownMode();
            //b)  含清单类时，下载pdfKey 和pdf_item_key 对应的电票文件，否则只需下载pdfkey 的文件
            DownFile(fpkp, push026Fp.Fpdm, push026Fp.Fphm, push026Fp.Qdbz, false, pdfkey);
            
            if (push026Fp.Qdbz == "1")
            {
                fpkp.DownPrecent = 0;
                DownFile(fpkp, push026Fp.Fpdm, push026Fp.Fphm, push026Fp.Qdbz, true, pdf_item_key);
            }
            // These paths must match DownFile's naming, for example DzfpDir\011001_00000001.pdf
            // and DzfpDir\011001_00000001_Items.pdf.
            string pdfFilePath = ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpDir + "\\" + push026Fp.Fpdm + "_" + push026Fp.Fphm + ".pdf";
            string pdfQdItemFilePath = ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpDir + "\\" + push026Fp.Fpdm + "_" + push026Fp.Fphm + "_Items.pdf";
            // Success is judged only by whether the file exists; TipMsg carries any URL failure
            // set by DownFile.
            if (!File.Exists(pdfFilePath))
            {
                push026Fp.Result = pdfkey + "下载pdf失败:" + fpkp.TipMsg;
                push026Fp.IsSuccess = false;
                this.SetState(push026Fp);
                return;
            }

            if (push026Fp.Qdbz == "1")
            {
                if (!File.Exists(pdfQdItemFilePath))
                {
                    push026Fp.Result = pdf_item_key + "下载pdf清单失败:" + fpkp.TipMsg;
                    push026Fp.IsSuccess = false;
                    this.SetState(push026Fp);
                    return;
                }
            }

            push026Fp.PdfFilePath = pdfFilePath;
            // The items path is set even when Qdbz is "0"; list printing below checks that the
            // file exists.
            push026Fp.PdfItemFilePath = pdfQdItemFilePath;

            #region  === 答应打印 == 
            // PrintStyle "5" prints only the receipt, "3" the receipt, invoice PDF and list, "1"
            // the invoice PDF, "2" the PDF and list, and "4" only the list.
            if (push026Fp.PrintStyle == "5" || push026Fp.PrintStyle == "3")
            {
                // The receipt QR code is built from the taxpayer id and the joined invoice code
                // and number.
                System.Drawing.Image image = SellaVia.ImportInvoiceLauncher.Bll.KpPdfBussiness.GenerateQrCode(push026Fp.Skp.nsrsbh, push026Fp.Fpdm + push026Fp.Fphm);
                var kjPrint = new DzfpKjPrintBll(singleFpQueryWarper, false, ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpxpPrintName, push026Fp.Skp.nsrmc, singleFpQueryWarper.FpItem.Id, image);
                // A receipt printing error ends the run with a failure; errors from the PDF
                // printing below are not caught here and reach DoCreatePdf's handler.
                try
                {
                    kjPrint.Print();
                }
                catch (Exception eeee)
                {
                    push026Fp.IsSuccess = false;
                    push026Fp.Result = "答应小票异常：" + eeee.Message;
                    return;
                }
            }
            #endregion

            #region  === pdf 答应 ====

            if (push026Fp.PrintStyle == "1"
                || push026Fp.PrintStyle == "2"
                || push026Fp.PrintStyle == "3")
            {
                List<string> pdfFilePathList = new List<string>();
                pdfFilePathList.Add(push026Fp.PdfFilePath);
                SellaVia.ImportInvoiceLauncher.Bll.KpPdfBussiness.PrintPdfFp026(pdfFilePathList, ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpPrintName, ImportInvoicePluginHost.GetSingleton().SystemConfig.NotSumatraPDFPrint);
            }

            #endregion

            #region  === pdf 清单 打印 ====

            if (push026Fp.PrintStyle == "2"
                     || push026Fp.PrintStyle == "3"
                     || push026Fp.PrintStyle == "4")
            {
                if (File.Exists(push026Fp.PdfItemFilePath))
                {
                    List<string> pdfItemFilePath = new List<string>();
                    pdfItemFilePath.Add(push026Fp.PdfItemFilePath);
                    SellaVia.ImportInvoiceLauncher.Bll.KpPdfBussiness.PrintPdfFp026(pdfItemFilePath, ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpPrintName, ImportInvoicePluginHost.GetSingleton().SystemConfig.NotSumatraPDFPrint);
                }
            }

            #endregion

            // Reaching this point sets success even after an earlier step failed;
            // CreatePushPrintFpPdf then applies any push failure again.
            push026Fp.IsSuccess = true;
            push026Fp.Result = "电子发票获取成功";
        }

        /// <summary>
        ///  创建推送发票信息
        /// </summary>
        public void DownCreateDzfp(List<IVBaseVFp> fpkpPlugin026s, T_RegSkpxx skp)
        {
           
            // Each element is cast to V_FpkpTs026, so an element of another type throws
            // InvalidCastException and ends the batch.
            foreach (V_FpkpTs026 fpkp in fpkpPlugin026s)
            {
                string pdfFilePath = ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpDir + "\\" + fpkp.fpdm + "_" + fpkp.fphm + ".pdf";
                string pdfQdItemFilePath = ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpDir + "\\" + fpkp.fpdm + "_" + fpkp.fphm + "_Items.pdf";
                fpkp.SaveFilePath = pdfFilePath;

                // An invoice is treated as complete at 100% when its main file exists and it is
                // not a list invoice, or when both files exist.
                if ((File.Exists(fpkp.SaveFilePath) && fpkp.qdbz == "0")
                    || (File.Exists(fpkp.SaveFilePath) && File.Exists(pdfQdItemFilePath)))
                {
                    fpkp.DownPrecent = 100;
                }
                else
                {
                    string error = "";
                    // Keys are regenerated when either key is empty, whatever qdbz holds.
                    if (string.IsNullOrEmpty(fpkp.pdfKey)&&fpkp.qdbz=="0" || string.IsNullOrEmpty(fpkp.pdfKey) || string.IsNullOrEmpty(fpkp.pdf_item_key))
                    {
                        CreateGetFp026PdfKey(fpkp, skp, fpkp.fpdm, fpkp.fphm, fpkp.RequestId, fpkp.tel, fpkp.email, ref error);
                    }

                    // A non-list invoice needs only pdfKey, any other needs both keys; otherwise
                    // it is skipped with a message that includes the generation error.
                    if (string.IsNullOrEmpty(fpkp.pdfKey) || (fpkp.qdbz != "0" && string.IsNullOrEmpty(fpkp.pdf_item_key)))
                    {
                        fpkp.TipMsg = "未生成生成电票,无法下载！" + error;
                        continue;
                    }
                    fpkp.DownPrecent = 0;
                    //下载pdf
                    DownFile(fpkp, fpkp.fpdm, fpkp.fphm, fpkp.qdbz, false, fpkp.pdfKey);
                    //下载pdf清单
                    if (fpkp.qdbz == "1")
                    {

                        fpkp.DownPrecent = 0;
                        DownFile(fpkp, fpkp.fpdm, fpkp.fphm, fpkp.qdbz, true, fpkp.pdf_item_key);
                    }
                }
            }

        }

        /// <summary>
        /// Names the task "fpdm_fphm" or "fpdm_fphm_Items", points its save path at DzfpDir, and
        /// raises RequestDownFileEvent once a URL has been obtained for the key.
        /// </summary>
        public void DownFile(SingleFileDownMode fpkp, string fpdm, string fphm,string qdbz, bool isDownQd, string key)
        {
      
            if (isDownQd)
            {
                fpkp.TaskId = fpdm + "_" + fphm + "_Items";
            }
            else
            {
                fpkp.TaskId = fpdm + "_" + fphm;
            }
            fpkp.UrlType = SellaVia.NetSocket.Util.DownMode.UrlType.接口;
            fpkp.BllType = "电子发票";
            fpkp.SaveFileDir = ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpDir + "\\";
            fpkp.SaveFileName = fpkp.TaskId + ".pdf";
            fpkp.DownFileName = fpkp.SaveFileName;
            fpkp.SaveFilePath = fpkp.SaveFileDir + fpkp.SaveFileName;
            fpkp.IsTempDown = true;


            // An existing file counts as done only for non-list invoices; list invoices request
            // both files again.
            if (File.Exists(fpkp.SaveFilePath) && qdbz=="0")
            {
                fpkp.DownPrecent = 100;
                return;
            }

            ReplyGetPdfUrlRootMode urlModel = KpPdfBussiness.Get026FpPdfUrl(key);

            // URL failures set TipMsg and return without raising the download event.
            if (urlModel.result != "SUCCESS" || urlModel.rows == null || string.IsNullOrEmpty(urlModel.rows.url))
            {
                fpkp.TipMsg = urlModel.msg;
                return;
            }
            fpkp.DownFileUrl = urlModel.rows.url;

            // With no subscriber nothing is downloaded, and callers see only whether the file
            // already exists.
            if (this.RequestDownFileEvent != null)
            {
                RequestDownFileEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(fpkp)));
            }
        }
        #endregion


        /// <summary>
        /// 开票事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleRequestPush026Fp(object sender,
                                           EventBrokerArgs<Push026FpMode> eventArgs)
        {
            // DoCreatePdf reports only through the mode, so the reply is raised on success and
            // failure alike.
            this.DoCreatePdf(eventArgs.Data.Message);
            if (this.ReplyPush026FpEvent != null)
            {
                this.ReplyPush026FpEvent(this,
                                       new EventBrokerArgs<Push026FpMode>(new MessageData<Push026FpMode>(eventArgs.Data.Message)));

            }
        }

        /// <summary>
        /// 下载电票事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleDownCreateDzfp(object sender,
                                                              EventBrokerArgs<DownCreateDzfpMode> eventArgs)
        {
            // The batch request carries both the invoice list and the tax-device registration used
            // to create missing keys.
            this.DownCreateDzfp(eventArgs.Data.Message.Fp, eventArgs.Data.Message.Skp);
        }

        /// <summary>
        /// 本地查询发票accss时，下层插件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandlerPushQueryFp(object sender, EventBrokerArgs<PushQueryFpMode> eventArgs)
        {
            // Reads the invoice from the backup and rule directories in the ini settings; any
            // exception is ignored and leaves MutilFpkj unset, which DoCreatePdf then reports as a
            // query failure.
            try
            {
                PushQueryFpMode push = eventArgs.Data.Message;
                DzfpKpSetingMode dzfpkpConfig = ImportInvoicePluginHost.GetSingleton().GetSystemIniDzfpDir();
                MutilFpkjWarper queryFp = null;
                AccessSkpExHelper.QueryFpByDir(dzfpkpConfig.filedir_bak, dzfpkpConfig.filedir_rul, push.Fpdm, push.Fphm, out queryFp);
                push.MutilFpkj = queryFp;
            }
            catch (Exception)
            {
            }
        }

    }
}
