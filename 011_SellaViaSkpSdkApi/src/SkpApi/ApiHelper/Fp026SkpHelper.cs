/*
 * Decodes request and reply XML messages for fplxdm "026" into wrapper objects. Each wrapper holds
 * a header item and a list of detail lines; replies also carry returncode and returnmsg. Each
 * method builds its own SequelMaxNet Document and registers delegates: start-element delegates
 * create the current header or detail line, and end-element delegates copy an element's text into
 * the property of the same name through reflection. It then calls Open to run the parse. The
 * delegates share the method's local variables as closure state, so the current header and line
 * are whichever group started last, and yylxdm, fpdm and fphm only take effect if they come before
 * the groups that read them. After parsing, the header's qdbz is recomputed from its line count
 * (in DecodeQueryFp only on a success returncode).
 */
using System;
using System.Collections.Generic;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System.Reflection;
using System.Globalization;
using SellaVia.SkpSdkApi.SkpApi.Fp026Ts;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    /// <summary>
    /// Has only static methods and no fields. Every call creates its own Document and wrapper
    /// objects, except DecodeFpkjByCode, which writes into the header object the caller passes in.
    /// </summary>
    public class Fp026SkpHelper
    {
        /// <summary>
        /// Parses a request whose header sits under business|body|input and whose detail lines sit
        /// under input|qdxm|group or input|fyxm|group. Returns one wrapper whose FpItem is the
        /// header created by the last input element that started. Its qdbz always reflects the line
        /// count, not any qdbz element in the request.
        /// </summary>
        public static SingleFpkjWarper DecodeKp(String requestXml)
        {
            SingleFpkjWarper fpkjWarper = new SingleFpkjWarper();
            T_Fpkj026_mx fpFyxm = null;
            // Event-driven parser: nothing is read until Open is called, so only elements whose
            // pipe-joined path (root first, such as business|body|input|bz) has a registered
            // delegate produce a value.
            Common.Util.SequelMaxNet.Document document = new Common.Util.SequelMaxNet.Document();

            // The fixed type code copied into each header created below; an input|fplxdm element
            // with text still overwrites it, because fplxdm is also in the reflected field list.
            String fplxdm = "026";
            int yylxdm = 0;
            // Captured by the closures: the value reaches the header only if the yylxdm element
            // ends before input starts, otherwise the header keeps 0. Convert.ToInt32 throws
            // FormatException on empty or non-numeric text.
            document.RegisterEndElementDelegate("business|body|yylxdm", delegate (string text)
            {
                yylxdm = Convert.ToInt32(text);
            });

            // Each input start replaces FpItem with a fresh header, so a second input element
            // would drop the fields read from the first.
            document.RegisterStartElementDelegate("business|body|input", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                T_Fpkj026 item = new T_Fpkj026();
                fpkjWarper.FpItem = item;
                item.yylxdm = yylxdm;
                item.fplxdm = fplxdm;
            });
            // Element names under input that map onto T_Fpkj026 property names. GetProperty
            // matches them by exact, case-sensitive name, so renaming a property without renaming
            // it here leaves pinfo null when that element arrives.
            string[] list = new string[] { 
                "zsfs" , 
                "kpzdbs" , 
                "jqbh" , 
                "zsfs" , 
                "skpbh" , 
                "fplxdm",
                "kplx" , 
                "tspz" , 
                "xhdwsbh" , 
                "xhdwmc" , 
                "xhdwdzdh" , 
                "xhdwyhzh" , 
                "ghdwsbh" , 
                "ghdwmc" , 
                "ghdwdzdh" , 
                "ghdwyhzh" , 
                "bmbbbh" , 
                "hsslbs" , 
                "zhsl" , 
                "hjje" , 
                "hjse" , 
                "jshj" , 
                "bz" , 
                "skr" , 
                "fhr" , 
                "kpr" , 
                "jmbbh" , 
                "zyspmc" , 
                "spsm" , 
                "qdbz" , 
                "ssyf" , 
                "kpjh" , 
                "tzdbh" , 
                "yfpdm" , 
                "yfphm" , 
                "qmcs"
 			};

            // A C# foreach gives each iteration a fresh field variable, so each delegate captures
            // its own element name, not the last one in the list.
            foreach (string field in list)
            {
                document.RegisterEndElementDelegate("business|body|input|" + field, delegate (string text)
                {
                    // Empty or missing text leaves the property at its earlier value instead of
                    // converting an empty string, which Convert.ChangeType would reject for
                    // numeric types.
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fpkj026).GetProperty(field);
                        // Convert.ChangeType converts the text to the property's declared type
                        // using the current culture. A string property gets the text unchanged;
                        // text that doesn't parse for a numeric property throws FormatException.
                        pinfo.SetValue(fpkjWarper.FpItem, Convert.ChangeType(text,pinfo.PropertyType), null);
                    }
                });
            }
            // Detail-line element names, shared by the qdxm and fyxm paths and matched against
            // T_Fpkj026_mx properties in the same way as the header fields.
            string[] string2 = new string[] { 
                "fphxz" , 
                "spmc" , 
                "spsm" , 
                "ggxh" , 
                "dw" , 
                "spsl" , 
                "dj" , 
                "je" , 
                "kcje" , 
                "sl" , 
                "se" , 
                "hsbz" , 
                "spbm" , 
                "zxbm" , 
                "yhzcbs" , 
                "slbs" , 
                "zzstsgl"
			};

            // A qdxm group starts a new detail line. The field delegates below write into fpFyxm,
            // the most recently started line, so each line's fields must sit inside its own group
            // element.
            document.RegisterStartElementDelegate("business|body|input|qdxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                // Id is built from whatever fpdm and fphm hold when the group starts. With fpdm
                // "A1" and fphm "007" it is "A1_007"; if both are still null, concatenation treats
                // them as empty and Id is "_".
                fpkjWarper.FpItem.Id = fpkjWarper.FpItem.fpdm + "_" + fpkjWarper.FpItem.fphm;
                fpFyxm = new T_Fpkj026_mx();
                // qdbz "1" marks a line that came from the qdxm list; lines from fyxm get "0"
                // below.
                fpFyxm.qdbz = "1";
                // fp_Id ties the line to its header through the Id just computed, so a line's link
                // reflects the header's fpdm and fphm at that moment.
                fpFyxm.fp_Id = fpkjWarper.FpItem.Id;
                fpkjWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in string2)
            {
                document.RegisterEndElementDelegate("business|body|input|qdxm|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fpkj026_mx).GetProperty(field);
                        pinfo.SetValue(fpFyxm, Convert.ChangeType(text, pinfo.PropertyType), null);
                    }
                });
            }
            // fyxm groups feed the same FpFyxms list as qdxm groups, so both kinds count toward
            // the threshold applied after parsing.
            document.RegisterStartElementDelegate("business|body|input|fyxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpkjWarper.FpItem.Id = fpkjWarper.FpItem.fpdm + "_" + fpkjWarper.FpItem.fphm;
                fpFyxm = new T_Fpkj026_mx();
                fpFyxm.qdbz = "0";
                fpFyxm.fp_Id = fpkjWarper.FpItem.Id;
                fpkjWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in string2)
            {
                document.RegisterEndElementDelegate("business|body|input|fyxm|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fpkj026_mx).GetProperty(field);
                        pinfo.SetValue(fpFyxm, Convert.ChangeType(text, pinfo.PropertyType), null);
                    }
                });
            }
            // Open runs the parse that fires the delegates, which is why every registration above
            // has to come before this call.
            document.Open(requestXml);
            // More than eight lines of either kind mark the header with qdbz "1": nine lines give
            // "1", eight or fewer give "0". This replaces any qdbz value read from the input
            // element.
            if (fpkjWarper.FpFyxms.Count > 8)
            {
                fpkjWarper.FpItem.qdbz = "1";
            }
            else
            {
                fpkjWarper.FpItem.qdbz = "0";
            }
            return fpkjWarper;
        }

        /// <summary>
        /// Parses a reply holding returncode, returnmsg and header groups under output|fpxx into a
        /// single wrapper. Each fpxx group replaces FpItem, so with several groups only the last
        /// header remains, while FpFyxms gathers the lines of all of them.
        /// </summary>
        public static SingleFpkjWarper DecodeQueryFp(String replyXml)
        {
            Common.Util.SequelMaxNet.Document document = new Common.Util.SequelMaxNet.Document();
            T_Fpkj026 FpItem = null;
            SingleFpkjWarper fpkjWarper = new SingleFpkjWarper();

            T_Fpkj026_mx fpFyxm = null;
            int yylxdm = 0;
            String fplxdm = "026";
            // returncode and returnmsg are kept as raw text; returncode later decides whether
            // post-processing runs.
            document.RegisterEndElementDelegate("business|body|output|returnmsg", delegate (string text)
            {
                fpkjWarper.Returnmsg = text;
            });
            document.RegisterEndElementDelegate("business|body|output|returncode", delegate (string text)
            {
                fpkjWarper.Returncode = text;
            });

            // Read into a local rather than the header, because the header for a group only exists
            // once that group starts.
            document.RegisterEndElementDelegate("business|body|yylxdm", delegate (string text)
            {
                yylxdm = Convert.ToInt32(text);
            });

            document.RegisterStartElementDelegate("business|body|output", delegate (Common.Util.SequelMaxNet.Element elem)
            {

            });
            document.RegisterStartElementDelegate("business|body|output|fpxx", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                Int32 count = elem.Attr("count").GetInt32(0);
            });

            // Copies yylxdm at group start, so the header reflects only a yylxdm element that
            // ended before this group began.
            document.RegisterStartElementDelegate("business|body|output|fpxx|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                FpItem = new T_Fpkj026();
                fpkjWarper.FpItem = FpItem;
                FpItem.yylxdm = yylxdm;
                FpItem.fplxdm = fplxdm;
            });
            // Reply header fields. Unlike the request list, this one includes fpdm and fphm, which
            // the line groups below need before they start.
            string[] list = new string[] { 
                "zsfs" , 
                "kpzdbs" , 
                "jqbh" , 
                "zsfs" , 
                "fpdm" , 
                "fphm" , 
                "fpzt" , 
                "scbz" , 
                "kprq" , 
                "kpsj" , 
                "tspz" , 
                "skpbh" , 
                "skm" , 
                "jym" , 
                "xhdwsbh" , 
                "xhdwmc" , 
                "xhdwdzdh" , 
                "xhdwyhzh" , 
                "ghdwsbh" , 
                "ghdwmc" , 
                "ghdwdzdh" , 
                "ghdwyhzh" , 
                "bmbbbh" , 
                "hsslbs" , 
                "zhsl" , 
                "hjje" , 
                "hjse" , 
                "jshj" , 
                "bz" , 
                "skr" , 
                "fhr" , 
                "kpr" , 
                "jmbbh" , 
                "zyspmc" , 
                "spsm" , 
                "qdbz" , 
                "ssyf" , 
                "kpjh" , 
                "yfpdm" , 
                "yfphm",
                "zfrq",
                "zfr",
                "qmcs",
                "qmz",
                "ykfsje"
 			};

            foreach (string field in list)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fpkj026).GetProperty(field);
                        // zfrq is parsed with the exact format yyyyMMdd instead of the general
                        // conversion. Text of any other shape, such as one with separators or
                        // fewer than eight digits, throws FormatException.
                        if (field.Equals("zfrq"))
                        {
                            FpItem.zfrq = DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            pinfo.SetValue(fpkjWarper.FpItem, Convert.ChangeType(text, pinfo.PropertyType), null);
                        }

                    }
                });
            }
            // This line list has no kcje, so a kcje element in a reply line is not copied here,
            // unlike in the other methods of this class.
            string[] string2 = new string[] { 
                "fphxz" , 
                "spmc" , 
                "spsm" , 
                "ggxh" , 
                "dw" , 
                "spsl" , 
                "dj" , 
                "je" , 
                "sl" , 
                "se"  , 
                "hsbz" , 
                "spbm" , 
                "zxbm" , 
                "yhzcbs" , 
                "slbs" , 
                "zzstsgl"
			};

            // Lines are attached to the single wrapper whatever group they belong to, so their
            // fp_Id is the only record of which header they came from.
            document.RegisterStartElementDelegate("business|body|output|fpxx|group|qdxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                // Id uses the current group's fpdm and fphm. Those elements must come before qdxm
                // inside the group, or the lines get an Id built from missing values.
                fpkjWarper.FpItem.Id = FpItem.fpdm + "_" + FpItem.fphm;
                fpFyxm = new T_Fpkj026_mx();
                fpFyxm.qdbz = "1";
                fpFyxm.fp_Id = fpkjWarper.FpItem.Id;
                fpkjWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in string2)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|qdxm|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fpkj026_mx).GetProperty(field);
                        pinfo.SetValue(fpFyxm, Convert.ChangeType(text, pinfo.PropertyType), null);
                    }
                });
            }
            // Handled like qdxm lines except that qdbz is "0".
            document.RegisterStartElementDelegate("business|body|output|fpxx|group|fyxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpkjWarper.FpItem.Id = FpItem.fpdm + "_" + FpItem.fphm;
                fpFyxm = new T_Fpkj026_mx();

                fpFyxm.qdbz = "0";
                fpFyxm.fp_Id = fpkjWarper.FpItem.Id;
                fpkjWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in string2)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|fyxm|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fpkj026_mx).GetProperty(field);
                        pinfo.SetValue(fpFyxm, Convert.ChangeType(text, pinfo.PropertyType), null);
                    }
                });
            }

            // All registrations are in place; Open fires them in document order.
            document.Open(replyXml);
            // Post-processing runs only when returncode is exactly "00000000". For any other code,
            // or none, the header is returned as parsed: no SetKprqsj call, and qdbz as read from
            // the reply. On this path FpItem is dereferenced, so the reply must contain at least
            // one fpxx group.
            if (fpkjWarper.Returncode == "00000000")
            {
                fpkjWarper.FpItem.SetKprqsj();

                // Same threshold as the request: nine or more lines across all groups give "1",
                // eight or fewer give "0".
                if (fpkjWarper.FpFyxms.Count > 8)
                {
                    fpkjWarper.FpItem.qdbz = "1";
                }
                else
                {
                    fpkjWarper.FpItem.qdbz = "0";
                }
            }
            return fpkjWarper;
        }

        /// <summary>
        /// Parses a reply that may hold many fpxx groups, producing one SingleFpQueryWarper per
        /// group inside a MutilFpQueryWarper. Unlike DecodeQueryFp, each group's header and lines
        /// stay separate, and post-processing runs for each header whatever the returncode.
        /// </summary>
        public static BaseMode.MutilFpQueryWarper MutilFpQuery(String replyXml)
        {
            BaseMode.SingleFpQueryWarper fpQueryWarper = null;
            T_Fp026 fpItem = null;
            T_Fp026_mx fpFyxm = null;
            Common.Util.SequelMaxNet.Document document = new Common.Util.SequelMaxNet.Document();

            BaseMode.MutilFpQueryWarper mutilFpsWarper = new BaseMode.MutilFpQueryWarper();
            // Groups are added directly to the result's own FpWarpers list through this reference,
            // so nothing has to be copied back after parsing.
            List<BaseMode.SingleFpQueryWarper> fpWarpers = mutilFpsWarper.FpWarpers;
            int yylxdm = 0;

            document.RegisterEndElementDelegate("business|body|output|returnmsg", delegate (string text)
            {
                mutilFpsWarper.Returnmsg = text;
            });
            document.RegisterEndElementDelegate("business|body|output|returncode", delegate (string text)
            {
                mutilFpsWarper.Returncode = text;
            });

            document.RegisterEndElementDelegate("business|body|yylxdm", delegate (string text)
            {
                yylxdm = Convert.ToInt32(text);
            });

            document.RegisterStartElementDelegate("business|body|output", delegate (Common.Util.SequelMaxNet.Element elem)
            {

            });
            document.RegisterStartElementDelegate("business|body|output|fpxx", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                Int32 count = elem.Attr("count").GetInt32(0);
            });

            // Each group creates a new T_Fp026 and wrapper and makes them current, so the field
            // and line delegates write into this group until the next one starts.
            document.RegisterStartElementDelegate("business|body|output|fpxx|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpItem = new T_Fp026();
                fpQueryWarper = new BaseMode.SingleFpQueryWarper(fpItem);
                fpItem.yylxdm = yylxdm;
                fpItem.fplxdm = "026";
                fpWarpers.Add(fpQueryWarper);
            });
            // Starts with fpdm and fphm and omits zsfs, kpzdbs and jqbh, unlike the list in
            // DecodeQueryFp; properties are looked up on T_Fp026.
            string[] list = new string[] { 
                "fpdm" , 
                "fphm" , 
                "fpzt" , 
                "scbz" , 
                "kprq" , 
                "kpsj" , 
                "tspz" , 
                "skpbh" , 
                "skm" , 
                "jym" , 
                "xhdwsbh" , 
                "xhdwmc" , 
                "xhdwdzdh" , 
                "xhdwyhzh" , 
                "ghdwsbh" , 
                "ghdwmc" , 
                "ghdwdzdh" , 
                "ghdwyhzh" , 
                "bmbbbh" , 
                "hsslbs" , 
                "zhsl" , 
                "hjje" , 
                "hjse" , 
                "jshj" , 
                "bz" , 
                "skr" , 
                "fhr" , 
                "kpr" , 
                "jmbbh" , 
                "zyspmc" , 
                "spsm" , 
                "qdbz" , 
                "ssyf" , 
                "kpjh" , 
                "yfpdm" , 
                "yfphm",
                "zfrq",
                "zfr",
                "qmcs",
                "qmz",
                "ykfsje"
 			};

            foreach (string field in list)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fp026).GetProperty(field);
                        // zfrq is read with the exact format yyyyMMdd; any other text shape throws
                        // FormatException.
                        if (field.Equals("zfrq"))
                        {
                            fpItem.zfrq = DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            pinfo.SetValue(fpQueryWarper.FpItem, Convert.ChangeType(text, pinfo.PropertyType), null);
                        }                        

                    }
                });
            }
            // Line fields for T_Fp026_mx, including kcje.
            string[] string2 = new string[] { 
                "fphxz" , 
                "spmc" , 
                "spsm" , 
                "ggxh" , 
                "dw" , 
                "spsl" , 
                "dj" , 
                "je" , 
                "kcje" , 
                "sl" , 
                "se" , 
                "hsbz" , 
                "spbm" , 
                "zxbm" , 
                "yhzcbs" , 
                "slbs" , 
                "zzstsgl"
			};

            // Lines go to the current group's wrapper, so each header collects only the qdxm and
            // fyxm lines nested inside its own group.
            document.RegisterStartElementDelegate("business|body|output|fpxx|group|qdxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                // Built from the current group's fpdm and fphm, so with fpdm "A1" and fphm "007"
                // every line in this group gets fp_Id "A1_007".
                fpQueryWarper.FpItem.Id = fpItem.fpdm + "_" + fpItem.fphm;
                fpFyxm = new T_Fp026_mx();
                fpFyxm.qdbz = "1";
                fpFyxm.fp_Id = fpQueryWarper.FpItem.Id;
                fpQueryWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in string2)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|qdxm|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fp026_mx).GetProperty(field);
                        pinfo.SetValue(fpFyxm, Convert.ChangeType(text, pinfo.PropertyType), null);
                    }
                });
            }
            // Same as the qdxm case except that qdbz is "0".
            document.RegisterStartElementDelegate("business|body|output|fpxx|group|fyxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpQueryWarper.FpItem.Id = fpItem.fpdm + "_" + fpItem.fphm;
                fpFyxm = new T_Fp026_mx();

                fpFyxm.qdbz = "0";
                fpFyxm.fp_Id = fpQueryWarper.FpItem.Id;
                fpQueryWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in string2)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|fyxm|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fp026_mx).GetProperty(field);
                        pinfo.SetValue(fpFyxm, Convert.ChangeType(text, pinfo.PropertyType), null);
                    }
                });
            }

            // Open fires the delegates registered above; each fpxx group appends one wrapper to
            // fpWarpers during this call.
            document.Open(replyXml);
            // Runs for every decoded header regardless of returncode. With no fpxx groups the loop
            // does nothing and only returncode and returnmsg come back.
            foreach (BaseMode.SingleFpQueryWarper itemWarper in fpWarpers)
            {
                itemWarper.FpItem.SetKprqsj();
                // The threshold is per header: a group with nine lines gets "1" even if its
                // neighbour has two and gets "0".
                if (itemWarper.FpFyxms.Count > 8)
                {
                    itemWarper.FpItem.qdbz = "1";
                }
                else
                {
                    itemWarper.FpItem.qdbz = "0";
                }
            }
            return mutilFpsWarper;
        }

        /// <summary>
        /// Decodes like MutilFpQuery, except that each header is a T_TsFp026, which is also the
        /// type whose properties the reflection targets; detail lines are still T_Fp026_mx.
        /// </summary>
        public static BaseMode.MutilFpQueryWarper DecodeByCode(String replyXml)
        {
            BaseMode.SingleFpQueryWarper fpQueryWarper = null;
            T_TsFp026 fpItem = null;
            T_Fp026_mx fpFyxm = null;
            Common.Util.SequelMaxNet.Document document = new Common.Util.SequelMaxNet.Document();

            BaseMode.MutilFpQueryWarper mutilFpsWarper = new BaseMode.MutilFpQueryWarper();
            List<BaseMode.SingleFpQueryWarper> fpWarpers = mutilFpsWarper.FpWarpers;
            int yylxdm = 0;

            document.RegisterEndElementDelegate("business|body|output|returnmsg", delegate (string text)
            {
                mutilFpsWarper.Returnmsg = text;
            });
            document.RegisterEndElementDelegate("business|body|output|returncode", delegate (string text)
            {
                mutilFpsWarper.Returncode = text;
            });

            document.RegisterEndElementDelegate("business|body|yylxdm", delegate (string text)
            {
                yylxdm = Convert.ToInt32(text);
            });

            document.RegisterStartElementDelegate("business|body|output", delegate (Common.Util.SequelMaxNet.Element elem)
            {

            });
            document.RegisterStartElementDelegate("business|body|output|fpxx", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                Int32 count = elem.Attr("count").GetInt32(0);
            });

            document.RegisterStartElementDelegate("business|body|output|fpxx|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                // A new T_TsFp026 per group, passed to the same SingleFpQueryWarper constructor
                // that MutilFpQuery uses with T_Fp026.
                fpItem = new T_TsFp026();
                fpQueryWarper = new BaseMode.SingleFpQueryWarper(fpItem);
                fpItem.yylxdm = yylxdm;
                fpItem.fplxdm = "026";
                fpWarpers.Add(fpQueryWarper);
            });
            string[] list = new string[] { 
                "fpdm" , 
                "fphm" , 
                "fpzt" , 
                "scbz" , 
                "kprq" , 
                "kpsj" , 
                "tspz" , 
                "skpbh" , 
                "skm" , 
                "jym" , 
                "xhdwsbh" , 
                "xhdwmc" , 
                "xhdwdzdh" , 
                "xhdwyhzh" , 
                "ghdwsbh" , 
                "ghdwmc" , 
                "ghdwdzdh" , 
                "ghdwyhzh" , 
                "bmbbbh" , 
                "hsslbs" , 
                "zhsl" , 
                "hjje" , 
                "hjse" , 
                "jshj" , 
                "bz" , 
                "skr" , 
                "fhr" , 
                "kpr" , 
                "jmbbh" , 
                "zyspmc" , 
                "spsm" , 
                "qdbz" , 
                "ssyf" , 
                "kpjh" , 
                "yfpdm" , 
                "yfphm",
                "zfrq",
                "zfr",
                "qmcs",
                "qmz",
                "ykfsje"
 			};

            foreach (string field in list)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        // The lookup is against T_TsFp026, so every name in the list has to exist
                        // on that type for its element to be stored.
                        PropertyInfo pinfo = typeof(T_TsFp026).GetProperty(field);
                        if (field.Equals("zfrq"))
                        {
                            fpItem.zfrq = DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            pinfo.SetValue(fpQueryWarper.FpItem, Convert.ChangeType(text, pinfo.PropertyType), null);
                        }

                    }
                });
            }
            string[] string2 = new string[] { 
                "fphxz" , 
                "spmc" , 
                "spsm" , 
                "ggxh" , 
                "dw" , 
                "spsl" , 
                "dj" , 
                "je" , 
                "kcje" , 
                "sl" , 
                "se" , 
                "hsbz" , 
                "spbm" , 
                "zxbm" , 
                "yhzcbs" , 
                "slbs" , 
                "zzstsgl"
			};

            document.RegisterStartElementDelegate("business|body|output|fpxx|group|qdxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpQueryWarper.FpItem.Id = fpItem.fpdm + "_" + fpItem.fphm;
                // Lines use T_Fp026_mx, the same line type as MutilFpQuery.
                fpFyxm = new T_Fp026_mx();
                fpFyxm.qdbz = "1";
                fpFyxm.fp_Id = fpQueryWarper.FpItem.Id;
                fpQueryWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in string2)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|qdxm|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fp026_mx).GetProperty(field);
                        pinfo.SetValue(fpFyxm, Convert.ChangeType(text, pinfo.PropertyType), null);
                    }
                });
            }
            document.RegisterStartElementDelegate("business|body|output|fpxx|group|fyxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpQueryWarper.FpItem.Id = fpItem.fpdm + "_" + fpItem.fphm;
                fpFyxm = new T_Fp026_mx();

                fpFyxm.qdbz = "0";
                fpFyxm.fp_Id = fpQueryWarper.FpItem.Id;
                fpQueryWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in string2)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|fyxm|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fp026_mx).GetProperty(field);
                        pinfo.SetValue(fpFyxm, Convert.ChangeType(text, pinfo.PropertyType), null);
                    }
                });
            }

            // Registrations are complete; parsing happens here.
            document.Open(replyXml);
            // As in MutilFpQuery, each header gets SetKprqsj and its own line-count qdbz, whatever
            // the returncode.
            foreach (BaseMode.SingleFpQueryWarper itemWarper in fpWarpers)
            {
                itemWarper.FpItem.SetKprqsj();
                if (itemWarper.FpFyxms.Count > 8)
                {
                    itemWarper.FpItem.qdbz = "1";
                }
                else
                {
                    itemWarper.FpItem.qdbz = "0";
                }
            }
            return mutilFpsWarper;
        }

        /// <summary>
        /// Decodes a reply into the caller's own T_Fpkj026 instead of creating new headers. Every
        /// fpxx group wraps tsFp026 in a new SingleFpkjWarper, so yylxdm, fplxdm and the fields
        /// read from the reply overwrite values on the caller's object.
        /// </summary>
        public static BaseMode.MutilFpkjWarper DecodeFpkjByCode(String  replyXml, T_Fpkj026 tsFp026)
        {
            BaseMode.SingleFpkjWarper fpQueryWarper = null;
            // If tsFp026 is null, the first fpxx group throws NullReferenceException when yylxdm
            // is assigned; with no groups a null item is never touched.
            T_Fpkj026 fpItem = tsFp026;
            T_Fpkj026_mx fpFyxm = null;
            Common.Util.SequelMaxNet.Document document = new Common.Util.SequelMaxNet.Document();

            BaseMode.MutilFpkjWarper mutilFpsWarper = new BaseMode.MutilFpkjWarper();
            List<BaseMode.SingleFpkjWarper> fpWarpers = mutilFpsWarper.FpWarpers;
            int yylxdm = 0;

            document.RegisterEndElementDelegate("business|body|output|returnmsg", delegate (string text)
            {
                mutilFpsWarper.Returnmsg = text;
            });
            document.RegisterEndElementDelegate("business|body|output|returncode", delegate (string text)
            {
                mutilFpsWarper.Returncode = text;
            });

            document.RegisterEndElementDelegate("business|body|yylxdm", delegate (string text)
            {
                yylxdm = Convert.ToInt32(text);
            });

            document.RegisterStartElementDelegate("business|body|output", delegate (Common.Util.SequelMaxNet.Element elem)
            {

            });
            document.RegisterStartElementDelegate("business|body|output|fpxx", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                Int32 count = elem.Attr("count").GetInt32(0);
            });

            // With several groups, every wrapper gets the same item, so later groups overwrite the
            // header fields of earlier ones. Lines are added to whichever wrapper is current.
            document.RegisterStartElementDelegate("business|body|output|fpxx|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpQueryWarper = new BaseMode.SingleFpkjWarper(fpItem);
                // Overwrites the caller's yylxdm with the parsed value, or 0 if no yylxdm element
                // ended before this group.
                fpItem.yylxdm = yylxdm;
                fpItem.fplxdm = "026";
                fpWarpers.Add(fpQueryWarper);
            });
            string[] list = new string[] { 
                "fpdm" , 
                "fphm" , 
                "fpzt" , 
                "scbz" , 
                "kprq" , 
                "kpsj" , 
                "tspz" , 
                "skpbh" , 
                "skm" , 
                "jym" , 
                "xhdwsbh" , 
                "xhdwmc" , 
                "xhdwdzdh" , 
                "xhdwyhzh" , 
                "ghdwsbh" , 
                "ghdwmc" , 
                "ghdwdzdh" , 
                "ghdwyhzh" , 
                "bmbbbh" , 
                "hsslbs" , 
                "zhsl" , 
                "hjje" , 
                "hjse" , 
                "jshj" , 
                "bz" , 
                "skr" , 
                "fhr" , 
                "kpr" , 
                "jmbbh" , 
                "zyspmc" , 
                "spsm" , 
                "qdbz" , 
                "ssyf" , 
                "kpjh" , 
                "yfpdm" , 
                "yfphm",
                "zfrq",
                "zfr",
                "qmcs",
                "qmz",
                "ykfsje"
 			};

            foreach (string field in list)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        // Properties are looked up on T_Fpkj026, the caller's type; zfrq again
                        // needs the exact yyyyMMdd format or throws FormatException.
                        PropertyInfo pinfo = typeof(T_Fpkj026).GetProperty(field);
                        if (field.Equals("zfrq"))
                        {
                            fpItem.zfrq = DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            pinfo.SetValue(fpQueryWarper.FpItem, Convert.ChangeType(text, pinfo.PropertyType), null);
                        }
                    }
                });
            }
            string[] string2 = new string[] { 
                "fphxz" , 
                "spmc" , 
                "spsm" , 
                "ggxh" , 
                "dw" , 
                "spsl" , 
                "dj" , 
                "je" , 
                "kcje" , 
                "sl" , 
                "se" , 
                "hsbz" , 
                "spbm" , 
                "zxbm" , 
                "yhzcbs" , 
                "slbs" , 
                "zzstsgl"
			};

            document.RegisterStartElementDelegate("business|body|output|fpxx|group|qdxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                // Id is written to the item held by the current wrapper, built from fpdm and fphm
                // as read so far in this group.
                fpQueryWarper.FpItem.Id = fpItem.fpdm + "_" + fpItem.fphm;
                fpFyxm = new T_Fpkj026_mx();
                fpFyxm.qdbz = "1";
                fpFyxm.fp_Id = fpQueryWarper.FpItem.Id;
                fpQueryWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in string2)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|qdxm|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fpkj026_mx).GetProperty(field);
                        pinfo.SetValue(fpFyxm, Convert.ChangeType(text, pinfo.PropertyType), null);
                    }
                });
            }
            // Same as the qdxm case except that qdbz is "0".
            document.RegisterStartElementDelegate("business|body|output|fpxx|group|fyxm|group", delegate (Common.Util.SequelMaxNet.Element elem)
            {
                fpQueryWarper.FpItem.Id = fpItem.fpdm + "_" + fpItem.fphm;
                fpFyxm = new T_Fpkj026_mx();

                fpFyxm.qdbz = "0";
                fpFyxm.fp_Id = fpQueryWarper.FpItem.Id;
                fpQueryWarper.FpFyxms.Add(fpFyxm);
            });
            foreach (string field in string2)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|fyxm|group|" + field, delegate (string text)
                {
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        PropertyInfo pinfo = typeof(T_Fpkj026_mx).GetProperty(field);
                        pinfo.SetValue(fpFyxm, Convert.ChangeType(text, pinfo.PropertyType), null);
                    }
                });
            }

            // Open runs the parse, filling the caller's item and the wrapper list.
            document.Open(replyXml);
            // SetKprqsj runs once per wrapper; since every wrapper got the same caller's item,
            // that item is processed once for each fpxx group.
            foreach (BaseMode.SingleFpkjWarper itemWarper in fpWarpers)
            {
                itemWarper.FpItem.SetKprqsj();
                // Because the item is shared, the qdbz set for the last wrapper is the value the
                // caller's object keeps.
                if (itemWarper.FpFyxms.Count > 8)
                {
                    itemWarper.FpItem.qdbz = "1";
                }
                else
                {
                    itemWarper.FpItem.qdbz = "0";
                }
            }
            return mutilFpsWarper;
        }
    }
}
