/*
 * Stands between callers and a disk-operation callback registered through SetMyOperateDiskFunc.
 * OperateDisk decodes the request head, then uses the mode flag, id, comment and fplxdm to choose:
 * validate an issue request first, set the printer first, or trim the reply afterwards. Otherwise
 * it passes the XML straight to the callback. Validation runs CheckKpRequestXml, which hands off
 * to per-type decoding and checks, and failures come back as business XML built by EnErrorCode.
 * InApiQueues holds one entry per call in progress, and apiLockHelper serialises the printer setup
 * with the print call that follows it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Xml;
using SellaVia.Common.Util.Helpers;
using SellaVia.IskpBusiness.SkpKpPrint;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.Check;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using NLog;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    /// <summary>
    /// 尽量只处理入口的业务，其它根据 条件判断处理
    /// </summary>
    public class BaseSkpHelper
    {
        /// <summary>
        /// HyIExCode and SystemCheckFailCode hold the same string, so a returned code alone does
        /// not tell those two cases apart.
        /// </summary>
        public const string AccessSkpExCode = "SdkEx99";//SkpWebApi可能连接的接口数据为空
        public const string HyBllExCode = "HYEx98";//业务中的错误
        public const string HyIExCode = "HYEx97";//业务中的错误
        public const string HyUnKnowCode = "HYEx96";//未知的错误
        public const string SystemCheckFailCode = "HYEx97";//系统检测不通过

        #region 回调
        /// <summary>
        /// Must be set before OperateDisk reaches a callback call. A null delegate throws inside
        /// the try and comes back as an HyBllExCode error reply.
        /// </summary>
        private static Func<string, int, string> _myOperateDiskFunc; 

        /// <summary>
        /// 设在接口类
        /// </summary>
        /// <param name="func"></param>
        public static void SetMyOperateDiskFunc(Func<string, int, string> func)
        {
            _myOperateDiskFunc = func;
        }


        #endregion

        #region  直接中转接口
        /// <summary>
        /// Held only around the printer setup and its print call, so two such print requests cannot
        /// interleave margin setting and printing.
        /// </summary>
        public static object apiLockHelper = new object();
        /// <summary>
        /// Entries are empty strings; only the number of entries carries meaning.
        /// </summary>
        public static ConcurrentQueue<string> InApiQueues = new ConcurrentQueue<string>();
        public volatile static string IsCanUpdateApp = "";
        public volatile static string IsCanExitApp = "";

        /// <summary>
        /// Returns the callback's reply, an error XML from EnErrorCode, or the text SetPrint
        /// returns. Exceptions after the head is decoded are caught and turned into an HyBllExCode
        /// reply.
        /// </summary>
        public static string OperateDisk(string requestXml, int replyXmlLen)
        {
            // Enqueued before any other work and dequeued on the decode-error return and in finally,
            // so every path leaves the queue balanced.
            InApiQueues.Enqueue("");//屏蔽是否可升级了

            //如果是自己能解码的xml 不做任何改动直传
            var head = new BaseSkpHeadRequest();//拿Id 和业务名称
            try
            {
                // If Decode throws, head.comment and head.id keep whatever was set before the
                // failure, and those values are echoed in the error reply.
                head.Decode(requestXml);
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Warn($"解码Xml错误，异常{ex.ToString()}");
                string queued = "";
                InApiQueues.TryDequeue(out queued);
                return EnErrorCode(SystemCheckFailCode, "解码错误，异常" + ex.Message, head.comment, head.id);
            }

            try
            {
                bool IsNeedCheckData = false;
                bool IsQueryFpDetail = false;//查询发票信息（查发票明细，用于防伪）

                //开票FPKJ或10008 
                if (!FpKjConst.IsSkpMode && (head.id == "10008" || head.comment == "发票开具"))
                {
                    // The mode flag picks which id marks an issue request: "10008" when
                    // FpKjConst.IsSkpMode is false and "FPKJ" when it is true. The comment "发票开具"
                    // matches in both modes.
                    IsNeedCheckData = true;
                }
                else if (FpKjConst.IsSkpMode && (head.id == "FPKJ" || head.comment == "发票开具"))
                {
                    IsNeedCheckData = true;
                }
                else if (FpKjConst.IsSkpMode && (head.id == "FPCX" || head.comment == "发票查询") 
                    && head.fplxdm == "026")//电专发票
                {
                    IsQueryFpDetail = true;
                }
                // This is a separate if, not part of the chain above. For fplxdm "007" or "004" it
                // returns from inside the lock, so those print requests never reach validation or
                // reply trimming; other print types fall through to the plain pass-through.
                if (FpKjConst.IsSkpMode && (head.id == "FPDY" || head.comment == "发票打印"))
                {
                    if (head.fplxdm == "007" ||
                           head.fplxdm == "004")
                    {
                        lock (apiLockHelper)
                        {
                            // An empty string means the margins were applied. Any other text goes
                            // back to the caller as is, not wrapped in XML, and the print call is
                            // skipped.
                            string errString = SetPrint(head.fplxdm);
                            if (string.IsNullOrWhiteSpace(errString))
                            {
                                string str = _myOperateDiskFunc.Invoke(requestXml, replyXmlLen);
                                return str;
                            }
                            return errString;
                        }
                    }
                }
                //执行前的准备工作
                string retrunStr = "";

                if (IsNeedCheckData)
                {
                    // A non-empty result is an error XML and is returned before the callback runs.
                    retrunStr = CheckKpRequestXml(head, requestXml, true);
                    if (!string.IsNullOrEmpty(retrunStr))
                        return retrunStr;
                }

                //执行
                retrunStr = _myOperateDiskFunc.Invoke(requestXml, replyXmlLen);

                //执行结束的之后检查
                if (!string.IsNullOrEmpty(retrunStr) && (IsQueryFpDetail || (IsNeedCheckData && head.fplxdm == "026")))
                {
                    string qmStr = "";
                    // Strips the ewm element from the reply and discards the removed part held in
                    // qmStr. If nothing is left, the untouched reply is returned instead.
                    string unQmStr = XmlHelper.RemoveAllTag(retrunStr, "<ewm>", "/ewm>", out qmStr);

                    if (string.IsNullOrEmpty(unQmStr))
                        return retrunStr;
                    return unQmStr;
                }
                return retrunStr;
            }
            catch (Exception ex)
            {
                return EnErrorCode(HyBllExCode, "调用接口异常" + ex.Message, head.comment, head.id);
            }
            finally
            {
                string app = "";
                // Runs whichever way the outer try ends. Entries are identical, so which one is
                // dequeued does not matter.
                InApiQueues.TryDequeue(out app);
            }
        }

        #endregion

        /// <summary>
        /// Looks up the print settings for fplxdm in FpKjConst.ZyfpPrint and sends sbj as top and
        /// zbj as left through AccessSkpHelper.GetDyj. Returns "" on success, or the same message
        /// both when no setting exists and when the reply code is not "00000000".
        /// </summary>
        public static string SetPrint(string fplxdm)
        {
            string errString = "";
            var ppf =  BaseMode.FpKjConst.ZyfpPrint.Find(p => p.Fplxdm == fplxdm);
            if (ppf != null)
            {
                var dyjRequest = new SellaVia.SkpSdkApi.SkpApi.SkpMode.SZDyjRequest();
                dyjRequest.fplxdm = ppf.Fplxdm;
                dyjRequest.top = ppf.sbj.ToString();
                dyjRequest.left = ppf.zbj.ToString();
                var replyXml = AccessSkpHelper.GetDyj(dyjRequest);
                if (replyXml.returncode != "00000000")
                {
                    errString = "打印机设置失败，请从新打印。";
                    return errString;
                }
                return errString = "";
            }
            else
            {
                errString = "打印机设置失败，请从新打印。";
                return errString;
            }

        }

        #region  校验

        /// <summary>
        /// Returns "" when the request passes. Otherwise it returns an error XML: HyBllExCode when
        /// checking threw, and SystemCheckFailCode when a check produced a message.
        /// </summary>
        public static string CheckKpRequestXml(BaseSkpHeadRequest baseSkpHeadRequest, string requestXml, bool isCheckDzfp026hsbz)
        {
            var JksjCxs = FpKjConst.FplxdmJksjs;
            // Missing base data is only logged, and checking carries on.
            if (JksjCxs == null)
            {
                LogManager.GetCurrentClassLogger().Warn("基础数据未加载完，系统正在初始化...");
            }

            string msg = "";
            try
            {
                msg = CheckKp(baseSkpHeadRequest, requestXml, isCheckDzfp026hsbz);
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Warn($"验证开票失败，异常{ex.ToString()}");
                return EnErrorCode(HyBllExCode, "验证开票失败，异常" + ex.Message, baseSkpHeadRequest.comment, baseSkpHeadRequest.id);
            }
            if (!string.IsNullOrEmpty(msg))
            {
                return EnErrorCode(SystemCheckFailCode, msg, baseSkpHeadRequest.comment, baseSkpHeadRequest.id);
            }
            return "";//校验成功
        }

        /// <summary>
        /// Decodes the request with the helper for its fplxdm and runs the matching check. JsCheck
        /// runs only when that check returned nothing, so the caller gets the type check's message
        /// or JsCheck's, never both.
        /// </summary>
        private static string CheckKp(BaseSkpHeadRequest baseSkpHeadRequest, 
            string xml, bool isCheckDzfp026hsbz)
        {
            string returnMsg = "";
            SingleFpkjWarper fpItem = null;
            if (baseSkpHeadRequest.fplxdm == "004")
            {
                fpItem = Fp004SkpHelper.DecodeKp(xml);
                returnMsg = KpCheckHelper.Check004(fpItem);//货物校验
            }
            else if (baseSkpHeadRequest.fplxdm == "007")
            {
                fpItem = Fp007SkpHelper.DecodeKp(xml);
                returnMsg = KpCheckHelper.Check007(fpItem);//服务校验
            }
            else if (baseSkpHeadRequest.fplxdm == "025")
            {
                fpItem = Fp025SkpHelper.DecodeKp(xml);
                returnMsg = KpCheckHelper.Check025(fpItem);
            }
            else if (baseSkpHeadRequest.fplxdm == "026")
            {
                fpItem = Fp026SkpHelper.DecodeKp(xml);
                returnMsg = KpCheckHelper.Check026(fpItem);

                //isCheckDzfp026hsbz 为true 时, 明细 hsbz 为 1 则提醒客户
                if (isCheckDzfp026hsbz && string.IsNullOrEmpty(returnMsg))
                {
                    // Runs only when the type check passed, and stops at the first line whose hsbz
                    // is 1.
                    foreach (var xmy in fpItem.FpFyxms)
                    {
                        if (xmy.hsbz == 1)
                        {
                            returnMsg += "商品单价必须不含税";
                            return returnMsg;
                        }
                    }
                }
            }

            else
            {
                // The two conditions cover both values of IsSkpMode, so this branch always returns
                // an error XML, with id "10008" or "FPKJ" by mode. CheckKpRequestXml then receives
                // that XML as a message and puts it as returnmsg text inside a second error
                // document.
                if (!FpKjConst.IsSkpMode)
                {
                    return EnErrorCode(SystemCheckFailCode, "发票类型不支持", "发票开具", "10008");
                }
                if (FpKjConst.IsSkpMode)
                {
                    return EnErrorCode(SystemCheckFailCode, "发票类型不支持", "发票开具", "FPKJ");
                }
            }

            if (string.IsNullOrEmpty(returnMsg))
            {
                returnMsg += KpCheckHelper.JsCheck(fpItem);
            }
            return returnMsg;
        }


        

        #endregion

        /// <summary>
        /// Builds business(comment, id) &gt; body(yylxdm "1") &gt; output &gt; returncode,
        /// returnmsg. Example: ("X", "bad", "c", "1") gives a business element with comment "c" and
        /// id "1" whose output holds returncode "X" and returnmsg "bad".
        /// </summary>
        public static string EnErrorCode(string returncode, string returnmsg, string comment, string id)
        {
            XmlDocument xmlDoc = new XmlDocument();
            //create xml Declaration
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "gbk", null);

            // The document is still empty, so DocumentElement is null, and InsertBefore with a
            // null reference appends the declaration as the first node.
            var xmlelem = xmlDoc.DocumentElement;
            xmlDoc.InsertBefore(xmldecl, xmlelem);

            //创建根节点 
            XmlElement root = null;
            root = xmlDoc.CreateElement("business");
            xmlDoc.AppendChild(root);
            root.SetAttribute("comment", comment);
            root.SetAttribute("id", id);
            XmlElement bodyNode = xmlDoc.CreateElement("body");
            bodyNode.SetAttribute("yylxdm", "1");
            root.AppendChild(bodyNode);

            XmlElement fpxzNode = xmlDoc.CreateElement("output");
            bodyNode.AppendChild(fpxzNode);

            XmlElement czm = xmlDoc.CreateElement("returncode");
            czm.InnerText = returncode;
            fpxzNode.AppendChild(czm);

            czm = xmlDoc.CreateElement("returnmsg");
            czm.InnerText = returnmsg;
            fpxzNode.AppendChild(czm);

            // OuterXml yields a .NET string, so the gbk in the declaration is only text here and
            // encodes nothing.
            return xmlDoc.OuterXml;
        }

        #region  临时 处理
        /// <summary>
        /// Queries the invoice through AccessSkpHelper.GetFpxx, prints it when the query code is
        /// "00000000", and returns the encoded FPDYReply. A failed query passes its code and
        /// message through unchanged, and nothing is printed.
        /// </summary>
        public static string Print025Fp(FPDYRequest fPDYRequest, T_RegSkpxx RegSkpxx, PrinterParameterMode printerParameter)
        {
            var remodel = new FPDYReply();
            string result_xml = AccessSkpHelper.GetFpxx(RegSkpxx, "025", fPDYRequest.fpdm + fPDYRequest.fphm + fPDYRequest.fphm);
            var queryFpModelWarper = Fp025SkpHelper.DecodeQueryFp(result_xml);
            if (queryFpModelWarper.Returncode.Equals("00000000"))
            {
                try
                {
                    // A zzgg of 20 selects Print025Z; every other value uses Print025K.
                    if (printerParameter.zzgg == 20)
                    {
                        var skpPri00 = new Print025Z(false, printerParameter.PrintName, queryFpModelWarper, printerParameter);
                        skpPri00.Print();
                    }
                    else
                    {
                        var skpPri00 = new Print025K(false, printerParameter.PrintName, queryFpModelWarper, printerParameter);
                        skpPri00.Print();
                    }

                    // On success, the reply lists the single printed invoice by code and number
                    // and carries the query's own code and message.
                    var Fre = new FpItem();
                    Fre.fphm = queryFpModelWarper.FpItem.fphm;
                    Fre.fpdm = queryFpModelWarper.FpItem.fpdm;
                    var fpitemlist = new List<FpItem>();
                    fpitemlist.Add(Fre);

                    remodel.returncode = queryFpModelWarper.Returncode;
                    remodel.returnmsg = queryFpModelWarper.Returnmsg;
                    remodel.FpItems = fpitemlist;
                }
                catch (Exception ex)
                {
                    // A print failure returns the business error code, with the exception
                    // text as the message.
                    remodel.returncode = HyBllExCode;
                    remodel.returnmsg = ex.ToString();
                }
            }
            else
            {
                remodel.returncode = queryFpModelWarper.Returncode;
                remodel.returnmsg = queryFpModelWarper.Returnmsg;
            }

            string str = remodel.EnCodeRequest();
            return str;
        }
        #endregion

    }
}
