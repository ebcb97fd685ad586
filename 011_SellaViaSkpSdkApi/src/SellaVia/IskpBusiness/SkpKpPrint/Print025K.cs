/*
 * Lays out one T_Fpkj025 invoice as text, either on a printer page or on a bitmap. The constructor
 * copies the invoice header and its line items into a Jsfp025Mode, formats prices and quantities,
 * and spells the total in Chinese capital numerals with SwitchCapital. PrintData asks instertDic
 * for a map from millimetre position to text, with each position shifted by the offsets from pm,
 * and DrawString writes each entry at its spot. The PrintPage handler of the printer path and
 * GetImage both call that same PrintData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;

namespace SellaVia.IskpBusiness.SkpKpPrint
{
    public class Print025K : Base025Print
    {
        public Jsfp025Mode fpkj025 = null;

        /// <summary>
        /// Offsets from pm.zbj and pm.sbj; every position in instertDic, FontSize and BZ adds them,
        /// so the whole layout moves together.
        /// </summary>
        private float X = 0;
        private float Y = 0;



        /// <summary>
        /// 金额数字
        /// </summary>
        private Dictionary<int, string> jeDic = new Dictionary<int, string>();
        private int PDY = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
        private int PDX = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
        /// <summary>
        /// 新10.2
        /// </summary>
        /// <param name="singleFpkjWarper"></param>
        /// <param name="pm"></param>
        public Print025K(bool isView, string printName, SingleFpkjWarper singleFpkjWarper, PrinterParameterMode pm)
        {
            this.X = pm.zbj;
            this.Y = pm.sbj;
            // The wrapper must hold a T_Fpkj025 and, below, T_Fpkj025_mx line items; any other
            // type throws InvalidCastException here.
            T_Fpkj025 t = (T_Fpkj025)singleFpkjWarper.FpItem;
            fpkj025 = new Jsfp025Mode();
            fpkj025.xsfmc = t.xhdwmc;
            fpkj025.kprq = t.kprqsj.ToString("yyyy-MM-dd");
            fpkj025.xhdwsbh = t.xhdwsbh;
            fpkj025.sky = t.skr;
            fpkj025.gfmc = t.ghdwmc;
            fpkj025.ghdwsbh = t.ghdwsbh;
            List<Splb> listsp = new List<Splb>();
            foreach (Ifpkj_mx mx in singleFpkjWarper.FpFyxms)
            {
                T_Fpkj025_mx fpkj025_S = (T_Fpkj025_mx)mx;
                Splb sp = new Splb();
                sp.xm = fpkj025_S.spmc;
                // Price and quantity are forced to two decimals, so 3.5 becomes "3.50"; the amount
                // je is copied unformatted.
                sp.dj = Convert.ToDecimal(fpkj025_S.dj).ToString("f2");
                sp.sl = Convert.ToDecimal(fpkj025_S.sl).ToString("f2");
                sp.je = fpkj025_S.je;
                listsp.Add(sp);
            }

            fpkj025.splb = listsp;
            fpkj025.hjjexx = t.hjje;
            // The total is converted to double before it is spelled out, e.g. 1005 becomes 壹仟零伍元整.
            fpkj025.hjjedx = SwitchCapital(Convert.ToDouble(t.hjje));
            fpkj025.jdhm = t.fpdm;
            fpkj025.jqbh = t.skpbh;
            fpkj025.jym = t.skm;
            fpkj025.bz = t.bz;
            // Only the printing path builds printDoc; an instance made with isView true is for
            // GetImage alone, and Print would then have no document to print.
            if (isView == false)
            { 
                printDoc = new PrintDocument();
                printDoc.PrintController = new StandardPrintController();
                printDoc.PrinterSettings.PrinterName = printName;
                printDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);

                printDoc.DefaultPageSettings.Margins.Top = 0;
                printDoc.DefaultPageSettings.Margins.Left = 0;
                
            }
        }

        /// <summary>
        /// Draws the layout straight onto the given bitmap and returns that same bitmap; because
        /// PrintData sets the page unit to millimetres, positions scale with the bitmap's
        /// resolution.
        /// </summary>
        public Bitmap GetImage(Bitmap image)
        {
            Graphics g = Graphics.FromImage(image);
            this.PrintData(g);

            return image;
        }
        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            this.PrintData(e.Graphics);
        }
        /// <summary>
        /// 打印
        /// </summary>
        public override void Print()
        {
            printDoc.Print();
            
        }
        public override void PrintData(Graphics g)
        {
            this.CurrentGraphics = g;
            Dictionary<SizeF, string> PointImageDic = instertDic(fpkj025);
            foreach (KeyValuePair<SizeF, string> p in PointImageDic)
            {
                this.pos.X = p.Key.Width;
                this.pos.Y = p.Key.Height;

                g.PageUnit = GraphicsUnit.Millimeter;

                DrawString(p.Value);
            }

        }
        /// <summary>
        /// Skips null text. The line count is the measured width divided by Width, rounded up: text
        /// measuring 170 mm against 80 gives 2 whole lines plus a remainder, so 3, and the box is
        /// 80 mm wide and three line heights tall so the text wraps inside it.
        /// </summary>
        private void DrawString(string msg)
        {
            if (msg != null)
            {
                SizeF sz = CurrentGraphics.MeasureString(msg, font);

                int lines = (int)(sz.Width / Width);
                lines += (sz.Width % Width > 0 ? 1 : 0);

                RectangleF rect = new RectangleF();
                rect.X = pos.X;
                rect.Y = pos.Y;
                rect.Width = Width;
                rect.Height = lines * (int)sz.Height;
                using (SolidBrush sb = new SolidBrush(Color.Black))
                {
                    CurrentGraphics.DrawString(msg, font, sb, rect);
                }
                pos.Y += lines * sz.Height;
            }

        }

        /// <summary>
        /// Returns text keyed by position, with the key's Width as x and its Height as y, in
        /// millimetres. Header fields sit at fixed places; item rows begin at Y + 55 and step 4 mm,
        /// followed by totals, check code and remark. Keys must be unique, since Dictionary.Add
        /// throws ArgumentException on a repeated position.
        /// </summary>
        private Dictionary<SizeF, string> instertDic(Jsfp025Mode jsfp025Mode)
        {
       
            Dictionary<SizeF, string> PointImageDic = new Dictionary<SizeF, string>();

            PointImageDic.Add(new SizeF(X + 10, Y + 16), jsfp025Mode.jdhm);
            PointImageDic.Add(new SizeF(X + 48, Y + 16), jsfp025Mode.jqbh);
            PointImageDic.Add(new SizeF(X + 14, Y + 20.5f), jsfp025Mode.xsfmc);
            PointImageDic.Add(new SizeF(X + 16, Y + 29), jsfp025Mode.xhdwsbh);
            PointImageDic.Add(new SizeF(X + 10, Y + 33), jsfp025Mode.kprq);
            PointImageDic.Add(new SizeF(X + 44, Y + 33), jsfp025Mode.sky);
            PointImageDic.Add(new SizeF(X + 14, Y + 37), jsfp025Mode.gfmc);
            PointImageDic.Add(new SizeF(X + 16, Y + 44), jsfp025Mode.ghdwsbh);
            // i counts the item rows used so far; FontSize advances it through ref, so the next
            // item starts below the last line of the previous name.
            int i = 0;    
            foreach (Splb sp in jsfp025Mode.splb)
            {
                PointImageDic.Add(new SizeF(X + 22, Y + 55 + (i * 4)), sp.dj);
                PointImageDic.Add(new SizeF(X + 36, Y + 55 + (i * 4)), sp.sl);
                PointImageDic.Add(new SizeF(X + 54, Y + 55 + (i * 4)), sp.je);
                // A 14-character name fills rows i, i+1 and i+2 with 6, 6 and 2 characters, which
                // leaves i three higher.
                PointImageDic = FontSize(PointImageDic, sp.xm, ref i);  
            }
            PointImageDic.Add(new SizeF(X + 16, Y + 119), jsfp025Mode.hjjexx);
            PointImageDic.Add(new SizeF(X + 16, Y + 124), jsfp025Mode.hjjedx);
            PointImageDic.Add(new SizeF(X + 10, Y + 128), jsfp025Mode.jym);
            // The remark is anchored on 119, the row of the numeric total, and grows upward from
            // there in 4 mm steps at x = 0.
            PointImageDic = BZ(PointImageDic, jsfp025Mode.bz, 119);
            return PointImageDic;
        }

        /// <summary>
        /// Splits a name into 6-character pieces, one per row at x = 0, recursing on the rest and
        /// bumping i for every row.
        /// </summary>
        private Dictionary<SizeF, string> FontSize(Dictionary<SizeF, string> dic, string xm, ref int i)
        {
            Dictionary<SizeF, string> GoodsDic = dic;
            // An empty name adds nothing and does not advance i.
            if (xm.Length == 0)
            {

                return GoodsDic;
            }
            else if (xm.Length > 6)
            {
                int newlen = xm.Length;
                GoodsDic.Add(new SizeF(X + 0f, Y + 55 + (i * 4)), xm.Substring(0, 6));
                i++;
                return FontSize(GoodsDic, xm.Substring(6, newlen - 6), ref i);
            }
            else
            {
                GoodsDic.Add(new SizeF(X + 0, Y + 55 + (i * 4)), xm);
                i++;
                return GoodsDic;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="xm"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private Dictionary<SizeF, string> BZ(Dictionary<SizeF, string> dic, string xm, float y)
        {
            Dictionary<SizeF, string> GoodsDic = dic;
            // Remark lines are placed from the end backwards: each call writes the last piece one
            // row (4 mm) above y, then recurses on the text before it with y lowered by 4.
            if (string.IsNullOrEmpty(xm))
            {
                return GoodsDic;
            }
            else if (xm.Length > 20)
            {
                int newlen = xm.Length;
                // Trace for 45 characters at y = 119: the 5-character tail goes to Y + 115, the
                // next 20 to Y + 111 and the first 20 to Y + 107, so the remark reads top to
                // bottom in order.
                if (xm.Length % 20 != 0)
                {
                    int one = xm.Length % 20;
                    GoodsDic.Add(new SizeF(X + 0, Y + (y - 4)), xm.Substring(newlen - one, one));
                    return BZ(GoodsDic, xm.Substring(0, newlen - one), y - 4);
                }
                else
                {
                    GoodsDic.Add(new SizeF(X + 0, Y + (y - 4)), xm.Substring(newlen - 20, 20));
                    return BZ(GoodsDic, xm.Substring(0, newlen - 20), y - 4);
                }
                
            }
            else
            {
                GoodsDic.Add(new SizeF(X + 0, Y + y - 4), xm);
                return GoodsDic;
            }
        }
        /// <summary>
        /// Spells an amount in Chinese capital numerals with units. Integer digits are read left to
        /// right and each nonzero digit is followed by its place unit from dw; a run of zeros
        /// writes one 零, and a zero run in the 万 or 亿 group writes that group unit first. Zero
        /// returns 零 alone.
        /// </summary>
        private string SwitchCapital(double je)
        {
            //参数验证
            string[] hz = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖", "拾" };
            string[] dw = { "元", "拾", "佰", "仟", "万", "拾", "佰", "仟", "亿", "拾", "佰", "仟", "万" };//字符位置
            string[] dw2 = { "角", "分" };//小数位置
            if (je == 0) return hz[0];
            bool sign = false;//判断有否小数位
            string str;
            string str2 = "", vs = "";//vs整数, str2小数部分
            string rstr = "";//返回值  
            str = je.ToString();
            vs = str;
            if (vs.Contains("."))
            {
                str = Math.Round(je, 2).ToString();

                vs = str.Substring(0, str.IndexOf("."));
                str2 = str.Substring(str.IndexOf(".") + 1, str.Length - str.IndexOf(".") - 1);
                sign = true;
            }
            //有否小数部分

            bool noZero = false;

            for (int i = 0; i < vs.Length; i++)
            {
                int j = int.Parse(vs.Substring(i, 1));
                //从左向右取0-9
                if (j != 0)
                {
                    rstr += hz[j] + dw[vs.Length - i - 1];//0-9所对应的汉字+代表单位
                    noZero = false; //如果非0，则重置零判断标记
                }
                else if (j == 0)//遇见0.如果右边一位亦是零，则跳过（零….零），但须判断是否为零亿....零万...零元
                {
                    if (!noZero && vs.Length != i + 1)
                    {
                        //零万....零元
                        if (vs.Length - i - 1 >= 4 && vs.Length - i - 1 <= 6)
                        {
                            // Places 4 to 6 lie in the 万 group: 100005 reads 壹拾, then the zero at
                            // place 4 writes 万零, the three zeros after it are skipped and 5 gives
                            // 伍元, so 壹拾万零伍元整.
                            rstr += dw[4] + hz[0];
                        }
                        else if (vs.Length - i - 1 > 7)
                        {
                            rstr += dw[8] + hz[0];
                        }
                        else
                        {
                            rstr += hz[0];
                        }
                    }

                    noZero = true;//将零判断标记置为真                    

                    if (vs.Length == i + 1)
                    {
                        rstr += dw[vs.Length - i - 1];
                    }
                }
            }

            //验证是否0.00 或者整数
            if (vs.Length > 2)
            {
                // When the integer part ends in zeros, the loop has left one 零 before the
                // unit; this drops it. Example 100: 壹佰零元 becomes 壹佰元, then 壹佰元整.
                if (rstr.EndsWith(hz[0] + dw[0]))
                {
                    rstr = rstr.Remove(rstr.Length - 2, 1);
                }
            }
            #region  转换小数位
            if (!sign)
            {
                return rstr + "整";//验证是否有小数位
            }
            else
            {
                for (int i = 0; i < str2.Length; i++)
                {
                    // Each fraction digit is written even when it is zero: 3.05 gives 叁元零角伍分.
                    int j = int.Parse(str2.Substring(i, 1));
                    // Fraction units are counted from the left of the fraction digits; 12.5 gives
                    // 伍角, so the full text is 壹拾贰元伍角.
                    rstr += hz[j] + dw2[i];
                }
                return rstr;
            }
            #endregion
        }
    }
}
