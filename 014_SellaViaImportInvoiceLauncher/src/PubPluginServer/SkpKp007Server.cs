/*
 * Issues type 007 invoices by writing request XML into an import folder for an external invoicing
 * program and reading back its result file. HandlerRequestSkpKp serializes requests with
 * Kp007Locker and passes them to DoSkpKp. DoSkpKp either returns a stored result for a request
 * already issued or goes on through CreateFp and KpSkpApiKp. KpSkpApiKp validates the XML, runs
 * the file exchange in DoKp and persists the final FpkjReply. The processed message is then
 * published back through ReplySkpKpEvent.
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
    /// 	007开票服务插件
    /// </summary>
    [PluginInfo("007开票服务", PluginType.SubClient, "1.0.0.0", "dev", true, 1, enable: true,
        needLoad: true)]
    public class SkpKp007Server : ISubClientPlugin, ISubscriberRequestSkpKp, IRegisterEvent, IPublisherReplySkpKp
    {
        public PluginInfoAttribute PluginInfo { get; set; }

        public AbstractPluginHost PluginHost { get; set; }

        /// <summary>
        /// Drops the request with no reply when 007 is not among the configured invoice type codes
        /// or issuing is switched off. An exception from DoSkpKp becomes an HyBllExCode failure on
        /// ReplySkpKpReslut and is logged. The reply event still fires afterwards with the same
        /// message object.
        /// </summary>
        public void HandlerRequestSkpKp(object sender, EventBrokerArgs<SkpKpWarper> eventArgs)
        {
            //校验权限配置
            if (FpKjConst.QueryFplxdms.Find(p => p.Value.ToString() == "007") == null)
            {
                return;
            }
            // 判断开票能力是否屏蔽
            if (!FpKjConst.IsCanHandKp) { return; }
            try
            {
                lock (FpKjConst.Kp007Locker)
                {
                    DoSkpKp(eventArgs.Data.Message);
                }


            }
            catch (Exception ex)
            {
                eventArgs.Data.Message.ReplySkpKpReslut.returnmsg = "开票异常：" + ex.Message;
                eventArgs.Data.Message.ReplySkpKpReslut.returncode = BaseSkpHelper.HyBllExCode;
                PluginHost.Logger.Warn("开票异常：\r\n" + ex.ToString());
            }
            if (ReplySkpKpEvent != null)
            {
                ReplySkpKpEvent(this, new EventBrokerArgs<SkpKpWarper>(new MessageData<SkpKpWarper>(eventArgs.Data.Message)));
            }


        }


        /// <summary>
        /// 发票开票：007
        /// </summary>
        /// <param name="skpKp"></param>
        public void DoSkpKp(SkpKpWarper skpKp)
        {
            //单据重复开票判断
            FpBusinessBase fpBll = new Fp007Business();
            // An earlier record that has an invoice code (fpdm) was already issued. Its stored
            // code, number, type, date, total and check code are copied into both replies with
            // code 0, and nothing is sent again.
            SingleFpkjWarper fpkjExt1 = Fp007Business.QueryBaseFpWarper(skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId);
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
                        T_Fpkj007 fpkj = fpkjExt1.FpItem as T_Fpkj007;
                        skpKp.FpkjReply.hjje = fpkj.hjje;
                        skpKp.FpkjReply.jym = fpkj.jym;
                        return;
                    }
                    // A record without an invoice code is refreshed from the request before it is
                    // issued again.
                    fpBll.UpdateRequestKp(skpKp.BaseFpkjWarper);
                    CreateFp(skpKp);
                    return;
            }
            CreateFp(skpKp);
        }

        /// <summary>
        /// Keeps the stored 007 record on skpKp.Fpkj. With no record the request fails with HYEx97,
        /// and neither KpSkpApiKp nor UpdateFp is reached.
        /// </summary>
        public void CreateFp(SkpKpWarper skpKp)
        {
            //开票
            string requestId = skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId;
            //获取007发票
            T_Fpkj007 fpkj = Fp007Business.QueryFp(requestId);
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
            // Pauses once for 100 ms when two or more requests are queued.
            if (SkpKpRpcServer.InSkpKpQueues.Count >= 2)
            {
                System.Threading.Thread.Sleep(100);
            }
            BaseSkpHeadRequest skpHead = new BaseSkpHeadRequest();
            skpHead.fplxdm = "007";
            // QueueKpLockHelper is the same lock the 026 service takes, so checking, issuing and
            // persisting run one at a time across both types.
            lock (SkpKpRpcServer.QueueKpLockHelper)
            {
                string strReplay = BaseSkpHelper.CheckKpRequestXml(skpHead,
                    skpKp.RequestSkpKp.RequestXml, false);
                // An empty check result means the XML passed. Any other text is an encoded error
                // reply; it is decoded into FpkjReply, which UpdateFp then persists just like a
                // DoKp result.
                if (string.IsNullOrEmpty(strReplay))
                {
                    //开税局开票
                    DoKp(skpKp);
                }
                else
                {
                    FPKJReply kpResult = new FPKJReply();
                    kpResult.Decode(strReplay);
                    skpKp.FpkjReply = kpResult;
                }
                Fp007Business FpBLL = new Fp007Business();
                FpBLL.UpdateFp(skpKp.FpkjReply, skpKp);
            }

        }

        /// <summary>
        /// 开票
        /// </summary>
        /// <param name="skpKp"></param>
        public void DoKp(SkpKpWarper skpKp)
        {
            // Rebuilds the request as the XML the invoicing program imports, stamped with the
            // request id.
            SingleFpkjWarper fp = Fp007SkpHelper.DecodeKp(skpKp.RequestSkpKp.RequestXml);
            KpCheckHelper.JsKpConvert(fp.FpFyxms);
            T_Fpkj007 fpkj007 = fp.FpItem as T_Fpkj007;

            fpkj007.RequestId = skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId;
            string kpStr = fpkj007.EncodKprjXML(fp.FpFyxms).OuterXml;

            var rul = ImportInvoicePluginHost.GetSingleton().GetSystemIniDzfpDir().filedir_rul;
            var imp = ImportInvoicePluginHost.GetSingleton().GetSystemIniDzfpDir().filedir_imp;
            var bak = ImportInvoicePluginHost.GetSingleton().GetSystemIniDzfpDir().filedir_bak;
            // The request id becomes part of three file names, so an id with characters not
            // allowed in a file name is rejected before any path is built.
            if (!IsPlainFileName(skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId))
            {
                FPKJReply invalidReply = new FPKJReply();
                invalidReply.returncode = BaseSkpHelper.HyBllExCode;
                invalidReply.returnmsg = "开票请求编号含有非法字符：" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId;
                skpKp.FpkjReply = invalidReply;
                return;
            }
            // For request id A1 the paths are rul\A1_开票结果.txt, imp\A1.xml and bak\A1.xml.
            string resultFile = rul + "\\" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId + "_开票结果.txt";
            string xmlFile = imp + "\\" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId + ".xml";
            string backFile = bak + "\\" + skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId + ".xml";
            // A result file left by an earlier attempt is read first. Code 0 there is reported as
            // it stands, without submitting again, and the backup is removed when
            // IsDeleteBuckUpFile is set.
            FPKJReply tempFpkjReply= GetFpkjReply(resultFile);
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

            // Waits one second at a time while the import file still exists. t exceeds 180 only
            // after 181 sleeps, so the wait stops after roughly three minutes even if the file
            // remains.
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

            // Up to ten one-second polls then look for a result file that is not held open and
            // that IsChangeResult reports as changed since RequestKpTime. A reply other than
            // HYEx96 ends the call. Otherwise FpkjReply keeps the last reply assigned, possibly
            // the one read before submission.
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

        private static bool IsPlainFileName(string name)
        {
            return name == null || name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Starts from the HYEx96 no-response reply, which is also returned for a missing file. Up
        /// to four attempts read the lines in the system default encoding and return the first
        /// parsed reply that is not HYEx96. An exception is logged and followed by a one-second
        /// pause, while an HYEx96 parse retries at once.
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

            string[] mstrRt = null;

            for (int i = 0; i < 4; i++)
            {
                try
                {
                    mstrRt = File.ReadAllLines(filePath, Encoding.Default);
                    tempFpkjReply = HpResultXmlHelp.Read007XmlResultXml(mstrRt);
                    if (tempFpkjReply.returncode != "HYEx96")
                    {
                        return tempFpkjReply;
                    }
                }
                catch (Exception ex)
                {
                    PluginHost.Logger.Warn(" read 007 error:" + filePath + "\r\n" + ex.ToString());
                    System.Threading.Thread.Sleep(1000);
                }
            }

            return tempFpkjReply;
        }
        public event EventHandler<EventBrokerArgs<SkpKpWarper>> ReplySkpKpEvent;
    }
}
