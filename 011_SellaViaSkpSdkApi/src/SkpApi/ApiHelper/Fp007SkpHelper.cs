/*
 * Turns request and reply XML for type "007" invoices into wrapper objects. It registers callbacks
 * on a SequelMaxNet Document, keyed by pipe-separated element paths, and then calls Open so the
 * parse fires them. Start-element callbacks create the invoice or line-item object for a group.
 * End-element callbacks copy each non-empty child text into the property of the same name by
 * reflection, converting it with Convert.ChangeType. Captured locals hold the current invoice, the
 * current line item and the yylxdm code, so the results depend on the order of elements in the
 * XML.
 */
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    /// <summary>
    /// Holds no instance state: each static decoder builds its own parser and captured locals, so
    /// calls share nothing through this class.
    /// </summary>
    public class Fp007SkpHelper
    {
        public Fp007SkpHelper()
        {
        }

        /// <summary>
        ///  解析发票开具请求报文
        /// </summary>
        /// <param name="requestXml"></param>
        /// <returns></returns>
        public static SingleFpkjWarper DecodeKp(string requestXml)
        {
            // A delegate runs when the element at that exact path opens or closes. Parsing happens
            // only in Open at the end, so every registration below must come before it.
            Common.Util.SequelMaxNet.Document xDoc = new Common.Util.SequelMaxNet.Document();

            SingleFpkjWarper fpkjWarper = new SingleFpkjWarper();
            T_Fpkj007 FpItem = null;
            T_Fpkj007_mx fpFyxm = null;
            int yylxdm = 0;
            // yylxdm goes into a local because the invoice object does not exist yet; it is copied
            // when input opens, so a yylxdm element placed after input leaves the invoice's yylxdm
            // at 0. Convert.ToInt32 throws FormatException on empty or non-numeric text.
            xDoc.RegisterEndElementDelegate("business|body|yylxdm", delegate (string text)
            {
                yylxdm=Convert.ToInt32(text);
            });
            // Opening input creates the invoice and attaches it to the wrapper. fplxdm is preset
            // to "007", but a fplxdm element in the request overwrites it, since that name is in
            // the field list.
            xDoc.RegisterStartElementDelegate("business|body|input", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                FpItem = new T_Fpkj007();
                fpkjWarper.FpItem = FpItem;
                FpItem.yylxdm = yylxdm;
                FpItem.fplxdm = "007";
            });
            // Each name must equal a public property of T_Fpkj007 exactly, case included, because
            // GetProperty looks it up by this string; an unmatched name leaves pInfo null and
            // SetValue throws when that element closes.
            string[] fields = new string[]
            {
              "zsfs",
              "kpzdbs",
              "jqbh",
              "zsfs",
              "skpbh",
              "fplxdm",
              "kplx",
              "tspz",
              "xhdwsbh",
              "xhdwmc",
              "xhdwdzdh",
              "xhdwyhzh",
              "ghdwsbh",
              "ghdwmc",
              "ghdwdzdh",
              "ghdwyhzh",
              "bmbbbh",
              "hsslbs",
              "zhsl",
              "hjje",
              "hjse",
              "jshj",
              "bz",
              "skr",
              "fhr",
              "kpr",
              "jmbbh",
              "zyspmc",
              "spsm",
              "qdbz",
              "ssyf",
              "kpjh",
              "tzdbh",
              "yfpdm",
              "yfphm",
              "qmcs"
            };
            // From C# 5 on, the foreach variable is fresh on each pass, so every lambda keeps its
            // own field name rather than the last one.
            foreach (string field in fields)
            {
                xDoc.RegisterEndElementDelegate(string.Format("business|body|input|{0}", field), (text) =>
                    {
                        // Empty text is skipped, so the property keeps its earlier value.
                        // Otherwise Convert.ChangeType converts the text to the property's type
                        // using the current culture. For example, "100.50" becomes a decimal for a
                        // decimal property, and text that does not fit the type throws.
                        if (!string.IsNullOrEmpty(text))
                        {
                            PropertyInfo pInfo = typeof(T_Fpkj007).GetProperty(field);
                            pInfo.SetValue(fpkjWarper.FpItem, Convert.ChangeType(text, pInfo.PropertyType), null);
                        }
                    });
            }

            // Names must match public properties of T_Fpkj007_mx; the same list is registered for
            // both the qdxm and the fyxm item groups.
            string[] itemfields = new string[]
            {
              "fphxz",
              "spmc",
              "spsm",
              "ggxh",
              "dw",
              "spsl",
              "dj",
              "je",
              "kcje",
              "sl",
              "se",
              "hsbz",
              "spbm",
              "zxbm",
              "yhzcbs",
              "slbs",
              "zzstsgl"
            };

            xDoc.RegisterStartElementDelegate("business|body|input|qdxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                // The invoice Id is rebuilt at each item group from fpdm and fphm as they stand
                // then, e.g. "A" and "B" give "A_B". fpdm and fphm are not in this method's field
                // list, so they keep what the new T_Fpkj007 holds.
                fpkjWarper.FpItem.Id = fpkjWarper.FpItem.fpdm + "_" + fpkjWarper.FpItem.fphm;
                // fpFyxm always points at the most recently opened item group, which is where the
                // item field handlers write; the item is added to the list at open, so later field
                // values still reach it through the same reference.
                fpFyxm = new T_Fpkj007_mx();
                fpFyxm.qdbz = "1";  //清单
                fpFyxm.fp_Id = fpkjWarper.FpItem.Id;
                fpkjWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in itemfields)
            {
                xDoc.RegisterEndElementDelegate(string.Format("business|body|input|qdxm|group|{0}", field), (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        PropertyInfo pInfo = typeof(T_Fpkj007_mx).GetProperty(field);
                        pInfo.SetValue(fpFyxm, Convert.ChangeType(text, pInfo.PropertyType), null);
                    }
                });
            }

            // Same as the qdxm handler, except that fyxm items get qdbz "0" instead of "1", which
            // is what tells the two kinds apart in the shared FpFyxms list.
            xDoc.RegisterStartElementDelegate("business|body|input|fyxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpkjWarper.FpItem.Id = fpkjWarper.FpItem.fpdm + "_" + fpkjWarper.FpItem.fphm;
                fpFyxm = new T_Fpkj007_mx();
                fpFyxm.qdbz = "0";  //明细
                fpFyxm.fp_Id = fpkjWarper.FpItem.Id;
                fpkjWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in itemfields)
            {
                xDoc.RegisterEndElementDelegate(string.Format("business|body|input|fyxm|group|{0}", field), (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        PropertyInfo pInfo = typeof(T_Fpkj007_mx).GetProperty(field);
                        pInfo.SetValue(fpFyxm, Convert.ChangeType(text, pInfo.PropertyType), null);
                    }
                });
            }

            // Open parses the XML and fires the delegates in document order; if no input element
            // was seen, the returned wrapper's FpItem stays null.
            xDoc.Open(requestXml);
            return fpkjWarper;
        }

        /// <summary>
        /// 解析单张发票查询回复报文
        /// </summary>
        /// <param name="replyXml"></param>
        /// <returns></returns>
        public static SingleFpkjWarper DecodeQueryFp(string replyXml)
        {
            // Same callback scheme as DecodeKp, for a reply that wraps the invoice in
            // output|fpxx|group and also carries returncode and returnmsg.
            Common.Util.SequelMaxNet.Document xDoc = new Common.Util.SequelMaxNet.Document();

            SingleFpkjWarper fpkjWarper = new SingleFpkjWarper();

            T_Fpkj007 FpItem = null;
            T_Fpkj007_mx fpFyxm = null;
            int yylxdm = 0;

            // Return code and message go straight onto the wrapper, whether or not the reply holds
            // an invoice.
            xDoc.RegisterEndElementDelegate("business|body|output|returnmsg", delegate (string text)
            {
                fpkjWarper.Returnmsg = text;
            });
            xDoc.RegisterEndElementDelegate("business|body|output|returncode", delegate (string text)
            {
                fpkjWarper.Returncode = text;
            });
            xDoc.RegisterEndElementDelegate("business|body|yylxdm", delegate (string text)
            {
                yylxdm = Convert.ToInt32(text);
            });
            xDoc.RegisterStartElementDelegate("business|body|output", delegate (Common.Util.SequelMaxNet.Element elem)
            {
            });
            xDoc.RegisterStartElementDelegate("business|body|output|fpxx", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                int num = elem.Attr("count").GetInt32(0);
            });

            // Each fpxx group replaces FpItem and fpkjWarper.FpItem. With several groups only the
            // last invoice stays on the wrapper, while the items of all groups collect in the one
            // FpFyxms list.
            xDoc.RegisterStartElementDelegate("business|body|output|fpxx|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                FpItem = new T_Fpkj007();
                fpkjWarper.FpItem = FpItem;
                FpItem.yylxdm = yylxdm;
                FpItem.fplxdm = "007";
            });
            // Unlike the request list, this one includes fpdm and fphm, so the Id built when an
            // item group opens carries the invoice's own values when those elements come before
            // qdxm or fyxm.
            string[] fields = new string[]
            {
              "zsfs",
              "kpzdbs",
              "jqbh",
              "zsfs",
               "fpdm",
              "fphm",
              "fpzt",
              "scbz",
              "kprq",
              "kpsj",
              "tspz",
              "skpbh",
              "jym",
              "xhdwsbh",
              "xhdwmc",
              "xhdwdzdh",
              "xhdwyhzh",
              "ghdwsbh",
              "ghdwmc",
              "ghdwdzdh",
              "ghdwyhzh",
              "bmbbbh",
              "hsslbs",
              "zhsl",
              "hjje",
              "hjse",
              "jshj",
              "bz",
              "skr",
              "fhr",
              "kpr",
              "jmbbh",
              "zyspmc",
              "spsm",
              "qdbz",
              "ssyf",
              "kpjh",
              "yfpdm",
              "yfphm",
              "zfrq",
              "zfr",
              "qmcs",
              "qmz",
              "ykfsje"
            };
            foreach (string field in fields)
            {
                xDoc.RegisterEndElementDelegate(string.Format("business|body|output|fpxx|group|{0}", field), (text) =>
                    {
                        if (!string.IsNullOrEmpty(text))
                        {
                            PropertyInfo pInfo = typeof(T_Fpkj007).GetProperty(field);
                            // zfrq is parsed with ParseExact against the eight-digit yyyyMMdd
                            // pattern instead of ChangeType, and text of any other shape throws
                            // FormatException. It is written through the local FpItem, the same
                            // object as fpkjWarper.FpItem.
                            if (field.Equals("zfrq"))
                            {
                                FpItem.zfrq = DateTime.ParseExact(text, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                pInfo.SetValue(fpkjWarper.FpItem, Convert.ChangeType(text, pInfo.PropertyType), null);
                            }

                        }
                    });
            }

            string[] itemfields = new string[]
            {
              "fphxz",
              "spmc",
              "spsm",
              "ggxh",
              "dw",
              "spsl",
              "dj",
              "je",
              "kcje",
              "sl",
              "se",
              "hsbz",
              "spbm",
              "zxbm",
              "yhzcbs",
              "slbs",
              "zzstsgl"
            };

            xDoc.RegisterStartElementDelegate("business|body|output|fpxx|group|qdxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                // fpdm and fphm are read from the local FpItem, the invoice of the enclosing fpxx
                // group.
                fpkjWarper.FpItem.Id = FpItem.fpdm + "_" + FpItem.fphm;
                fpFyxm = new T_Fpkj007_mx();
                fpFyxm.qdbz = "1";  //清单
                fpFyxm.fp_Id = fpkjWarper.FpItem.Id;
                fpkjWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in itemfields)
            {
                xDoc.RegisterEndElementDelegate(string.Format("business|body|output|fpxx|group|qdxm|group|{0}", field), (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        PropertyInfo pInfo = typeof(T_Fpkj007_mx).GetProperty(field);
                        pInfo.SetValue(fpFyxm, Convert.ChangeType(text, pInfo.PropertyType), null);
                    }
                });
            }

            // fyxm items are marked with qdbz "0" and qdxm items with "1"; both join the same
            // FpFyxms list with the same fp_Id.
            xDoc.RegisterStartElementDelegate("business|body|output|fpxx|group|fyxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpkjWarper.FpItem.Id = FpItem.fpdm + "_" + FpItem.fphm;
                fpFyxm = new T_Fpkj007_mx();
                fpFyxm.qdbz = "0";  //明细
                fpFyxm.fp_Id = fpkjWarper.FpItem.Id;
                fpkjWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in itemfields)
            {
                xDoc.RegisterEndElementDelegate(string.Format("business|body|output|fpxx|group|fyxm|group|{0}", field), (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        PropertyInfo pInfo = typeof(T_Fpkj007_mx).GetProperty(field);
                        pInfo.SetValue(fpFyxm, Convert.ChangeType(text, pInfo.PropertyType), null);
                    }
                });
            }

            xDoc.Open(replyXml);

            
            // SetKprqsj runs only when returncode equals "00000000". In that case at least one
            // fpxx group must have been parsed, or FpItem is null and the call throws. Any other
            // code, or none, returns the wrapper as parsed.
            if (fpkjWarper.Returncode == "00000000")
            {
                fpkjWarper.FpItem.SetKprqsj();
            }
                
            return fpkjWarper;
        }


        /// <summary>
        /// 解析多张发票查询回复报文
        /// </summary>
        /// <param name="replyXml"></param>
        /// <returns></returns>
        public static MutilFpQueryWarper DecodeMutilFpQuery(string replyXml)
        {
            // fpQueryWarper and fpItem track the fpxx group currently open. fpWarpers is the list
            // taken from the result wrapper before parsing, and each group's wrapper is appended
            // to it.
            SingleFpQueryWarper fpQueryWarper = null;
            T_Fp007 fpItem = null;
            T_Fp007_mx fpFyxm = null;
            Common.Util.SequelMaxNet.Document xDoc = new Common.Util.SequelMaxNet.Document();
            MutilFpQueryWarper mutilFpsWarper = new MutilFpQueryWarper();
            List<SingleFpQueryWarper> fpWarpers = mutilFpsWarper.FpWarpers;

            int yylxdm = 0;
            xDoc.RegisterEndElementDelegate("business|body|output|returnmsg", delegate (string text)
            {
                mutilFpsWarper.Returnmsg = text;
            });
            xDoc.RegisterEndElementDelegate("business|body|output|returncode", delegate (string text)
            {
                mutilFpsWarper.Returncode = text;
            });
            xDoc.RegisterEndElementDelegate("business|body|yylxdm", delegate (string text) {
                yylxdm = Convert.ToInt32(text);
            });
            xDoc.RegisterStartElementDelegate("business|body|output", delegate (Common.Util.SequelMaxNet.Element elem)
            {
            });
            xDoc.RegisterStartElementDelegate("business|body|output|fpxx", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                int num = elem.Attr("count").GetInt32(0);
            });

            // Each fpxx group gets its own T_Fp007 and SingleFpQueryWarper, appended when the
            // group opens, so invoices come back in document order and none replaces another.
            xDoc.RegisterStartElementDelegate("business|body|output|fpxx|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpItem = new T_Fp007();
                fpQueryWarper = new SingleFpQueryWarper(fpItem);
                fpItem.yylxdm = yylxdm;
                fpItem.fplxdm = "007";
                fpWarpers.Add(fpQueryWarper);
            });
            // Same fields as the single-invoice reply except zsfs, kpzdbs and jqbh; each name must
            // match a public property of T_Fp007.
            string[] fields = new string[]
            {
              "fpdm",
              "fphm",
              "fpzt",
              "scbz",
              "kprq",
              "kpsj",
              "tspz",
              "skpbh",
              "jym",
              "xhdwsbh",
              "xhdwmc",
              "xhdwdzdh",
              "xhdwyhzh",
              "ghdwsbh",
              "ghdwmc",
              "ghdwdzdh",
              "ghdwyhzh",
              "bmbbbh",
              "hsslbs",
              "zhsl",
              "hjje",
              "hjse",
              "jshj",
              "bz",
              "skr",
              "fhr",
              "kpr",
              "jmbbh",
              "zyspmc",
              "spsm",
              "qdbz",
              "ssyf",
              "kpjh",
              "yfpdm",
              "yfphm",
              "zfrq",
              "zfr",
              "qmcs",
              "qmz",
              "ykfsje"
            };
            foreach (string field in fields)
            {
                xDoc.RegisterEndElementDelegate(string.Format("business|body|output|fpxx|group|{0}", field), (text) =>
                    {
                        if (!string.IsNullOrEmpty(text))
                        {
                            PropertyInfo pInfo = typeof(T_Fp007).GetProperty(field);
                            // As in DecodeQueryFp, zfrq must be exactly eight digits in yyyyMMdd
                            // order; it is set on the local fpItem of the group being read.
                            if (field.Equals("zfrq"))
                            {
                                fpItem.zfrq = DateTime.ParseExact(text, "yyyyMMdd",System.Globalization.CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                pInfo.SetValue(fpQueryWarper.FpItem, Convert.ChangeType(text, pInfo.PropertyType), null);
                            }
                        }
                    });
            }

            string[] itemfields = new string[]
            {
              "fphxz",
              "spmc",
              "spsm",
              "ggxh",
              "dw",
              "spsl",
              "dj",
              "je",
              "kcje",
              "sl",
              "se",
              "hsbz",
              "spbm",
              "zxbm",
              "yhzcbs",
              "slbs",
              "zzstsgl"
            };

            // Items join the wrapper of the group that encloses them, so each invoice keeps only
            // its own items; Id is rebuilt from the current fpItem at every item group.
            xDoc.RegisterStartElementDelegate("business|body|output|fpxx|group|qdxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpQueryWarper.FpItem.Id = fpItem.fpdm + "_" + fpItem.fphm;
                fpFyxm = new T_Fp007_mx();
                fpFyxm.qdbz = "1";  //清单
                fpFyxm.fp_Id = fpQueryWarper.FpItem.Id;
                fpQueryWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in itemfields)
            {
                xDoc.RegisterEndElementDelegate(string.Format("business|body|output|fpxx|group|qdxm|group|{0}", field), (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        PropertyInfo pInfo = typeof(T_Fp007_mx).GetProperty(field);
                        pInfo.SetValue(fpFyxm, Convert.ChangeType(text, pInfo.PropertyType), null);
                    }
                });
            }

            // fyxm items get qdbz "0", which separates them from qdxm items ("1") within the same
            // invoice's FpFyxms list.
            xDoc.RegisterStartElementDelegate("business|body|output|fpxx|group|fyxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpQueryWarper.FpItem.Id = fpItem.fpdm + "_" + fpItem.fphm;
                fpFyxm = new T_Fp007_mx();
                fpFyxm.qdbz = "0";  //明细
                fpFyxm.fp_Id = fpQueryWarper.FpItem.Id;
                fpQueryWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in itemfields)
            {
                xDoc.RegisterEndElementDelegate(string.Format("business|body|output|fpxx|group|fyxm|group|{0}", field), (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        PropertyInfo pInfo = typeof(T_Fp007_mx).GetProperty(field);
                        pInfo.SetValue(fpFyxm, Convert.ChangeType(text, pInfo.PropertyType), null);
                    }
                });
            }

            xDoc.Open(replyXml);

            // SetKprqsj is called on every collected invoice with no check of returncode; a reply
            // without fpxx groups leaves the list empty, so the loop does nothing.
            foreach (SingleFpQueryWarper sfq in fpWarpers)
            {
                sfq.FpItem.SetKprqsj();
            }
                

            return mutilFpsWarper;
        }
    }
}
