/*
 * Turns invoice-format-004 XML into model objects: DecodeKp reads an issuing request,
 * DecodeQueryFp reads a single-invoice query reply, and DecodeMutilFpQuery reads a reply holding
 * several invoices. Each method registers callbacks on a Document, keyed by pipe-separated element
 * paths, and then passes the XML to doc.Open, so every registration must come before that call.
 * Start-element callbacks create the header or detail object that becomes current. End-element
 * callbacks copy the element text into the same-named property of that object by reflection. Local
 * variables captured by the anonymous delegates hold the shared state, so a detail group relies on
 * its invoice header having been created first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using SellaVia.Common.Util.SequelMaxNet;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;


namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    /// <summary>
    /// 格式004的开票，请求，应答历史发票查询包装类
    /// </summary>
    public class Fp004SkpHelper
    {
        /// <summary>
        /// Fills a SingleFpkjWarper from a request XML. The header is created when the input root
        /// element starts, and detail lines are appended to warper.FpFyxms in document order.
        /// </summary>
        public static SingleFpkjWarper DecodeKp(string requestXml)
        {
            Document doc = new Document();
            SingleFpkjWarper warper = new SingleFpkjWarper();
            string fplxdm = "004";
            #region 解码公共节点
            // Holds the body-level yylxdm. It is copied into the header only at the moment the
            // input root starts, so if the yylxdm element closes after that point, the header
            // keeps 0.
            int yylxdm=0;
            doc.RegisterEndElementDelegate("business|body|yylxdm", delegate(String text)
            {
                // Convert.ToInt32 throws FormatException for non-numeric or empty text and returns
                // 0 for null.
                yylxdm = Convert.ToInt32(text);
            });
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetInputXmlDecodeStr(), delegate(Element elem)
            {
                // Each start of the input root replaces warper.FpItem with a fresh header, and all
                // later field callbacks write into it. fplxdm is preset to "004", but an fplxdm
                // element, which is in the field list below, overrides it.
                T_Fpkj004 item = new T_Fpkj004();
                warper.FpItem = item;
                item.yylxdm = yylxdm;
                item.fplxdm = fplxdm;
            });

            #region 单张发票开具（非清卡） 2014版
            // Each name must match a public property of T_Fpkj004 exactly, because
            // GetProperty(field) returns null for an unknown name and SetValue on null then throws
            // NullReferenceException.
            String[] fieldsParaT_Fpkj004 = {"zsfs", "kpzdbs", "jqbh", "zsfs", "skpbh", "fplxdm", "kplx",
                                      "tspz", "xhdwsbh", "xhdwmc", "xhdwdzdh", "xhdwyhzh", "ghdwsbh", "ghdwmc", "ghdwdzdh", "ghdwyhzh","bmbbbh",
                                      "hsslbs", "zhsl", "hjje", "hjse", "jshj", "bz", "skr", "fhr", "kpr",
                                      "jmbbh", "zyspmc", "spsm", "qdbz", "ssyf", "kpjh", "tzdbh", "yfpdm", "yfphm","qmcs"};
            // Each delegate captures its own field value, since foreach variables are
            // per-iteration from C# 5 on. This registers one callback per name under
            // input-root|name.
            foreach (var field in fieldsParaT_Fpkj004)
                doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetInputXmlDecodeStr() + "|" + field, delegate(String text)
                {
                    // Empty or missing text is skipped, so the property keeps whatever the
                    // constructor gave it. Convert.ChangeType would reject "" for numeric types.
                    if (!string.IsNullOrEmpty(text))
                    {
                        PropertyInfo pro = typeof(T_Fpkj004).GetProperty(field);
                        // Convert.ChangeType converts to the property's declared type and parses
                        // with the current culture, so for a numeric property, text such as
                        // "13.50" is read with that culture's decimal separator.
                        pro.SetValue((warper.FpItem), Convert.ChangeType(text, pro.PropertyType), null);
                    }
                });
            #endregion
            #region 单张发票商品列表（非清卡）
            String[] fieldsqdpara = {"fphxz", "spmc", "spsm", "ggxh", "dw", "spsl", "dj", "je",
                                  "kcje", "sl", "se", "hsbz", "spbm", "zxbm", "yhzcbs", "slbs", "zzstsgl"};
            // Current list-detail line, shared between the group-start callback and the field
            // callbacks, so each field lands on the line most recently opened.
            T_Fpkj004_mx qdfyxm = null;
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetInputXmlDecodeStr() + "|qdxm" + "|group", delegate(Element elem)
            {
                // Id is rebuilt from fpdm and fphm as they stand when the group opens; for
                // example, "A1" and "007" give "A1_007". warper.FpItem must already exist here, so
                // the input root must start before any qdxm group.
                warper.FpItem.Id = warper.FpItem.fpdm + "_" + warper.FpItem.fphm;
                qdfyxm = new T_Fpkj004_mx();
                // qdbz "1" marks qdxm lines and "0" marks fyxm lines. Both kinds go into the same
                // FpFyxms list in document order, so qdbz is what tells them apart afterwards.
                qdfyxm.qdbz = "1";
                qdfyxm.fp_Id = warper.FpItem.Id;
                warper.FpFyxms.Add(qdfyxm);
                
            });
            foreach (var field in fieldsqdpara)
                doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetInputXmlDecodeStr() + "|qdxm|group|" + field, delegate(String text)
                {
                    if (!String.IsNullOrEmpty(text))
                    {
                        PropertyInfo pro = typeof(T_Fpkj004_mx).GetProperty(field);
                        // Writes into the line opened by the latest qdxm group start.
                        pro.SetValue(qdfyxm, Convert.ChangeType(text, pro.PropertyType), null);
                    }

                });
            #endregion
            #region 单张发票非商品列表（非清卡）
            // Same property names as the list lines, registered under fyxm instead of qdxm.
            String[] fieldsfypara = {"fphxz", "spmc", "spsm", "ggxh", "dw", "spsl", "dj", "je",
                                  "kcje", "sl", "se", "hsbz", "spbm", "zxbm", "yhzcbs", "slbs", "zzstsgl"};
            T_Fpkj004_mx fyfyxm = null;
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetInputXmlDecodeStr() + "|fyxm" + "|group", delegate(Element elem)
            {
                warper.FpItem.Id = warper.FpItem.fpdm + "_" + warper.FpItem.fphm;
                fyfyxm = new T_Fpkj004_mx();
                fyfyxm.qdbz = "0";
                // fp_Id copies the Id just rebuilt above, tying the line to its header.
                fyfyxm.fp_Id = warper.FpItem.Id;
                warper.FpFyxms.Add(fyfyxm);
            });
            foreach (var field in fieldsfypara)
                doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetInputXmlDecodeStr() + "|fyxm|group|" + field, delegate(String text)
                {
                    if (!String.IsNullOrEmpty(text))
                    {
                        PropertyInfo pro = typeof(T_Fpkj004_mx).GetProperty(field);
                        pro.SetValue(fyfyxm, Convert.ChangeType(text, pro.PropertyType), null);
                    }
                });
            #endregion
            #endregion

            // Parsing runs here, after every callback is registered. The warper is returned as
            // filled, with no check on which elements appeared.
            doc.Open(requestXml);
            return warper;
        }
        /// <summary>
        /// 单张发票查询解码填充decode umemeo "info"
        /// </summary>
        public static SingleFpkjWarper DecodeQueryFp(string replyXml)
        {
            // Reads a query reply. returncode and returnmsg land on the warper. Each fpxx group
            // starts a new T_Fpkj004 that replaces warper.FpItem, so with several groups only the
            // last header is kept, while the detail lines of every group accumulate in FpFyxms.
            SingleFpkjWarper warper = new SingleFpkjWarper();
            // Points at the same header as warper.FpItem, so the zfrq branch can assign the typed
            // property directly.
            T_Fpkj004 FpItem=null;
            Document doc = new Document();
            #region 输出节点out
            int yylxdm=0;
            doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|returnmsg", delegate(String text)
            {
                warper.Returnmsg = text;
            });
            doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|returncode", delegate(String text)
            {
                warper.Returncode = text;
            });
            doc.RegisterEndElementDelegate("business|body|yylxdm", delegate(String text)
            {
                yylxdm = Convert.ToInt32(text);
            });
            #endregion
            #region 输入节点output根
            // Nothing is initialised when the output root starts; the header is created per fpxx
            // group instead.
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr(), delegate(Element elem)
            {
            });
            #endregion
            #region 发票信息
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx", delegate(Element elem)
            {
                int fpshul = elem.Attr("count").GetInt32(0);
            });
            //发票头
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|" + "group", delegate(Element elem)
            {
                FpItem = new T_Fpkj004();
                warper.FpItem = FpItem;
                // Both branches yield the same int, so the header takes yylxdm as decoded so far,
                // or 0 if the body's yylxdm element has not yet closed.
                FpItem.yylxdm=yylxdm==0?yylxdm:Convert.ToInt32(yylxdm);
	            // Stays "004" because fplxdm is not among the query field names below.
	            FpItem.fplxdm = "004";

            });

            #region 单张发票查询 2014版
            // Adds reply-only fields such as fpdm, fphm, fpzt and zfrq, mapped to T_Fpkj004
            // properties by reflection as in DecodeKp.
            String[] fieldspara = {"zsfs", "kpzdbs", "jqbh", "zsfs", 
                                      "fpdm","fphm","fpzt","scbz","kprq","kpsj","tspz","skpbh","skm",
                                      "xhdwsbh", "xhdwmc", "xhdwdzdh", "xhdwyhzh", "ghdwsbh", "ghdwmc", "ghdwdzdh", "ghdwyhzh","bmbbbh",
                                      "hsslbs", "zhsl", "hjje", "hjse", "jshj", "bz", "skr", "fhr", "kpr",
                                      "jmbbh", "zyspmc", "spsm", "qdbz", "ssyf", "kpjh", "tzdbh", "yfpdm", "yfphm",
                "zfrq", "zfr", "qmcs", "qmz", "ykfsje"};
            foreach (var field in fieldspara)
                doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|group|" + field, delegate(String text)
                {
                    if (!String.IsNullOrEmpty(text))
                    {
                        PropertyInfo pro = typeof(T_Fpkj004).GetProperty(field);
                        // zfrq is parsed explicitly with the exact pattern yyyyMMdd (eight digits:
                        // year, month, day). Text of any other shape throws FormatException.
                        if (field.Equals("zfrq"))
                        {
                            FpItem.zfrq = DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            pro.SetValue((warper.FpItem), Convert.ChangeType(text, pro.PropertyType), null);
                        }
                    }
                });
            #endregion
            #region 单张发票商品列表
            String[] fieldsqdpara = {"fphxz", "spmc", "spsm", "ggxh", "dw", "spsl", "dj", "je",
                                  "kcje", "sl", "se", "hsbz", "spbm", "zxbm", "yhzcbs", "slbs", "zzstsgl"};
            T_Fpkj004_mx qdfyxm = null;
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|group" + "|qdxm" + "|group", delegate(Element elem)
            {
                // Uses the fpdm and fphm already read from the enclosing group, so those elements
                // must precede qdxm in the reply.
                warper.FpItem.Id = warper.FpItem.fpdm + "_" + warper.FpItem.fphm;
                qdfyxm = new T_Fpkj004_mx();
                qdfyxm.qdbz = "1";
                qdfyxm.fp_Id = warper.FpItem.Id;
                warper.FpFyxms.Add(qdfyxm);

            });
            foreach (var field in fieldsqdpara)
                doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|group|qdxm|group|" + field, delegate(String text)
                {
                    if (!String.IsNullOrEmpty(text))
                    {
                        PropertyInfo pro = typeof(T_Fpkj004_mx).GetProperty(field);
                        pro.SetValue(qdfyxm, Convert.ChangeType(text, pro.PropertyType), null);
                    }

                });
            #endregion
            #region 单张发票非商品列表
            String[] fieldsfypara = {"fphxz", "spmc", "spsm", "ggxh", "dw", "spsl", "dj", "je",
                                  "kcje", "sl", "se", "hsbz", "spbm", "zxbm", "yhzcbs", "slbs", "zzstsgl"};
            T_Fpkj004_mx fyfyxm = null;
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|group" + "|fyxm" + "|group", delegate(Element elem)
            {
                warper.FpItem.Id = warper.FpItem.fpdm + "_" + warper.FpItem.fphm;
                fyfyxm = new T_Fpkj004_mx();
                fyfyxm.qdbz = "0";
                fyfyxm.fp_Id = warper.FpItem.Id;
                warper.FpFyxms.Add(fyfyxm);
            });
            foreach (var field in fieldsfypara)
                doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|group|fyxm|group|" + field, delegate(String text)
                {
                    if (!String.IsNullOrEmpty(text))
                    {
                        PropertyInfo pro = typeof(T_Fpkj004_mx).GetProperty(field);
                        pro.SetValue(fyfyxm, Convert.ChangeType(text, pro.PropertyType), null);
                    }
                });
            #endregion
            #endregion
            // All callbacks are in place; decoding happens in this call.
            doc.Open(replyXml);//解码
            // SetKprqsj is called only for the success code "00000000", and that branch
            // dereferences warper.FpItem, so a success reply needs at least one fpxx group. On any
            // other code, the header is returned as decoded.
            if (warper.Returncode == "00000000")
                warper.FpItem.SetKprqsj();
            return warper;
        
        }

        /// <summary>
        /// 多张发票查询解码填充decode umemeo "info"
        /// </summary>
        public static MutilFpQueryWarper DecodeMutilFpQuery(string replyXml)
        {
            // Collects every fpxx group as its own SingleFpQueryWarper, so, unlike DecodeQueryFp,
            // no header is overwritten. FpItem, fpitem, qdfyxm and fyfyxm act as a cursor into the
            // group being read.
            SingleFpQueryWarper fpitem = null;
            T_Fp004 FpItem = null;
            Document doc = new Document();
            MutilFpQueryWarper fpsWarpers = new MutilFpQueryWarper();
            // The list is fetched once before parsing, and each group start adds its wrapper to
            // it.
            List<SingleFpQueryWarper> list = fpsWarpers.FpWarpers;
            
            #region 输出节点out
            int yylxdm=0;
            doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|returnmsg", delegate(String text)
            {
                fpsWarpers.Returnmsg = text;
            });
            doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|returncode", delegate(String text)
            {
                fpsWarpers.Returncode = text;
            });
            doc.RegisterEndElementDelegate("business|body|yylxdm", delegate(String text)
            {
                yylxdm = Convert.ToInt32(text);
            });
            #endregion
            #region 输入节点output根
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr(), delegate(Element elem)
            {
            });
            #endregion
            #region 发票信息
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx", delegate(Element elem)
            {
                int fpshul = elem.Attr("count").GetInt32(0);
            });
            //发票头
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|" + "group", delegate(Element elem)
            {
                // A new T_Fp004 and wrapper per group; everything read until the next group start
                // belongs to them.
                FpItem = new T_Fp004();
                fpitem = new SingleFpQueryWarper(FpItem);
                FpItem.yylxdm=yylxdm==0?yylxdm:Convert.ToInt32(yylxdm);
	            FpItem.fplxdm = "004";
                list.Add(fpitem);

            });

            #region 单张发票查询 2014版
            // Unlike the single query, this list omits zsfs, kpzdbs and jqbh.
            String[] fieldspara = {   "fpdm","fphm","fpzt","scbz","kprq","kpsj","tspz","skpbh","skm",
                                      "xhdwsbh", "xhdwmc", "xhdwdzdh", "xhdwyhzh", "ghdwsbh", "ghdwmc", "ghdwdzdh", "ghdwyhzh","bmbbbh",
                                      "hsslbs", "zhsl", "hjje", "hjse", "jshj", "bz", "skr", "fhr", "kpr",
                                      "jmbbh", "zyspmc", "spsm", "qdbz", "ssyf", "kpjh", "tzdbh", "yfpdm", "yfphm",
                "zfrq", "zfr", "qmcs", "qmz", "ykfsje"};
            foreach (var field in fieldspara)
                doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|group|" + field, delegate(String text)
                {
                    if (!String.IsNullOrEmpty(text))
                    {
                        PropertyInfo pro = typeof(T_Fp004).GetProperty(field);
                        if (field.Equals("zfrq"))
                        {
                            // Typed assignment through FpItem, the header created at the latest
                            // group start.
                            FpItem.zfrq = DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            // Other fields go through fpitem.FpItem by reflection.
                            pro.SetValue((fpitem.FpItem), Convert.ChangeType(text, pro.PropertyType), null);
                        }
                    }
                });
            #endregion
            #region 单张发票商品列表
            String[] fieldsqdpara = {"fphxz", "spmc", "spsm", "ggxh", "dw", "spsl", "dj", "je",
                                  "kcje", "sl", "se", "hsbz", "spbm", "zxbm", "yhzcbs", "slbs", "zzstsgl"};
            T_Fp004_mx qdfyxm = null;
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|group" + "|qdxm" + "|group", delegate(Element elem)
            {
                // fpitem is null until a group has started, so a qdxm group must sit inside an
                // fpxx group.
                fpitem.FpItem.Id = fpitem.FpItem.fpdm + "_" + fpitem.FpItem.fphm;
                qdfyxm = new T_Fp004_mx();
                qdfyxm.qdbz = "1";
                qdfyxm.fp_Id = fpitem.FpItem.Id;
                fpitem.FpFyxms.Add(qdfyxm);

            });
            foreach (var field in fieldsqdpara)
                doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|group|qdxm|group|" + field, delegate(String text)
                {
                    if (!String.IsNullOrEmpty(text))
                    {
                        PropertyInfo pro = typeof(T_Fp004_mx).GetProperty(field);
                        pro.SetValue(qdfyxm, Convert.ChangeType(text, pro.PropertyType), null);
                    }

                });
            #endregion
            #region 单张发票非商品列表
            String[] fieldsfypara = {"fphxz", "spmc", "spsm", "ggxh", "dw", "spsl", "dj", "je",
                                  "kcje", "sl", "se", "hsbz", "spbm", "zxbm", "yhzcbs", "slbs", "zzstsgl"};
            T_Fp004_mx fyfyxm = null;
            doc.RegisterStartElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|group" + "|fyxm" + "|group", delegate(Element elem)
            {
                fpitem.FpItem.Id = fpitem.FpItem.fpdm + "_" + fpitem.FpItem.fphm;
                fyfyxm = new T_Fp004_mx();
                fyfyxm.qdbz = "0";
                fyfyxm.fp_Id = fpitem.FpItem.Id;
                fpitem.FpFyxms.Add(fyfyxm);
            });
            foreach (var field in fieldsfypara)
                doc.RegisterEndElementDelegate(BaseMode.FpKjConst.GetOutPutXmlDecodeStr() + "|fpxx|group|fyxm|group|" + field, delegate(String text)
                {
                    if (!String.IsNullOrEmpty(text))
                    {
                        PropertyInfo pro = typeof(T_Fp004_mx).GetProperty(field);
                        pro.SetValue(fyfyxm, Convert.ChangeType(text, pro.PropertyType), null);
                    }
                });
            #endregion
            #endregion
            doc.Open(replyXml);//解码
            // SetKprqsj runs on every collected invoice regardless of returncode. An empty list
            // makes this loop do nothing.
            foreach (var item in list)
            {
                item.FpItem.SetKprqsj();
            }
            return fpsWarpers;
        }
    }
}
