/*
 * Maps invoice type codes to display names and builds the option lists that screens bind to, as
 * well as lists for invoice nature, print mode, roll-paper size and special ticket kinds. Every
 * list method builds a new List<ComBoxMode> on each call, so a caller may add or remove entries
 * without changing what later calls return. Name lookup runs through these option lists: GetFplxmc
 * scans GetAllInvoiceTypes and GetFplxmcJc scans GetAllInvoiceTypesJc, so changing a label in
 * those lists changes the names returned. Codes are three-digit strings, and All ("004007") is a
 * combined filter value rather than a single type.
 */
using SellaVia.Common.Util.Mode;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SellaVia.SkpSdkApi.SkpApi.BaseMode
{
    /// <summary>
    /// 发票类型代码
    /// </summary>
    public class Fplxdm
    {
        /// <summary>
        /// 所有
        /// </summary>
        public const string All = "004007";

        /// <summary>
        /// 专票
        /// </summary>
        public const string Zyfp4 = "004";

        /// <summary>
        /// 普票
        /// </summary>
        public const string Ptfp7 = "007";

        /// <summary>
        /// 机动车票
        /// </summary>
        public const string Jdcfp5 = "005";

        /// <summary>
        /// 电子发票
        /// </summary>
        public const string Dzfp26 = "026";

        /// <summary>
        /// 卷式发票
        /// </summary>
        public const string Jsfp25 = "025";

        /// <summary>
        /// 检查发票类型
        /// </summary>
        /// <param name="fplxdm"></param>
        /// <returns></returns>
        public static bool CheckIsVildFplxdm(string fplxdm)
        {
            // Only the five single type codes pass; the combined All value "004007", null and any
            // other string return false.
            if (fplxdm==Dzfp26||
                fplxdm==Jdcfp5||
                fplxdm==Ptfp7||
                fplxdm==Jsfp25
                ||fplxdm==Zyfp4)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 获取发票名称
        /// </summary>
        /// <param name="fplxdms"></param>
        /// <returns></returns>
        public static string GetFplxdmChs(List<string> fplxdms)
        {
            // Each name is prefixed with a comma, so the result begins with one: ["004","007"]
            // gives ",专用发票,普通发票". An empty list gives "", an unknown code adds a bare comma
            // because GetFplxmc returns "" for it, and a null list throws on enumeration.
            string result = "";
            foreach (string item in fplxdms)
            {
                result = result + "," + Fplxdm.GetFplxmc(item);
            }
            return result;
        }

        #region 发票类型

        /// <summary>
        /// /发票类型代码 004专票，007普票，026电子发票，025卷票（不含机动车票）
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetOnlyInvoiceNotHave005Types()
        {
            // Leaves out the motor-vehicle code 005 and uses short labels, unlike the longer
            // labels in GetAllInvoiceTypes.
            List<ComBoxMode> cxList = new List<ComBoxMode>();
            cxList.Add(new ComBoxMode("专票", Zyfp4));
            cxList.Add(new ComBoxMode("普票", Ptfp7));
            cxList.Add(new ComBoxMode("电子发票", Dzfp26));
            cxList.Add(new ComBoxMode("卷票", Jsfp25));
            return cxList;

        }

        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetAllInvoiceTypes()
        {
            // Starts with the combined All entry, then the five single types; GetFplxmc reads its
            // names from this list, so "004007" resolves to 专普发票.
            List<ComBoxMode> cxList = new List<ComBoxMode>();
            cxList.Add(new ComBoxMode("专普发票", All));
            cxList.Add(new ComBoxMode("专用发票", Zyfp4));
            cxList.Add(new ComBoxMode("普通发票", Ptfp7));
            cxList.Add(new ComBoxMode("机动车发票", Jdcfp5));
            cxList.Add(new ComBoxMode("电子发票", Dzfp26));
            cxList.Add(new ComBoxMode("卷式发票", Jsfp25));
            return cxList;

        }

        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetOnlyInvoiceTypes(List<string> fplxdms)
        {
            // Output order is fixed by these checks, not by the input: ["026","004"] yields 专用发票
            // then 电子发票. A code repeated in the input appears once, unknown codes are ignored, and
            // a null list throws.
            List<ComBoxMode> cxList = new List<ComBoxMode>();
            if (fplxdms.Contains(Zyfp4))
                cxList.Add(new ComBoxMode("专用发票", Zyfp4));
            if (fplxdms.Contains(Ptfp7))
                cxList.Add(new ComBoxMode("普通发票", Ptfp7));
            if (fplxdms.Contains(Jdcfp5))

                cxList.Add(new ComBoxMode("机动车发票", Jdcfp5));
            if (fplxdms.Contains(Dzfp26))
                cxList.Add(new ComBoxMode("电子发票", Dzfp26));
            if (fplxdms.Contains(Jsfp25))
                cxList.Add(new ComBoxMode("卷式发票", Jsfp25));
            return cxList;
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetOnlyInvoiceTypes(bool isHaveJdcfp5)
        {
            // Same order as the list overload; only the motor-vehicle entry depends on the flag.
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            cxList.Add(new ComBoxMode("专用发票", Zyfp4));

            cxList.Add(new ComBoxMode("普通发票", Ptfp7));

            if (isHaveJdcfp5)
            {
                cxList.Add(new ComBoxMode("机动车发票", Jdcfp5));
            }
            cxList.Add(new ComBoxMode("电子发票", Dzfp26));
            cxList.Add(new ComBoxMode("卷式发票", Jsfp25));
            return cxList;
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetNotDzfpKpTypes()
        {
            // Leaves out both electronic 026 and motor-vehicle 005.
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            cxList.Add(new ComBoxMode("专用发票", Zyfp4));

            cxList.Add(new ComBoxMode("普通发票", Ptfp7));

            cxList.Add(new ComBoxMode("卷式发票", Jsfp25));
            return cxList;
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> Get004007026Types()
        {
            // Electronic invoice comes first here, ahead of 004 and 007, even though the method
            // name lists it last.
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            cxList.Add(new ComBoxMode("电子发票", Dzfp26));
            cxList.Add(new ComBoxMode("专用发票", Zyfp4));

            cxList.Add(new ComBoxMode("普通发票", Ptfp7));
            return cxList;
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> Get004007Types()
        {
            List<ComBoxMode> cxList = new List<ComBoxMode>();


            cxList.Add(new ComBoxMode("专用发票", Zyfp4));

            cxList.Add(new ComBoxMode("普通发票", Ptfp7));
            return cxList;
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GeDzfpKpTypes()
        {
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            cxList.Add(new ComBoxMode("电子发票", Dzfp26));
            return cxList;
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GeFp007Types()
        {
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            cxList.Add(new ComBoxMode("普票", Ptfp7));
            return cxList;
        }


        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetAllInvoiceTypesJc()
        {
            // Same codes in the same order as GetAllInvoiceTypes but with shorter labels;
            // GetFplxmcJc reads its names from this list.
            List<ComBoxMode> cxList = new List<ComBoxMode>();
            cxList.Add(new ComBoxMode("专普票", All));
            cxList.Add(new ComBoxMode("专票", Zyfp4));
            cxList.Add(new ComBoxMode("普票", Ptfp7));
            cxList.Add(new ComBoxMode("机动车票", Jdcfp5));
            cxList.Add(new ComBoxMode("电子发票", Dzfp26));
            cxList.Add(new ComBoxMode("卷票", Jsfp25));
            return cxList;

        }

        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetJsPtTypesComboxs()
        {
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            // The grouped entry holds the number 0 rather than a type code, while the roll entry
            // holds the string "025", so this list mixes value kinds.
            cxList.Add(new ComBoxMode("专,普,机动车,电子发票", 0));

            cxList.Add(new ComBoxMode("卷票", Jsfp25));

            return cxList;

        }

        /// <summary>
        /// 获取所有发票类型代码
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllFpLxdms()
        {
            // Returns a new list on each call in the order 004, 007, 005, 026, 025; the combined
            // All value is not included.
            List<string> cxList = new List<string>() {Zyfp4,Ptfp7,Jdcfp5,Dzfp26,Jsfp25};
            return cxList;

        }
        /// <summary>
        /// 获取所有发票类型代码2
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllFpLxdms2()
        {
            // Holds only electronic 026 and roll 025.
            List<string> cxList = new List<string>() {Dzfp26, Jsfp25 };
            return cxList;

        }

        /// <summary>
        /// 获取发票名称
        /// </summary>
        /// <param name="fplxdm"></param>
        /// <returns></returns>
        public static string GetFplxmcJc(string fplxdm)
        {
            List<ComBoxMode> cxList = GetAllInvoiceTypesJc();
            foreach (ComBoxMode item in cxList)
            {
                // Value is cast to object and turned into its string form so it can be compared
                // with ==, an ordinal string comparison; a code matching no entry, including null,
                // falls through to the empty result.
                if (((object)item.Value).ToString() == fplxdm )
                {
                    return item.Name;
                }
            }
            // An empty string, not null, signals an unknown code.
            return "";
        }

        /// <summary>
        /// 获取发票名称
        /// </summary>
        /// <param name="fplxdm"></param>
        /// <returns></returns>
        public static string GetFplxmc(string fplxdm)
        {
            // Same lookup against the long labels: "004007" returns 专普发票 and "999" returns "".
            List<ComBoxMode> cxList = GetAllInvoiceTypes();
            foreach (ComBoxMode item in cxList)
            {
                if (((object)item.Value).ToString() == fplxdm)
                {
                    return item.Name;
                }
            }
            return "";
        }



        #endregion

        #region 发票性质
        /// <summary>
        /// 获取发票类型--(正数发票 0， 负数发票 1， 作废发票 2 3 4)
        /// </summary>
        /// <param name="fplxdm"></param>
        /// <returns></returns>
        public static List<ComBoxMode> GetInvoiceNatures(string fplxdm)
        {
            // Values match the Fpzz constants: "-1" all, "0" positive, "1" negative, and "2,3,4"
            // the combined voided filter.
            List<ComBoxMode> fpxzs = new List<ComBoxMode>();
            fpxzs.Add(new ComBoxMode("所有", "-1"));
            fpxzs.Add(new ComBoxMode("正数发票", "0"));
            fpxzs.Add(new ComBoxMode("负数发票", "1"));
            // For electronic invoices (026) only the first three entries are returned; every other
            // code, null included, also gets the four voided entries.
            if (Fplxdm.Dzfp26 != fplxdm)
            {
                fpxzs.Add(new ComBoxMode("作废发票", "2,3,4"));
                fpxzs.Add(new ComBoxMode("正数作废发票", "3"));
                fpxzs.Add(new ComBoxMode("负数作废发票", "4"));
                fpxzs.Add(new ComBoxMode("空白作废发票", "2"));
            }
            return fpxzs;
        }
        #endregion

        #region 发票打印
        /// <summary>
        /// 发票打印参数
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetDzFpPrintCombs()
        {
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            // Values 0, 1 and 2 follow display order, so each value equals its entry's index.
            cxList.Add(new ComBoxMode("打印电子发票", 0));

            cxList.Add(new ComBoxMode("打印电子发票,卷式小票", 1));

            cxList.Add(new ComBoxMode("只打印卷式小票", 2));

            return cxList;

        }

        /// <summary>
        /// 发票打印参数
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetDzfpPrintTypeCombs()
        {
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            // As above, values 0 to 2 equal the entry index.
            cxList.Add(new ComBoxMode("打印电子发票", 0));

            cxList.Add(new ComBoxMode("打印电子发票,发票明细", 1));

            cxList.Add(new ComBoxMode("发票明细", 2));

            return cxList;

        }

        /// <summary>
        /// 开具发票打印设置
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetDzfpPushPrintTypeCombs()
        {
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            // Values 0 to 5 run in display order, with 0 meaning no printing.
            cxList.Add(new ComBoxMode("不打印", 0));

            cxList.Add(new ComBoxMode("打印电子发票", 1));

            cxList.Add(new ComBoxMode("打印电子发票,发票明细", 2));

            cxList.Add(new ComBoxMode("打印电子发票,发票明细,卷式小票", 3));

            cxList.Add(new ComBoxMode("发票明细", 4));

            cxList.Add(new ComBoxMode("卷式小票", 5));

            return cxList;

        }

        /// <summary>
        /// 获取卷票尺寸
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetJsfpGg()
        {
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            // Each size label is paired with a two-character value string, which is returned
            // unchanged as the option's value.
            cxList.Add(new ComBoxMode("长：76MM   宽：177MM", "10"));

            cxList.Add(new ComBoxMode("长：57MM   宽：177MM", "20"));

            cxList.Add(new ComBoxMode("长：76MM   宽：152MM", "11"));

            cxList.Add(new ComBoxMode("长：57MM   宽：152MM", "21"));

            return cxList;

        }
        #endregion

        #region 发票类型
        /// <summary>
        /// 获取特殊票种类型
        /// 00--普通发票
        /// 01--农产品销售
        /// 02--农产品收购
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetTspzInvoiceTypes()
        {
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            // Two-character codes "00", "01", "02" are used here, while GetKpTspzInvoiceTypes uses
            // single-character "0" and "1", so values from the two lists cannot be swapped.
            cxList.Add(new ComBoxMode("普通发票", "00"));

            cxList.Add(new ComBoxMode("农产品销售", "01"));

            cxList.Add(new ComBoxMode("农产品收购", "02"));

            return cxList;

        }

        /// <summary>
        /// 获取特殊票种类型
        /// 00--普通发票
        /// 01--农产品销售
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetPtNcpxsTypes()
        {
            // Subset of GetTspzInvoiceTypes without the purchase entry "02".
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            cxList.Add(new ComBoxMode("普通发票", "00"));

            cxList.Add(new ComBoxMode("农产品销售", "01"));

            return cxList;
        }
        /// <summary>
        /// 获取特殊票种类型
        /// 0--普通发票
        /// 1--农产品收购
        /// </summary>
        /// <returns></returns>
        public static List<ComBoxMode> GetKpTspzInvoiceTypes(string fplxdm)
        {
            List<ComBoxMode> cxList = new List<ComBoxMode>();

            // Code 004 offers only the ordinary option; 007 and 026 add 农产品收购 as "1"; any other
            // code, such as 005, 025 or null, returns an empty list.
            if ( fplxdm==Zyfp4)
            {
                cxList.Add(new ComBoxMode("普通发票", "0"));
            }
            else if (fplxdm == Ptfp7)
            {
                cxList.Add(new ComBoxMode("普通发票", "0"));

                cxList.Add(new ComBoxMode("农产品收购", "1"));
            }
            else if(fplxdm==Dzfp26)
            {
                cxList.Add(new ComBoxMode("普通发票", "0"));

                cxList.Add(new ComBoxMode("农产品收购", "1"));
            }
            return cxList;

        }


        #endregion
    }
}
