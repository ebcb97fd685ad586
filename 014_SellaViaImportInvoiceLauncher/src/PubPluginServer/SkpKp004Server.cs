/*
 * Issues type 004 invoices by handing requests to the desktop invoicing software through files and
 * returning its answer. HandlerRequestSkpKp accepts a request only when type 004 is queried and
 * hand invoicing is allowed, runs DoSkpKp under a lock, then raises ReplySkpKpEvent with the
 * filled-in wrapper. DoSkpKp answers from the stored record if an invoice code already exists;
 * otherwise CreateFp loads the request and KpSkpApiKp validates it and calls DoKp. DoKp writes the
 * request XML to the import directory, waits for the file to be taken, then polls the result file,
 * which GetFpkjReply parses; Fp004Business stores the outcome.
 */
using System;
using System.Text;
using SellaVia.CommonPluginCore.Core;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.CommonPluginCore.Event;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.Check;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.SkpSdkApi.SkpApi;
using System.IO;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.ImportInvoiceLauncher.Config;
using System.Threading;
using SellaVia.Cszs.SdkCore.PubSubEventEx.KpPlugin;
using SellaVia.Common.Util.Mode;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
    #region ----- Socket网络侦听并开票清单 [SkpKp004Server] -----
    //插件信息属性
    [PluginInfo("004开票服务", "Pirmitives", PluginType.SubPlugin, "1.0.0.0", author: "kpdev", description: "开票接收", order: 1)]
    //子客户端插件
    public class SkpKp004Server : ISubClientPlugin, ISubscriberRequestSkpKp, IRegisterEvent, IPublisherReplySkpKp
    {
        #region ISubClientPlugin 成员
        public PluginInfoAttribute PluginInfo { get; set; }
        private AbstractPluginHost _pluginHost;
        public AbstractPluginHost PluginHost
        {
            get { return _pluginHost; }
            set { _pluginHost = value; }
        }
        #endregion

        #region ISubscriberRequestSkpKp 成员

        /// <summary>
        /// 开票请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs">开票请求信息</param>
        public void HandlerRequestSkpKp(object sender, EventBrokerArgs<SkpKpWarper> eventArgs)
        {
            // Requests are ignored unless invoice type 004 is among the queried types and hand
            // invoicing is allowed. In that case no reply event is raised at all.
            var fplx = FpKjConst.QueryFplxdms.Find(p => p.Value.ToString() == "004");
            if (fplx == null)
                return;
            if (!FpKjConst.IsCanHandKp) return;
            try
            {
                // Kp004Locker makes the accepted requests handled here run one at a time.
                lock (FpKjConst.Kp004Locker)
                {
                    DoSkpKp(eventArgs.Data.Message);
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves the wrapper with HyBllExCode and a message, and the reply
                // below is still raised, so the caller always gets an answer.
                eventArgs.Data.Message.ReplySkpKpReslut.returnmsg = "开票异常：" + ex.Message;
                eventArgs.Data.Message.ReplySkpKpReslut.returncode = BaseSkpHelper.HyBllExCode;
                PluginHost.Logger.Warn("开票异常：\r\n" + ex.ToString());
            }

            //处理完成之后回复RpcClient
            if (ReplySkpKpEvent != null)
                ReplySkpKpEvent(this, new EventBrokerArgs<SkpKpWarper>(
                    new MessageData<SkpKpWarper>(eventArgs.Data.Message)));
        }
        #endregion

        public void DoSkpKp(SkpKpWarper skpKp)
        {
            var fp004Business = new Fp004Business();
            // Looks up an earlier record for the same RequestId. A record with a non-empty fpdm
            // means the invoice was already issued, so its code, number, type, date, total and
            // check code are copied into the reply with returncode "0" and no new invoice is made.
            var single = Fp004Business.QueryBaseFpWarper(skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId);
            if (single != null)
            {
                if (!string.IsNullOrEmpty(single.FpItem.fpdm))
                {
                    skpKp.ReplySkpKpReslut.returncode = "0";
                    skpKp.ReplySkpKpReslut.returnmsg = single.FpItem.returnmsg;

                    skpKp.FpkjReply.returncode = "0";
                    skpKp.FpkjReply.returnmsg = single.FpItem.returnmsg;

                    skpKp.FpkjReply.fpdm = single.FpItem.fpdm;
                    skpKp.FpkjReply.fphm = single.FpItem.fphm;
                    skpKp.FpkjReply.fplxdm = single.FpItem.fplxdm;
                    skpKp.FpkjReply.kprq = single.FpItem.kprq;
                    skpKp.FpkjReply.hjje = ((T_Fpkj004)single.FpItem).hjje;
                    skpKp.FpkjReply.jym = ((T_Fpkj004)single.FpItem).jym;

                }
                else
                {
                    // A stored record without fpdm did not produce an invoice; it is updated from
                    // the new request before issuing is tried again.
                    fp004Business.UpdateRequestKp(skpKp.BaseFpkjWarper);

                    CreateFp(skpKp);
                }

            }
            else
            {
                CreateFp(skpKp);
            }
        }

        public void CreateFp(SkpKpWarper skpKp)
        {
            string requestId = skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId;
            // The loaded request is attached to the wrapper even when null; a missing request gets
            // code "HYEx97" and nothing is issued.
            T_Fpkj004 fpkjitem = Fp004Business.QueryFp(requestId);
            skpKp.Fpkj = fpkjitem;
            if (fpkjitem == null)
            {
                skpKp.ReplySkpKpReslut.returnmsg = "未找到该开票请求：" + requestId;
                skpKp.ReplySkpKpReslut.returncode = "HYEx97";
                return;
            }
            else
            {
                KpSkpApiKp(skpKp);
            }
        }


        public void KpSkpApiKp(SkpKpWarper skpKp)
        {
            // With two or more requests queued, this waits 100 ms once and continues; it does not
            // loop until the queue shrinks.
            if (SkpKpRpcServer.InSkpKpQueues.Count >= 2)
            {
                Thread.Sleep(100);
            }

            BaseSkpHeadRequest headRequest = new BaseSkpHeadRequest();
            headRequest.fplxdm = "004";
            // Validation, issuing and saving all run under QueueKpLockHelper, so the holder blocks
            // other requests for as long as DoKp waits, which can exceed three minutes.
            lock (SkpKpRpcServer.QueueKpLockHelper)
            {
                // An empty result means the request XML passed the check. A non-empty result is
                // reply text, which is decoded into FPKJReply and used instead of issuing.
                string requestKPResult = BaseSkpHelper.CheckKpRequestXml(headRequest, skpKp.RequestSkpKp.RequestXml, false);
                if (string.IsNullOrEmpty(requestKPResult))
                {
                    DoKp(skpKp);
                }
                else
                {
                    FPKJReply reply = new FPKJReply();
                    reply.Decode(requestKPResult);
                    skpKp.FpkjReply = reply;
                }
                //保存开票结果
                Fp004Business fp004Business = new Fp004Business();
                // The reply is saved in every case, whether it came from the result file or from a
                // failed validation.
                fp004Business.UpdateFp(skpKp.FpkjReply, skpKp);
            }
        }

        /// <summary>
        /// 开票
        /// </summary>
        public void DoKp(SkpKpWarper skpKp)
        {
            // Decodes the request, converts its line items with JsKpConvert, stamps the request id
            // on the item and encodes it into the XML the invoicing software imports.
            SingleFpkjWarper skpReader = Fp004SkpHelper.DecodeKp(skpKp.RequestSkpKp.RequestXml);

            KpCheckHelper.JsKpConvert(skpReader.FpFyxms);
            var fpkjitem = (T_Fpkj004)skpReader.FpItem;
            fpkjitem.RequestId = skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId;
            string encodeKPXmlStr = fpkjitem.EncodKprjXML(skpReader.FpFyxms).OuterXml;
            var sys = ImportInvoicePluginHost.GetSingleton().GetSystemIniDzfpDir();
            var resultFilepath = sys.filedir_rul;
            var xmlfiledir = sys.filedir_imp;
            var backupfiledir = sys.filedir_bak;

            // The request id becomes part of three file paths, so IsPlainFileName must accept it;
            // otherwise the reply gets HyBllExCode and no file is touched.
            if (!IsPlainFileName(skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId))
            {
                skpKp.FpkjReply = new FPKJReply();
                skpKp.FpkjReply.returncode = BaseSkpHelper.HyBllExCode;
                skpKp.FpkjReply.returnmsg = "提交请求异常！开票请求号无效：" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId;
                return;
            }

            // For id R1 the files are R1_开票结果.txt in the result directory, R1.xml in the import
            // directory and R1.xml in the backup directory.
            string outFile = resultFilepath + "\\" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId + "_开票结果.txt";
            //开票软件的xml开票文件
            string kpxmlFile = xmlfiledir + "\\" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId + ".xml";
            string backFile = backupfiledir + "\\" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId + ".xml";
            #region 控制开票开票软件开票
            // An existing result file already holding returncode "0" is taken as the answer and no
            // XML is written, so a repeated request that already succeeded is not submitted again.
            skpKp.FpkjReply = GetFpkjReply(outFile);
            if (skpKp.FpkjReply.returncode == "0")
            {
                if (Config.IskpParamConfig.IsDeleteBuckUpFile)
                {
                    if (File.Exists(backFile))
                    {
                        FileHelper.DeleteFile(backFile);
                    }
                }
            }
            else
            {
                try
                {
                    // The XML is written as GBK with FileShare.None; a write failure ends with
                    // HyBllExCode without waiting.
                    FileHelper.WriteAllText(kpxmlFile, encodeKPXmlStr, Encoding.GetEncoding("GBK"), FileShare.None);
                }
                catch (Exception ex)
                {
                    skpKp.FpkjReply = new FPKJReply();
                    skpKp.FpkjReply.returncode = BaseSkpHelper.HyBllExCode;
                    skpKp.FpkjReply.returnmsg = "提交请求异常！" + ex.Message;
                    return;
                }
                int trytime = 0;

                // The file disappearing is taken as it having been picked up. Each check sleeps 1
                // s and breaks once trytime passes 180, so the wait is at most 181 s; after a
                // timeout the result file is still polled.
                while (File.Exists(kpxmlFile))
                {
                    Thread.Sleep(1000);
                    trytime++;
                    if (trytime > 180)//等待3分钟
                    {
                        break;
                    }

                }

                // Up to ten one-second polls: the result file must not be open and must have
                // changed relative to RequestKpTime before it is read. If no poll succeeds,
                // FpkjReply keeps the value read before the XML was written, by default HYEx96
                // "开票软件无应答！".
                for (int num = 0; num < 10; num++)
                {
                    Thread.Sleep(1000);
                    if (!FileHelper.IsFileOpen(outFile))
                    {
                        if (CheckOutPutKpResultHelper.IsChangeResult(outFile, skpKp.RequestKpTime))
                        {
                            skpKp.FpkjReply = GetFpkjReply(outFile);
                            // Only a reply other than HYEx96 deletes the backup when
                            // IsDeleteBuckUpFile is set; either way the method returns once the
                            // result has changed.
                            if (skpKp.FpkjReply.returncode != "HYEx96")
                            {
                                if (Config.IskpParamConfig.IsDeleteBuckUpFile)
                                {
                                    if (File.Exists(backFile))
                                    {
                                        FileHelper.DeleteFile(backFile);
                                    }
                                }
                            }
                            return;
                        }
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// 请求号只能作为单个文件名使用
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            // Example: "R1001" passes, while "" and "a/b" fail, because "/" is among the invalid
            // file name characters.
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// 读取开票应答
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private FPKJReply GetFpkjReply(string filePath)
        {
            // Defaults to HYEx96 with a no-response message, returned unchanged when the file does
            // not exist.
            var result = new FPKJReply();
            result.returncode = "HYEx96";
            result.returnmsg = "开票软件无应答！";
            if (!File.Exists(filePath))
            {
                return result;
            }
            else
            {
                string[] resultStrs = null;
                //读取多次还不成功则使用错误码提示用户。
                for (int i = 0; i < 4; i++)
                {
                    // Up to four attempts. A parse that yields HYEx96 is retried at once, while a
                    // read or parse exception is logged and followed by a one-second pause. The
                    // last parsed result is returned, so the default comes back only when every
                    // attempt threw.
                    try
                    {
                        resultStrs = File.ReadAllLines(filePath, Encoding.Default);

                        result = HpResultXmlHelp.Read007XmlResultXml(resultStrs);
                        if (result.returncode != "HYEx96")
                            return result;
                    }
                    catch (Exception ex)
                    {
                        PluginHost.Logger.Warn(" read 004 error:" + filePath + "\r\n" + ex.ToString());
                        Thread.Sleep(1000);
                    }

                }
                return result;
            }
        }




        #region ---- IRegisterEvent 成员 ----
        /// <summary>
        /// 回复开票结果
        /// </summary>
        public event EventHandler<EventBrokerArgs<SkpKpWarper>> ReplySkpKpEvent;


        #endregion






    }
    #endregion
}
