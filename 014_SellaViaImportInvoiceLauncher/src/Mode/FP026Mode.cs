/*
 * Builds the invoice-issuing request XML, declared as gbk, from the header properties and the mxs
 * detail lines. NewXml writes a business/REQUEST_COMMON_FPKJ tree. The header fields go into
 * COMMON_FPKJ_FPT in a fixed order, and each entry of mxs becomes a COMMON_FPKJ_XMXX element. The
 * three totals are summed while walking the lines and are appended to the header last. HSBZ
 * decides whether line prices are treated as excluding or including tax when the totals are
 * summed.
 */
using System.Collections.Generic;
using System.Xml;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// 发票填开请求数据通过传 XML 格式数据进行传递
    /// </summary>
    public class Fp026Mode
    {
        /// <summary>
        /// 发票请求流水号 【40位】企业生成,用于区分每一次请求.【30位】20位年月日时分秒 +10位企业自定
        /// </summary>
        public string FPQQLSH { get; set; }

        /// <summary>
        /// --开票类型--0-蓝字发票，1-红字发票
        /// </summary>
        public string KPLX { get; set; }

        /// <summary>
        /// --表名不变
        /// </summary>
        public string BMB_BBH { get; set; }

        /// <summary>
        /// --含税标志--0:不含税；1:含税
        /// </summary>
        public string HSBZ { get; set; }

        /// <summary>
        /// --税改标志 红字此字段可以为空，如量大可以按年份上传标识
        /// </summary>
        public string SGBZ { get; set; }

        /// <summary>
        /// --销售方税号
        /// </summary>
        public string XSF_NSRSBH { get; set; }

        /// <summary>
        /// --销售方名称
        /// </summary>
        public string XSF_MC { get; set; }

        /// <summary>
        /// --销售方地址电话
        /// </summary>
        public string XSF_DZDH { get; set; }

        /// <summary>
        /// --销售方银行账号
        /// </summary>
        public string XSF_YHZH { get; set; }

        /// <summary>
        /// --购买方税号
        /// </summary>
        public string GMF_NSRSBH { get; set; }

        /// <summary>
        /// --购买方名称
        /// </summary>
        public string GMF_MC { get; set; }

        /// <summary>
        /// --购买方地址电话
        /// </summary>
        public string GMF_DZDH { get; set; }

        /// <summary>
        /// --购买方银行账号
        /// </summary>
        public string GMF_YHZH { get; set; }

        /// <summary>
        /// --开票人
        /// </summary>
        public string KPR { get; set; }

        /// <summary>
        /// --收款人
        /// </summary>
        public string SKR { get; set; }

        /// <summary>
        /// --复核人
        /// </summary>
        public string FHR { get; set; }

        /// <summary>
        /// --原发票代码
        /// </summary>
        public string YFP_DM { get; set; }

        /// <summary>
        /// 原发票号码
        /// </summary>
        public string YFP_HM { get; set; }

        /// <summary>
        /// --价税合计
        /// </summary>
        public string JSHJ { get; set; }

        /// <summary>
        /// --合计金额
        /// </summary>
        public string HJJE { get; set; }

        /// <summary>
        /// --合计税额
        /// </summary>
        public string HJSE { get; set; }

        /// <summary>
        /// --备注
        /// </summary>
        public string BZ { get; set; }

        /// <summary>
        /// Detail lines of the invoice. NewXml reads Count and iterates this list, so it must be
        /// non-null before NewXml is called. An empty list gives size="0" and totals of 0.00.
        /// </summary>
        public List<Fp026_mx> mxs { get; set; }

        /// <summary>
        /// Returns a new XmlDocument on each call and leaves the instance unchanged. Element order
        /// in the output follows the order of the AppendChild calls, so moving a block changes the
        /// layout the receiver sees.
        /// </summary>
        public XmlDocument NewXml()
        {
            var xDoc = new XmlDocument();
            XmlDeclaration xDecl = xDoc.CreateXmlDeclaration("1.0", "gbk", null);
            xDoc.AppendChild(xDecl);
            // The root element business carries fixed comment and id attributes.
            // REQUEST_COMMON_FPKJ below it holds the header (COMMON_FPKJ_FPT) and the line list
            // (COMMON_FPKJ_XMXXS) as siblings.
            XmlElement xRootW = xDoc.CreateElement("business");
            xRootW.SetAttribute("comment", "发票开具");
            xRootW.SetAttribute("id", "FPKJ");
            xDoc.AppendChild(xRootW);

            XmlElement xKJ = xDoc.CreateElement("REQUEST_COMMON_FPKJ");
            xKJ.SetAttribute("class", "REQUEST_COMMON_FPKJ");
            xRootW.AppendChild(xKJ);
            XmlElement xFPT = xDoc.CreateElement("COMMON_FPKJ_FPT");
            xFPT.SetAttribute("class", "COMMON_FPKJ_FPT");
            xKJ.AppendChild(xFPT);

            XmlElement x1 = xDoc.CreateElement("FPQQLSH");
            x1.InnerText = FPQQLSH;
            xFPT.AppendChild(x1);

            XmlElement x2 = xDoc.CreateElement("KPLX");
            // KPLX is written from the KPLX property.
            x2.InnerText = KPLX;
            xFPT.AppendChild(x2);

            var x3 = xDoc.CreateElement("BMB_BBH");
            x3.InnerText = BMB_BBH;
            xFPT.AppendChild(x3);

            var x5 = xDoc.CreateElement("HSBZ");
            x5.InnerText = HSBZ;
            xFPT.AppendChild(x5);

            var x6 = xDoc.CreateElement("SGBZ");
            x6.InnerText = SGBZ;
            xFPT.AppendChild(x6);

            var x7 = xDoc.CreateElement("XSF_NSRSBH");
            x7.InnerText = XSF_NSRSBH;
            xFPT.AppendChild(x7);

            var x8 = xDoc.CreateElement("XSF_MC");
            x8.InnerText = XSF_MC;
            xFPT.AppendChild(x8);

            var x9 = xDoc.CreateElement("XSF_DZDH");
            x9.InnerText = XSF_DZDH;
            xFPT.AppendChild(x9);

            var x10 = xDoc.CreateElement("XSF_YHZH");
            x10.InnerText = XSF_YHZH;
            xFPT.AppendChild(x10);

            var x11 = xDoc.CreateElement("GMF_NSRSBH");
            x11.InnerText = GMF_NSRSBH;
            xFPT.AppendChild(x11);

            var x12 = xDoc.CreateElement("GMF_MC");
            x12.InnerText = GMF_MC;
            xFPT.AppendChild(x12);

            var x13 = xDoc.CreateElement("GMF_DZDH");
            x13.InnerText = GMF_DZDH;
            xFPT.AppendChild(x13);

            var x14 = xDoc.CreateElement("GMF_YHZH");
            x14.InnerText = GMF_YHZH;
            xFPT.AppendChild(x14);

            var x15 = xDoc.CreateElement("KPR");
            x15.InnerText = KPR;
            xFPT.AppendChild(x15);

            var x16 = xDoc.CreateElement("SKR");
            x16.InnerText = SKR;
            xFPT.AppendChild(x16);

            var x17 = xDoc.CreateElement("FHR");
            x17.InnerText = FHR;
            xFPT.AppendChild(x17);

            var x18 = xDoc.CreateElement("YFP_DM");
            x18.InnerText = YFP_DM;
            xFPT.AppendChild(x18);

            var x19 = xDoc.CreateElement("YFP_HM");
            x19.InnerText = YFP_HM;
            xFPT.AppendChild(x19);

            // BZ is the last header field written before the line list. JSHJ, HJJE and HJSE are
            // appended only after all lines are summed, so they end up at the end of
            // COMMON_FPKJ_FPT.
            var xBz = xDoc.CreateElement("BZ");
            xBz.InnerText = BZ;
            xFPT.AppendChild(xBz);

            XmlElement xMXS = xDoc.CreateElement("COMMON_FPKJ_XMXXS");
            xMXS.SetAttribute("class", "COMMON_FPKJ_XMXX");
            // size is the number of detail lines, turned into text by concatenating with an empty
            // string.
            xMXS.SetAttribute("size", mxs.Count + "");
            xKJ.AppendChild(xMXS);
            // Running totals over all lines, kept as double: je is the amount without tax and se
            // the tax.
            double je = 0;
            double se = 0;
            foreach (var mxM in mxs)
            {
                XmlElement xel = xDoc.CreateElement("COMMON_FPKJ_XMXX");
                xMXS.AppendChild(xel);

                // Each line's fields are copied as text without any check; only XMDJ, XMSL, SL,
                // XMJE and SE are parsed below, and only to compute the totals.
                var xelFPHXZ = xDoc.CreateElement("FPHXZ");
                xelFPHXZ.InnerText = mxM.FPHXZ;
                xel.AppendChild(xelFPHXZ);

                var xelSPBM = xDoc.CreateElement("SPBM");
                xelSPBM.InnerText = mxM.SPBM;
                xel.AppendChild(xelSPBM);

                var xelZXBM = xDoc.CreateElement("ZXBM");
                xelZXBM.InnerText = mxM.ZXBM;
                xel.AppendChild(xelZXBM);

                var xelYHZCBM = xDoc.CreateElement("YHZCBS");
                xelYHZCBM.InnerText = mxM.YHZCBS;
                xel.AppendChild(xelYHZCBM);

                var xelLSLBS = xDoc.CreateElement("LSLBS");
                xelLSLBS.InnerText = mxM.LSLBS;
                xel.AppendChild(xelLSLBS);

                var xelZZSTSGL = xDoc.CreateElement("ZZSTSGL");
                xelZZSTSGL.InnerText = mxM.ZZSTSGL;
                xel.AppendChild(xelZZSTSGL);

                var xelXMMC = xDoc.CreateElement("XMMC");
                xelXMMC.InnerText = mxM.XMMC;
                xel.AppendChild(xelXMMC);

                var xelGGXH = xDoc.CreateElement("GGXH");
                xelGGXH.InnerText = mxM.GGXH;
                xel.AppendChild(xelGGXH);

                var xelDW = xDoc.CreateElement("DW");
                xelDW.InnerText = mxM.DW;
                xel.AppendChild(xelDW);

                var xelXMSL = xDoc.CreateElement("XMSL");
                xelXMSL.InnerText = mxM.XMSL;
                xel.AppendChild(xelXMSL);

                var xelXMDJ = xDoc.CreateElement("XMDJ");
                xelXMDJ.InnerText = mxM.XMDJ;
                xel.AppendChild(xelXMDJ);

                var xelXMJE = xDoc.CreateElement("XMJE");
                xelXMJE.InnerText = mxM.XMJE;
                xel.AppendChild(xelXMJE);

                var xelSL = xDoc.CreateElement("SL");
                xelSL.InnerText = mxM.SL;
                xel.AppendChild(xelSL);

                var xelSE = xDoc.CreateElement("SE");
                xelSE.InnerText = mxM.SE;
                xel.AppendChild(xelSE);

                // Only the exact string "0" selects the tax-exclusive branch. Any other HSBZ
                // value, including null or empty, is treated as tax-inclusive.
                if (HSBZ == "0")
                {//不含税
                    // When both unit price and quantity are present, the amount is price ×
                    // quantity and the tax is that amount × SL, with no rounding per line. For
                    // example, XMDJ 100, XMSL 2 and SL 0.13 add 200 to je and 26 to se. SL must
                    // then parse as a number too.
                    if (!string.IsNullOrWhiteSpace(mxM.XMDJ) && !string.IsNullOrWhiteSpace(mxM.XMSL))
                    {
                        je += System.Convert.ToDouble(mxM.XMDJ) * System.Convert.ToDouble(mxM.XMSL);
                        se += System.Convert.ToDouble(mxM.XMDJ) * System.Convert.ToDouble(mxM.XMSL) * System.Convert.ToDouble(mxM.SL);
                    }
                    else
                    {
                        je += System.Convert.ToDouble(mxM.XMJE);
                        se += System.Convert.ToDouble(mxM.SE);
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(mxM.XMDJ) && !string.IsNullOrWhiteSpace(mxM.XMSL))
                    {//单价计算被修饰
                        // Tax-inclusive case: price × quantity is divided by 1 + SL to get the net
                        // amount, and the net amount × SL gives the tax. Each is rounded to two
                        // decimals through ToString("f2") and parsed back before adding. Example:
                        // XMDJ 113, XMSL 2, SL 0.13 gives 226 / 1.13 = 200.00 added to je and 226
                        // × 0.13 / 1.13 = 26.00 added to se.
                        je += System.Convert.ToDouble((System.Convert.ToDouble(mxM.XMDJ) * System.Convert.ToDouble(mxM.XMSL) / (1 + System.Convert.ToDouble(mxM.SL))).ToString("f2"));
                        se += System.Convert.ToDouble((System.Convert.ToDouble(mxM.XMDJ) * System.Convert.ToDouble(mxM.XMSL) * System.Convert.ToDouble(mxM.SL) / (1 + System.Convert.ToDouble(mxM.SL))).ToString("f2"));
                    }
                    else
                    {
                        // Same fallback as the tax-exclusive branch: the line's stored XMJE and SE
                        // are added as they are.
                        je += System.Convert.ToDouble(mxM.XMJE);
                        se += System.Convert.ToDouble(mxM.SE);
                    }

                }
            }
            var x20 = xDoc.CreateElement("JSHJ");
            // JSHJ is the sum of the two running totals, formatted to two decimals; with the
            // example line above, 200 + 26 gives 226.00.
            x20.InnerText = (je + se).ToString("f2");
            xFPT.AppendChild(x20);

            var x21 = xDoc.CreateElement("HJJE");
            x21.InnerText = je.ToString("f2");
            xFPT.AppendChild(x21);

            var x22 = xDoc.CreateElement("HJSE");
            x22.InnerText = se.ToString("f2");
            xFPT.AppendChild(x22);
            return xDoc;
        }
    }
}
