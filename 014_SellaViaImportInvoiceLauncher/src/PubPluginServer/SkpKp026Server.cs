/*
 * Issues type 026 invoices through the same file exchange as the 007 service: request XML is
 * written for an external invoicing program and its GBK result file is read back.
 * HandlerRequestSkpKp serializes requests with Kp026Locker. DoSkpKp reuses a stored result or
 * issues through CreateFp and KpSkpApiKp, and the message is then published through
 * ReplySkpKpEvent. Unlike 007, there is no invoice-type permission check, and the encoded request
 * carries the logged-in registration data. A failed XML check also has its <ewm> elements removed
 * before decoding.
 */
using System;
using System.IO;
using System.Text;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx;
using SellaVia.SkpSdkApi.Check;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
    /// <summary>
    /// 	026开票服务插件
    /// </summary>
    [PluginInfo("026开票服务", PluginType.SubClient, "1.0.0.0", "dev", true, 1, enable: true,
        needLoad: true)]
    public class SkpKp026Server : ISubClientPlugin, ISubscriberRequestSkpKp, IRegisterEvent, IPublisherReplySkpKp
    {
        public PluginInfoAttribute PluginInfo { get; set; }

        public AbstractPluginHost PluginHost { get; set; }

        /// <summary>
        /// Only the issuing switch is checked here. An exception becomes an HyBllExCode failure on
        /// ReplySkpKpReslut, logged at Info level, and the reply event fires with the same message
        /// either way.
        /// </summary>
        public void HandlerRequestSkpKp(object sender, EventBrokerArgs<SkpKpWarper> eventArgs)
        {
            // 判断开票能力是否屏蔽
            if (!FpKjConst.IsCanHandKp) { return; }
            try
            {
                lock (FpKjConst.Kp026Locker)
                {
                    DoSkpKp(eventArgs.Data.Message);
                }


            }
            catch (Exception ex)
            {
                eventArgs.Data.Message.ReplySkpKpReslut.returnmsg = "开票异常：" + ex.Message;
                eventArgs.Data.Message.ReplySkpKpReslut.returncode = BaseSkpHelper.HyBllExCode;
                PluginHost.Logger.Info("开票异常：\r\n" + ex.ToString());
            }
            if (ReplySkpKpEvent != null)
            {
                ReplySkpKpEvent(this, new EventBrokerArgs<SkpKpWarper>(new MessageData<SkpKpWarper>(eventArgs.Data.Message)));
            }


        }


        /// <summary>
        /// 发票开票：026
        /// </summary>
        /// <param name="skpKp"></param>
        public void DoSkpKp(SkpKpWarper skpKp)
        {
            //单据重复开票判断
            FpBusinessBase fpBll = new Fp026Business();
            // A stored record with an invoice code was already issued, so its stored values go
            // into both replies with code 0. The total and check code are read through T_Fpkj026.
            SingleFpkjWarper fpkjExt1 = Fp026Business.QueryBaseFpWarper(skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId);
            if (fpkjExt1 != null)
            {
                if (!string.IsNullOrEmpty(fpkjExt1.FpItem.fpdm))
                {
                    skpKp.ReplySkpKpReslut.returncode = "0";
                    skpKp.ReplySkpKpReslut.returnmsg = fpkjExt1.FpItem.returnmsg;
                    skpKp.FpkjReply.returncode = "0";
                    skpKp.FpkjReply.returnmsg = fpkjExt1.FpItem.returnmsg;
                    skpKp.FpkjReply.fpdm = fpkjExt1.FpItem.fpdm;
                    skpKp.FpkjReply.fphm = fpkjExt1.FpItem.fphm;
                    skpKp.FpkjReply.fplxdm = fpkjExt1.FpItem.fplxdm;
                    skpKp.FpkjReply.kprq = fpkjExt1.FpItem.kprq;
                    T_Fpkj026 fpkj = fpkjExt1.FpItem as T_Fpkj026;
                    skpKp.FpkjReply.hjje = fpkj.hjje;
                    skpKp.FpkjReply.jym = fpkj.jym;
                    return;
                }
                // A record with no invoice code yet is refreshed from the request and issued
                // again.
                fpBll.UpdateRequestKp(skpKp.BaseFpkjWarper);
                CreateFp(skpKp);
                return;
            }
            CreateFp(skpKp);
        }

        public void CreateFp(SkpKpWarper skpKp)
        {
            //开票
            string requestId = skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId;
            //获取026发票
            T_Fpkj026 fpkj = Fp026Business.QueryFp(requestId);
            // Keeps the record on skpKp.Fpkj. A missing record fails with HYEx97 before any check
            // or persistence.
            skpKp.Fpkj = fpkj;
            if (fpkj == null)
            {
                skpKp.ReplySkpKpReslut.returnmsg = "未找到该开票请求：" + requestId;
                skpKp.ReplySkpKpReslut.returncode = "HYEx97";
                return;
            }
            KpSkpApiKp(skpKp);
        }

        public void KpSkpApiKp(SkpKpWarper skpKp)
        {
            if (SkpKpRpcServer.InSkpKpQueues.Count >= 2)
            {
                System.Threading.Thread.Sleep(100);
            }
            BaseSkpHeadRequest skpHead = new BaseSkpHeadRequest();
            skpHead.fplxdm = "026";
            // Shares QueueKpLockHelper with the 007 service, so only one of them checks, issues or
            // persists at a time.
            lock (SkpKpRpcServer.QueueKpLockHelper)
            {
                string strReplay = "";
                
                    strReplay = BaseSkpHelper.CheckKpRequestXml(skpHead,
                        skpKp.RequestSkpKp.RequestXml, false);
                    // DoKp does not change strReplay, so the two blocks below exclude each other.
                    // A passing check issues through DoKp, a failing one is decoded into
                    // FpkjReply, and UpdateFp persists either result.
                    if (string.IsNullOrEmpty(strReplay))
                    {
                        //开税局开票
                        DoKp(skpKp);
                    }
                    if (!string.IsNullOrEmpty(strReplay))
                    {
                        string errorMsg = "";
                        //ewm
                        strReplay = SellaVia.Common.Util.Helpers.XmlHelper.RemoveAllTag(strReplay, "<ewm>", "/ewm>",
                            out errorMsg);
                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            strReplay = BaseSkpHelper.EnErrorCode("HYEx97", errorMsg, "发票开具", "FPKJ");
                        }

                        FPKJReply kpResult = new FPKJReply();
                        kpResult.Decode(strReplay);
                        skpKp.FpkjReply = kpResult;
                    }
                Fp026Business FpBLL = new Fp026Business();
                FpBLL.UpdateFp(skpKp.FpkjReply, skpKp);
            }

        }

        /// <summary>
        /// 开票
        /// </summary>
        /// <param name="skpKp"></param>
        public void DoKp(SkpKpWarper skpKp)
        {
            // The logged-in registration data from SkpLogin.RegSkpxx is passed to the encoder
            // together with the converted item lines.
            T_RegSkpxx skpxx = ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx;
            SingleFpkjWarper fp = Fp026SkpHelper.DecodeKp(skpKp.RequestSkpKp.RequestXml);
            KpCheckHelper.JsKpConvert(fp.FpFyxms);
            T_Fpkj026 fpkj026 = fp.FpItem as T_Fpkj026;

            fpkj026.RequestId = skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId;
            string kpStr = fpkj026.EncodKprjXML(skpxx, fp.FpFyxms);

            var rul = ImportInvoicePluginHost.GetSingleton().GetSystemIniDzfpDir().filedir_rul;
            var imp = ImportInvoicePluginHost.GetSingleton().GetSystemIniDzfpDir().filedir_imp;
            var bak = ImportInvoicePluginHost.GetSingleton().GetSystemIniDzfpDir().filedir_bak;
            // Rejects a request id with characters not allowed in file names, since the id becomes
            // part of the result, import and backup paths below.
            if (!IsPlainFileName(skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId))
            {
                FPKJReply invalidReply = new FPKJReply();
                invalidReply.returncode = BaseSkpHelper.HyBllExCode;
                invalidReply.returnmsg = "开票请求编号含有非法字符：" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId;
                skpKp.FpkjReply = invalidReply;
                return;
            }
            // For request id B7 the paths are rul\B7_开票结果.txt, imp\B7.xml and bak\B7.xml.
            string resultFile = rul + "\\" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId + "_开票结果.txt";
            string xmlFile = imp + "\\" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId + ".xml";
            string backFile = bak + "\\" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId + ".xml";
            // Code 0 in a result file from an earlier attempt is reported without writing the
            // request again. The backup is removed when IsDeleteBuckUpFile is set.
            FPKJReply tempFpkjReply = GetFpkjReply(resultFile);
            skpKp.FpkjReply = tempFpkjReply;
            if (tempFpkjReply.returncode == "0")
            {
                if (IskpParamConfig.IsDeleteBuckUpFile && File.Exists(backFile))
                {
                    //删除备份
                    FileHelper.DeleteFile(backFile);
                }

                return;
            }
            // Writes the request in GBK with FileShare.None. A write failure returns HyBllExCode,
            // and no polling follows.
            try
            {
                //请求单据
                FileHelper.WriteAllText(xmlFile, kpStr, System.Text.Encoding.GetEncoding("GBK"),
                    System.IO.FileShare.None);
            }
            catch (Exception ex)
            {
                tempFpkjReply = new FPKJReply();
                tempFpkjReply.returncode = BaseSkpHelper.HyBllExCode;
                tempFpkjReply.returnmsg = "提交请求异常！" + ex.Message;
                skpKp.FpkjReply = tempFpkjReply;
                return;
            }
            // Polls every second while the import file exists. It gives up after 181 sleeps, so a
            // file that never disappears caps the wait at roughly three minutes.
            var t = 0;
            while (File.Exists(xmlFile))
            {
                //请求单据正在处理
                if (t > 180)
                {
                    break;
                }
                System.Threading.Thread.Sleep(1000);
                t++;
            }
            // Up to ten further one-second polls accept a result file that is closed and that
            // IsChangeResult reports as changed since RequestKpTime. An HYEx96 reading keeps
            // polling. If no result qualifies, FpkjReply keeps the last reply assigned.
            for (int k = 0; k < 10; k++)
            {
                System.Threading.Thread.Sleep(1000);
                if ((!FileHelper.IsFileOpen(resultFile)) && CheckOutPutKpResultHelper.IsChangeResult(resultFile, skpKp.RequestKpTime))
                {

                    tempFpkjReply = GetFpkjReply(resultFile);
                    skpKp.FpkjReply = tempFpkjReply;
                    if (tempFpkjReply.returncode != "HYEx96")
                    {
                        if (IskpParamConfig.IsDeleteBuckUpFile && File.Exists(backFile))
                        {
                            //删除备份
                            FileHelper.DeleteFile(backFile);
                        }
                        return;
                    }


                }



            }

        }

        /// <summary>
        /// True for a null name or one without any character from Path.GetInvalidFileNameChars.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return name == null || name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Returns the HYEx96 no-response reply for a missing file or when all four GBK reads
        /// throw; each failed read is logged and followed by a one-second pause. Unlike the 007
        /// reader, the text is parsed only once, after the first successful read, so an HYEx96
        /// parse is not retried here. The polling loop in DoKp repeats the call instead.
        /// </summary>
        private FPKJReply GetFpkjReply(string filePath)
        {
            FPKJReply tempFpkjReply = new FPKJReply();
            tempFpkjReply.returncode = "HYEx96";
            tempFpkjReply.returnmsg = "开票软件无应答！";
            if (!File.Exists(filePath))
            {
                return tempFpkjReply;
            }

            string mstrRt = "";
            bool isRead=false;
            for (int i = 0; i < 4; i++)
            {
                try
                {
                    mstrRt = File.ReadAllText(filePath, System.Text.Encoding.GetEncoding("GBK"));
                    isRead = true;
                    break;
                }
                catch (Exception ex)
                {
                    PluginHost.Logger.Warn(" read xml error:" + filePath + "\r\n" + ex.ToString());
                    System.Threading.Thread.Sleep(1000);
                }
            }
            if (isRead)
            {
                tempFpkjReply = HpResultXmlHelp.Read026XmlResultXml(mstrRt);
            }
            return tempFpkjReply;
        }
        public event EventHandler<EventBrokerArgs<SkpKpWarper>> ReplySkpKpEvent;
    }
}
