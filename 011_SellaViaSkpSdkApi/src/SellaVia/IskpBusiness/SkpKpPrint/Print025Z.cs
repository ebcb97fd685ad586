/*
 * Lays out one T_Fpkj025 invoice on a printer page for a second form layout. The constructor
 * copies the invoice header and its line items into a Jsfp025Mode and spells the total in capital
 * numerals. A PrintDocument raises PrintPage, and the handler calls PrintData, which draws every
 * field at millimetre positions shifted by the offsets from pm. This layout has no remark field,
 * leaves the page margins as set, and has no bitmap output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SellaVia.SkpSdkApi.DzfpPush;
using System.Drawing.Printing;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System.Windows.Forms;
using System.Drawing;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;

namespace SellaVia.IskpBusiness.SkpKpPrint
{
    public class Print025Z : Base025Print
    {
        public Jsfp025Mode fpkj025 = null;

        /// <summary>
        /// Offsets from pm.zbj and pm.sbj, added to every position in instertDic and FontSize.
        /// </summary>
        private float X = 0;
        private float Y = 0;
        /// <summary>
        /// 新10.2
        /// </summary>
        /// <param name="singleFpkjWarper"></param>
        /// <param name="pm"></param>
        public Print025Z(bool isView, string printName, SingleFpkjWarper singleFpkjWarper, PrinterParameterMode pm)
        {
            this.X = pm.zbj;
            this.Y = pm.sbj;
            // The wrapper must hold a T_Fpkj025 with T_Fpkj025_mx items, or these casts throw
            // InvalidCastException.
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
                // Two-decimal text: a quantity of 2 becomes "2.00".
                sp.dj = Convert.ToDecimal(fpkj025_S.dj).ToString("f2");
                sp.sl = Convert.ToDecimal(fpkj025_S.sl).ToString("f2");
                sp.je = fpkj025_S.je;
                listsp.Add(sp);
            }

            fpkj025.splb = listsp;
            fpkj025.hjjexx = t.hjje;
            fpkj025.hjjedx = SwitchCapital(Convert.ToDouble(t.hjje));
            fpkj025.jym = t.skm;
            fpkj025.jdhm = t.fpdm;
            fpkj025.jqbh = t.skpbh;
            // With isView true no printDoc is built, so Print must not be called on such an
            // instance.
            if (isView == false)
            { 
                printDoc = new PrintDocument();
                printDoc.PrintController = new StandardPrintController();
                printDoc.PrinterSettings.PrinterName = printName;
                printDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
            }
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
        /// <summary>
        /// Each call rebuilds the position map, so a page that is printed again gets identical
        /// output.
        /// </summary>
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
        /// Draws text in a box Width wide and as many lines tall as the measured width needs,
        /// rounded up: 81 mm of text gives 1 whole line plus a remainder, so 2 lines; exactly 80 mm
        /// gives 1.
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
        /// Centres a square image of side wid across Width: with wid 30 and Width 80 it is drawn at
        /// x = 25, and pos.Y then moves past it plus hspace (2), so it ends 32 lower.
        /// </summary>
        private void DrawPic(Image img, float wid)
        {
            CurrentGraphics.DrawImage(img, (Width - wid) / 2, pos.Y, wid, wid);
            pos.Y += wid + hspace;
        }

        /// <summary>
        /// Header fields sit at fixed millimetre places; item rows start at Y + 70.5 and step 4 mm.
        /// Positions are dictionary keys, so each must be unique or Add throws ArgumentException.
        /// </summary>
        public Dictionary<SizeF, string> instertDic(Jsfp025Mode jsfp025Mode)
        {
            Dictionary<SizeF, string> PointImageDic = new Dictionary<SizeF, string>();

            PointImageDic.Add(new SizeF(X + 16.25f, Y + 17.5f), jsfp025Mode.jdhm);
            PointImageDic.Add(new SizeF(X + 16.25f, Y + 21.5f), jsfp025Mode.jqbh);
            PointImageDic.Add(new SizeF(X + 19, Y + 26f), jsfp025Mode.xsfmc);
            PointImageDic.Add(new SizeF(X + 21.5f, Y + 37.5f), jsfp025Mode.xhdwsbh);
            PointImageDic.Add(new SizeF(X + 16, Y + 41.5f), jsfp025Mode.kprq);
            PointImageDic.Add(new SizeF(X + 14, Y + 46), jsfp025Mode.sky);
            PointImageDic.Add(new SizeF(X + 18.5f, Y + 50), jsfp025Mode.gfmc);
            PointImageDic.Add(new SizeF(X + 21, Y + 62.5f), jsfp025Mode.ghdwsbh);
            int i = 0;

            foreach (Splb sp in jsfp025Mode.splb)
            {
                // Price, quantity and amount use the item's first row, at x offsets 16, 32 and 42.
                PointImageDic.Add(new SizeF(X + 16, Y + 70.5f + (i * 4)), sp.dj); 
                PointImageDic.Add(new SizeF(X + 32, Y + 70.5f + (i * 4)), sp.sl);
                PointImageDic.Add(new SizeF(X + 42, Y + 70.5f + (i * 4)), sp.je); 
                // FontSize writes the name in 6-character rows and advances i past them; for
                // example, a 7-character name takes rows i and i+1.
                PointImageDic = FontSize(PointImageDic, sp.xm, ref i);  
            }


            PointImageDic.Add(new SizeF(X + 16, Y + 120), jsfp025Mode.hjjexx);
            PointImageDic.Add(new SizeF(X + 16, Y + 123.5f), jsfp025Mode.hjjedx);
            PointImageDic.Add(new SizeF(X + 14, Y + 129), jsfp025Mode.jym); 
            return PointImageDic;
        }

        /// <summary>
        /// Spells an amount in capital numerals: each nonzero integer digit gets its place unit
        /// from dw, the first zero of a run writes 零 (preceded by 万 or 亿 when that zero sits in
        /// those groups), and fraction digits take 角 and 分. Zero returns 零 alone.
        /// </summary>
        public string SwitchCapital(double je)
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
            // A fraction exists only if the plain ToString output has a dot; 12.34 then splits
            // into vs 12 and str2 34, which gives 壹拾贰元叁角肆分.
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
                            rstr += dw[4] + hz[0];
                        }
                        else if (vs.Length - i - 1 > 7)
                        {
                            // 1000000005 shows the 亿 case: 壹拾, then the zero at place 8 writes 亿零,
                            // the remaining zeros are skipped and 5 gives 伍元, so 壹拾亿零伍元整.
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
                // Drops the 零 left before 元 when the integer part ends in zeros: 2000 first builds
                // 贰仟零元, becomes 贰仟元, and is returned as 贰仟元整.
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
                    int j = int.Parse(str2.Substring(i, 1));
                    rstr += hz[j] + dw2[i];
                }
                return rstr;
            }
            #endregion
        }

        /// <summary>
        /// Splits a name into 6-character rows at x = 0, recursing on the remainder; an empty name
        /// still takes one row with empty text and advances i.
        /// </summary>
        private Dictionary<SizeF, string> FontSize(Dictionary<SizeF, string> dic, string xm, ref int i)
        {
            Dictionary<SizeF, string> GoodsDic = dic;
            if (xm.Length > 6)
            {
                int newlen = xm.Length;
                GoodsDic.Add(new SizeF(X + 0, Y + 70.5f + (i * 4)), xm.Substring(0, 6));
                i++;
                return FontSize(GoodsDic, xm.Substring(6, newlen - 6), ref i);
            }
            else
            {
                GoodsDic.Add(new SizeF(X + 0, Y + 70.5f + (i * 4)), xm);
                i++;
                return GoodsDic;
            }
        }
    }
}
