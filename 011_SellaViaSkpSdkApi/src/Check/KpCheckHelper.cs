/*
 * Validates and normalizes invoice requests held in a SingleFpkjWarper, whose FpItem is the header
 * and FpFyxms the lines. Check004, Check007, Check025 and Check026 first reject a null wrapper or
 * header and apply their own name-length or line-count limits. They then defer to CommonCheck for
 * the shared field, code, flag and precision rules. JsCheck separately verifies the arithmetic
 * between amount, tax, rate, price and quantity. JsKpConvert and JsIskpConvert rewrite
 * tax-inclusive lines (hsbz 1) in place into tax-exclusive ones. The checks return the first error
 * found, mostly prefixed with RequestId, or an empty string when everything passes.
 */
using SellaVia.Common.Util;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.Check
{

    /// <summary>
    /// 开票功能校验类
    /// </summary>
    public static class KpCheckHelper
    {
        /// <summary>
        /// 有通用校验
        /// </summary>
        /// <param name="singleFpkjWarper"></param>
        /// <returns></returns>
        static string CommonCheck(SingleFpkjWarper singleFpkjWarper)
        {
           // Header limits run in a fixed order and the first breach returns. Lengths are in
           // CountStringLength units, where each non-ASCII character counts as two, so a limit of
           // 100 allows 50 Chinese characters.
           Ifpkj fpItem = singleFpkjWarper.FpItem;
            if (CountStringLength(fpItem.xhdwmc) > 100)
            {
                return fpItem.RequestId + "销货单位名称长度错误";
            }
            else if (CountStringLength(fpItem.ghdwmc) > 100)
            {
                return fpItem.RequestId+"购货单位名称长度错误";
            }
            else if (CountStringLength(fpItem.xhdwsbh) > 20)
            {
                // The seller identifier has the tightest header limit, 20 units; the buyer
                // identifier allows 100.
                return fpItem.RequestId + "销货单位识别号长度错误";
            }
            else if (CountStringLength(fpItem.xhdwdzdh) > 100)
            {
                return fpItem.RequestId+"销货单位地址电话长度错误";
            }
            else if (CountStringLength(fpItem.xhdwyhzh) > 100)
            {
                return fpItem.RequestId + "销货单位银行账号长度错误";
            }
            else if (CountStringLength(fpItem.ghdwsbh) > 100)
            {
                return fpItem.RequestId + "购货单位识别号长度错误";
            }
            else if (CountStringLength(fpItem.ghdwdzdh) > 100)
            {
                return fpItem.RequestId + "购货单位地址电话长度错误";
            }
            else if (CountStringLength(fpItem.ghdwyhzh) > 100)
            {
                return fpItem.RequestId + "购货单位银行账号长度错误";
            }
           
            else
            {
                // Lines are checked in order and the first failing line ends the scan; an empty
                // list passes.
                foreach (var item in singleFpkjWarper.FpFyxms)
                {
                    if (item.fphxz == 1)
                    {
                        //折扣行不做校验
                        continue;
                    }
                    // The emptiness test comes first so ContainsKey is never handed a null code.
                    // This message is prefixed with the code rather than RequestId.
                    if (string.IsNullOrEmpty(item.spbm) || !FpKjConst.SpbmDics.ContainsKey(item.spbm))
                    {
                        //无编码直接返回错误
                        return item.spbm + ":商品编码不在编码合集中";
                    }
                    else if (string.IsNullOrWhiteSpace(item.yhzcbs))
                    {
                        return fpItem.RequestId + "优惠政策标识非法!";
                    }
                    else if (item.yhzcbs != "0" && item.yhzcbs != "1")
                    {
                        // Only "0" and "1" pass; blank values were already rejected by the branch
                        // above.
                        return fpItem.RequestId + "优惠政策标识非法!";
                    }
                    else if (!string.IsNullOrEmpty(item.slbs) && !(item.slbs == "1" || item.slbs == "2" || item.slbs == "3"))
                    {
                        // slbs may be empty, but if given it must be "1", "2" or "3".
                        return fpItem.RequestId + "零税率标识非法!";
                    }
                    else if (item.hsbz != 1 && item.hsbz != 0)
                    {
                        // hsbz must be exactly 0 or 1, the two states that JsCheck and the
                        // converters distinguish.
                        return fpItem.RequestId + "含税标志非法!";
                    }
                    else if (string.IsNullOrWhiteSpace(item.dj))
                    {
                        // dj and spsl must be both blank or both filled. A blank dj with a
                        // quantity fails here, and a filled dj with a blank quantity fails in the
                        // next branch.
                        if (!string.IsNullOrWhiteSpace(item.spsl))
                        {
                            return fpItem.RequestId + "单价为空但商品数量不为空";
                        }
                    } else if (string.IsNullOrWhiteSpace(item.spsl))
                    {
                        return fpItem.RequestId + "单价不为空但商品数量为空";
                    }
                    // The amount checks start a new chain, so they run for every non-discount line
                    // whatever the price and quantity outcome. je, se and sl must be non-blank and
                    // have at most two decimals as DecimalHelper.DecimalLength counts them.
                    if (string.IsNullOrWhiteSpace(item.je))
                    {
                        return fpItem.RequestId + ":商品金额不能为空";
                    }
                    else if (DecimalHelper.DecimalLength(item.je) > 2)
                    {
                        return fpItem.RequestId + ":商品金额精度超过2位数";
                    }
                    else if (string.IsNullOrWhiteSpace(item.se))
                    {
                        return singleFpkjWarper.FpItem.RequestId + ":商品税额不能为空";
                    }
                    else if (DecimalHelper.DecimalLength(item.se) > 2)
                    {
                        return fpItem.RequestId + ":商品税额精度超过2位数";
                    }
                    else if (string.IsNullOrWhiteSpace(item.sl))
                    {
                        return singleFpkjWarper.FpItem.RequestId + ":商品税率不能为空";
                    }
                    else if (DecimalHelper.DecimalLength(item.sl) > 2)
                    {
                        return fpItem.RequestId + ":商品税率精度超过2位数";
                    }
                    else if (!string.IsNullOrWhiteSpace(item.dj) && !string.IsNullOrWhiteSpace(item.spsl)) {
                        // Price and quantity precision is checked only when both are present,
                        // against the shared FpKjConst.InportExcCheckDj_SpSl_Len limit.
                        if (DecimalHelper.DecimalLength(item.dj) > FpKjConst.InportExcCheckDj_SpSl_Len)
                        {
                            return fpItem.RequestId + ":商品单价精度超过" + FpKjConst.InportExcCheckDj_SpSl_Len + "位数";
                        }
                        else if (DecimalHelper.DecimalLength(item.spsl) > FpKjConst.InportExcCheckDj_SpSl_Len)
                        {
                            return fpItem.RequestId + ":商品数量精度超过" + FpKjConst.InportExcCheckDj_SpSl_Len + "位数";
                        }
                    }
                    // These limits are in CountStringLength units: 72 allows 36 Chinese
                    // characters, and 36 allows 18.
                    if (CountStringLength(item.spmc) > 72)
                    {
                        return fpItem.RequestId + ":商品名称超长";
                    }
                    else if (CountStringLength(item.ggxh) > 36)
                    {
                        return fpItem.RequestId + ":商品规格型号超长";
                    }
                }

                // An empty string signals success to the Check methods.
                return "";
            }
        }

        /// <summary>
        /// 有校验
        /// </summary>
        /// <param name="singleFpkjWarper"></param>
        /// <returns></returns>
        public static string JsCheck(SingleFpkjWarper singleFpkjWarper)
        {
            foreach (var item in singleFpkjWarper.FpFyxms)
            {
                if (item.fphxz == 1)
                {

                    //行性质为折扣行的
                    if (item.hsbz == 1)
                    {
                        // A tax-inclusive discount line needs se to equal the tax part of je, with
                        // both rounded to two decimals. For je -11.3 and sl 0.13, -11.3/1.13*0.13
                        // = -1.30, so se must round to -1.30.
                        if (System.Convert.ToDouble(System.Convert.ToDouble(item.se).ToString("f2")) //折扣税额，保留2位数
                           != System.Convert.ToDouble((System.Convert.ToDouble(item.je) / (1 + System.Convert.ToDouble(item.sl)) * System.Convert.ToDouble(item.sl)).ToString("f2"))
                            )
                        {
                            return "折扣金额与折扣税额校验不符";
                        }
                    }
                    else
                    {
                        //2021-10-23折扣价对应的折扣信息误差范围处理
                        double skje = System.Convert.ToDouble(System.Convert.ToDouble(item.je) * System.Convert.ToDouble(item.sl));
                        double zkje = System.Convert.ToDouble(item.se);
                        // A tax-exclusive discount line may differ from je*sl by up to 0.02 either
                        // way. For je -100 and sl 0.13, skje is -13, so se from -13.02 to -12.98
                        // passes.
                        if (zkje <skje-0.02 || zkje > skje+0.02)
                        {
                            return "折扣金额与折扣税额校验不符";
                        }
                    }
                }
                else
                {
                    double je = System.Convert.ToDouble(item.je);
                    double se = System.Convert.ToDouble(item.se);
                    double sl = System.Convert.ToDouble(item.sl);

                    if (!string.IsNullOrWhiteSpace(item.spsl) && !string.IsNullOrWhiteSpace(item.dj))
                    {
                        double dj = System.Convert.ToDouble(item.dj);
                        double sl2 = System.Convert.ToDouble(item.spsl);
                        // When price and quantity are both given, je must lie within 0.02 of
                        // dj*spsl. The message shows je and the product rounded to two decimals.
                        if (je > dj * sl2 + 0.02 || je < dj * sl2 - 0.02)
                        {
                            return "商品单价乘以数量与金额不符：" + je + "," + System.Convert.ToDouble(System.Convert.ToDouble(sl2 * dj).ToString("f2"));
                        }
                        // From here je is the exact product, so the tax and sign checks below use
                        // dj*spsl rather than the submitted amount.
                        je = dj * sl2;
                    }
                    // For fplxdm "026" only tax-exclusive lines get a tax test; tax-inclusive
                    // lines skip it.
                    if (singleFpkjWarper.FpItem.fplxdm == "026")
                    {
                        if (item.hsbz == 0)
                        {
                            // se must lie within 0.02 of je*sl: je 100 and sl 0.13 allow se from
                            // 12.98 to 13.02.
                            if (se > je * sl + 0.02 || se < je * sl - 0.02)
                            {
                                return "商品金额乘以税率与税额不符" + se.ToString("f2") + "," + (je * sl).ToString("f2");
                            }
                        }

                    }
                    else
                    {

                        if (item.hsbz == 0)
                        {

                            if (se > je * sl + 0.02 || se < je * sl - 0.02)
                            {
                                return "商品金额乘以税率与税额不符" + se.ToString("f2") + "," + (je * sl).ToString("f2");
                            }
                        }
                        else
                        {
                            // Tax-inclusive lines need exact equality at two decimals. For je 113
                            // and sl 0.13, 113/1.13*0.13 rounds to 13.00, so se must round to
                            // 13.00.
                            if (System.Convert.ToDouble(se.ToString("f2")) != System.Convert.ToDouble((je / (1 + sl) * sl).ToString("f2")))
                            {
                                return "商品金额与税率、税额校验不符";
                            }
                        }
                    }
                    // kplx "1" marks a negative invoice whose je and se must be zero or below. Any
                    // other kplx requires zero or above, and zero passes both.
                    if (singleFpkjWarper.FpItem.kplx == "1")
                    {
                        if (je > 0) { return "负票商品金额不能为正数"; }
                        if (se > 0) { return "负票商品税额不能为正数"; }
                    }
                    else
                    {
                        if (je < 0) { return "正票商品金额不能为负数"; }
                        if (se < 0) { return "正票商品税额不能为负数"; }
                    }

                  
                }
            }
            // An empty string means every line passed.
            return "";
        }


        /// <summary>
        /// 自动折算
        /// </summary>
        /// <param name="FpFyxms"></param>
        public static void JsKpConvert(List<Ifpkj_mx> FpFyxms)
        {
            // Converts tax-inclusive lines in place and sets their hsbz to 0, so a second call
            // leaves them untouched. Lines with any other hsbz are skipped.
            foreach (var item in FpFyxms)
            {


                if (item.hsbz != 1)
                {
                    continue;
                }
                if (item.fphxz == 1)
                {
                    //行性质为折扣行的
                    //折扣金额为原不含税折扣金额/（1+税率）
                    //折扣税额=折扣金额*税率
                    item.hsbz = 0;
                    // je becomes gross/(1+sl) rounded to two decimals, and se is then taken from
                    // that rounded je. Example: je 113 and sl 0.13 give je 100.00 and se 13.00.
                    item.je = (System.Convert.ToDouble(item.je) / (1 + System.Convert.ToDouble(item.sl))).ToString("f2");
                    item.se = (System.Convert.ToDouble(item.je) * System.Convert.ToDouble(item.sl)).ToString("f2");
                }
                else
                {
                    item.hsbz = 0;
                    // Without a unit price the line converts the same way as a discount line, with
                    // se derived from the already rounded net je.
                    if (string.IsNullOrEmpty(item.dj))
                    {
                        item.je = (System.Convert.ToDouble(item.je) / (1 + System.Convert.ToDouble(item.sl))).ToString("f2");//原金额除以（1+税率）
                        item.se = (System.Convert.ToDouble(item.je) * System.Convert.ToDouble(item.sl)).ToString("f2");
                    }
                    else
                    {
                        // dj becomes a six-decimal net price and se comes from that price times
                        // spsl times sl; je is then the original gross minus se. Example: dj 11.3,
                        // spsl 10, sl 0.13 and je 113 give dj 10.000000, se 13.00 and je 100.00.
                        var dj = (System.Convert.ToDouble(item.dj) / (1 + System.Convert.ToDouble(item.sl))).ToString("f6");

                        item.dj = dj;
                        var jintem = (System.Convert.ToDouble(dj) * System.Convert.ToDouble(item.spsl));
                        item.se = (jintem * System.Convert.ToDouble(item.sl)).ToString("f2");
                        // je is formatted to 2 decimals so a floating error cannot leave extra
                        // digits.
                        item.je = (System.Convert.ToDouble(item.je) - System.Convert.ToDouble(item.se)).ToString("f2");
                    }

                }
            }

        }   

        /// <summary>
        /// 自动折算
        /// </summary>
        /// <param name="FpFyxms"></param>
        public static void JsIskpConvert(List<Ifpkj_mx> FpFyxms)
        {
            // Same in-place conversion as JsKpConvert, except that lines without a unit price take
            // se as the gross minus the unrounded net amount, instead of net times rate.
            foreach (var item in FpFyxms)
            {

                if (item.hsbz != 1)
                {
                    continue;
                }
                if (item.fphxz == 1)
                {
                    //行性质为折扣行的
                    //折扣金额为原不含税折扣金额/（1+税率）
                    //折扣税额=原金额-折扣金额
                    item.hsbz = 0;
                    // Example: je -113 and sl 0.13 give a net of -100 and se -113-(-100) = -13.00.
                    // se must be set before je because it reads the original gross.
                    var je = System.Convert.ToDouble(item.je) / (1 + System.Convert.ToDouble(item.sl));
                    item.se = (System.Convert.ToDouble(item.je) - je).ToString("f2");
                    item.je = je.ToString("f2");
                }
                else
                {
                    item.hsbz = 0;
                    if (string.IsNullOrEmpty(item.dj))
                    {
                        // je1 keeps full precision so that se is the gross minus the exact net; je
                        // is overwritten last for the same reason.
                        var je1 = (System.Convert.ToDouble(item.je) / (1 + System.Convert.ToDouble(item.sl)));
                        item.se = (System.Convert.ToDouble(item.je) - je1).ToString("f2");
                        item.je = je1.ToString("f2");//原金额除以（1+税率）  
                    }
                    else
                    {
                        // With a unit price the steps match JsKpConvert: a six-decimal net dj, se
                        // from dj*spsl*sl, and je as the gross minus se.
                        var dj = (System.Convert.ToDouble(item.dj) / (1 + System.Convert.ToDouble(item.sl))).ToString("f6");
                        item.dj = dj;
                        var jintem = (System.Convert.ToDouble(dj) * System.Convert.ToDouble(item.spsl));
                        item.se = (jintem * System.Convert.ToDouble(item.sl)).ToString("f2");
                        item.je = (System.Convert.ToDouble(item.je) - System.Convert.ToDouble(item.se)).ToString("f2");
                    }

                }
            }

        }

        /// <summary>
        /// 4发票编码校验
        /// </summary>
        /// <param name="singleFpkjWarper"></param>
        /// <returns></returns>
        public static string Check004(SingleFpkjWarper singleFpkjWarper)
        {

            // The guard runs before anything dereferences FpItem, since CommonCheck has no null
            // check of its own.
            if (singleFpkjWarper == null || singleFpkjWarper.FpItem == null)
            {
                return "发票对象为空";

            }

            Ifpkj fpItem = singleFpkjWarper.FpItem;
            // These name limits equal CommonCheck's, so the result matches the null guard followed
            // by CommonCheck.
            if (CountStringLength(fpItem.xhdwmc) > 100)
            {
                return fpItem.RequestId + "销货单位名称长度错误";
            }
            else if (CountStringLength(fpItem.ghdwmc) > 100)
            {
                return fpItem.RequestId+"购货单位名称长度错误";
            }
            else {
                string result = CommonCheck(singleFpkjWarper);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 007发票编码校验
        /// </summary>
        /// <param name="singleFpkjWarper"></param>
        /// <returns></returns>
        public static string Check007(SingleFpkjWarper singleFpkjWarper)
        {

            if (singleFpkjWarper == null || singleFpkjWarper.FpItem == null)
            {
                return "发票对象为空";

            }

            Ifpkj fpItem = singleFpkjWarper.FpItem;
            // Same 100-unit name limits as CommonCheck, so only the null guard adds to it here.
            if (CountStringLength(fpItem.xhdwmc) > 100)
            {
                return fpItem.RequestId + "销货单位名称长度错误";
            }
            else if (CountStringLength(fpItem.ghdwmc) > 100)
            {
                return fpItem.RequestId+"购货单位名称长度错误";
            }
            else
            {
                string result = CommonCheck(singleFpkjWarper);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 026发票编码校验
        /// </summary>
        /// <param name="singleFpkjWarper"></param>
        /// <returns></returns>
        public static string Check026(SingleFpkjWarper singleFpkjWarper)
        {

            if (singleFpkjWarper == null || singleFpkjWarper.FpItem == null)
            {
                return "发票对象为空";

            }

            Ifpkj fpItem = singleFpkjWarper.FpItem;
            if (CountStringLength(fpItem.xhdwmc) > 100)
            {
                return fpItem.RequestId + "销货单位名称长度错误";
            }
            else if (CountStringLength(fpItem.ghdwmc) > 100)
            {
                return fpItem.RequestId+"购货单位名称长度错误";
            }
            else if (singleFpkjWarper.FpFyxms.Count > 100)
            {
                return fpItem.RequestId+"电子发票商品明细超过100条！";
            }
            else
            {
                string result = CommonCheck(singleFpkjWarper);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// 025发票编码校验
        /// </summary>
        /// <param name="singleFpkjWarper"></param>
        /// <returns></returns>
        public static string Check025(SingleFpkjWarper singleFpkjWarper)
        {

            if (singleFpkjWarper == null || singleFpkjWarper.FpItem == null)
            {
                return "发票对象为空";

            }

            Ifpkj fpItem = singleFpkjWarper.FpItem;
            // Type 025 tightens both names to 80 units, which is 40 Chinese characters, so
            // CommonCheck's 100-unit name limits cannot trigger afterwards.
            if (CountStringLength(fpItem.xhdwmc) > 80)
            {
                return fpItem.RequestId + "销货单位名称长度错误";
            }
            else if (CountStringLength(fpItem.ghdwmc) > 80)
            {
                return fpItem.RequestId+ "购货单位名称长度错误";
            }
            else
            {
                string result = CommonCheck(singleFpkjWarper);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// 计算字符串长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int CountStringLength(string str)
        {
            // Null or empty input counts as 0.
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            int char_len = 0;
            System.Text.ASCIIEncoding n = new System.Text.ASCIIEncoding();
            //将文字转成ASCII字符类型的数组
            byte[] b = n.GetBytes(str);
            //由于汉字转换为ASCII字符的时候值为63，因此这里对获取到的字符数组进行遍历。
            //通过和63进行比较可以得到一个字符串中存在汉字的个数。
            foreach (byte bt in b)
            {
                if (bt == 63)
                    char_len++;
                // Every byte counts once and a byte of 63 counts once more, so "ab中" gives 1+1+2 =
                // 4. A literal '?' is also 63 and counts as two.
                char_len++;
            }
            return char_len;
        }
    }
}
