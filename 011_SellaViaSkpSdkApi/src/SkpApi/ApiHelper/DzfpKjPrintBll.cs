/*
 * Lays out a 56 mm receipt for one T_Fpkj026 invoice, measured in millimetres. It draws a centred
 * bold name, the issue time, one line per detail item with its amount, a wrapped notice, a centred
 * image and a closing line. The PointF cursor pos moves down after every draw, so the helpers must
 * run in the order PrintTradingData calls them. The drawing goes to the printer through PrintPage,
 * or to any Graphics the caller passes when isView is true.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    public class DzfpKjPrintBll
    {
        private PrintDocument printDoc;//打印单据
        /// <summary>
        /// Drawing cursor in millimetres. X stays at 0.5 for text, and Y grows with each element
        /// drawn.
        /// </summary>
        public PointF pos;
        private Graphics g;
        private string _nsrmc;
        private Image _image;

        private Font font = new Font("宋体", 10);//发票打印宋体10
        public float Width = 56;//打印宽度56mm

        private T_Fpkj026 fpItem = null;
        private List<T_Fpkj026_mx> fpFyxms = null;

        private int picWidth = 30;

        private int hspace = 2;

        /// <summary>
        /// Items are cast to T_Fpkj026 and T_Fpkj026_mx, so any other type throws
        /// InvalidCastException here. With isView true no PrintDocument is created; only
        /// PrintTradingData may then be used, not Print.
        /// </summary>
        public DzfpKjPrintBll(SingleFpkjWarper fpQueryWarper, bool isView, string printName, string nsrmc, string order_num, Image image)
        {
            fpItem = (T_Fpkj026)fpQueryWarper.FpItem;
            _nsrmc = nsrmc;
            _image = image;

            fpFyxms = new List<T_Fpkj026_mx>();
            foreach (var item in fpQueryWarper.FpFyxms)
            {
                fpFyxms.Add((T_Fpkj026_mx)item);
            }

            if (!isView)
            {
                printDoc = new PrintDocument();
                printDoc.PrinterSettings.PrinterName = printName;
                printDoc.DocumentName = order_num;
                printDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
            }
        }

        void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            PrintTradingData(e.Graphics);

        }

        public void Print()
        {
            printDoc.Print();

        }

        /// <summary>
        /// 打印方法
        /// </summary>
        /// <param name="g"></param>
        public void PrintTradingData(Graphics g)
        {
            if (printDoc != null)
            {
                printDoc.PrintController = new StandardPrintController();//设置不显示打印进度框
            }
            this.g = g;
            // Resets the cursor to the top so each call, such as a printed page or a preview
            // redraw, starts from the beginning.
            pos.X = 0.5f;
            pos.Y = 0;
            // Width 56, picWidth 30 and hspace 2 act as millimetres only because of this unit
            // setting.
            g.PageUnit = GraphicsUnit.Millimeter;//设置面板类型

            //打印抬头
            DrawHead(_nsrmc);
            DrawString(fpItem.kprqsj.ToString("yyyy-MM-dd HH:mm:ss"));

            DrawString("----------------------------");

            foreach (T_Fpkj026_mx sp in fpFyxms)
            {
                DrawString(sp.spmc + "    " + sp.je);
            }
            DrawString("----------------------------");
            string str = "如您需要当日的电子发票，请务必在消费当日申请，收银小票是您获取电子发票的唯一凭证，请妥善保管，请扫描一下二维码";
            SizeF textSize = g.MeasureString(str, font);
            // Height is estimated as single-line width over 56 mm, rounded up, times line height, e.g. 112 mm
            // of text gives 2 lines; this ignores word-wrap loss and may clip.
            float height = (float)System.Math.Ceiling(textSize.Width / Width) * textSize.Height;

            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                g.DrawString(str,
                font, brush, new RectangleF(pos.X, pos.Y, Width, height));
            }

            pos.Y += height + hspace;

            DrawPic(_image, picWidth);

            DrawString("也可以登录网站 www.einvoice.example");


        }

        //绘制抬头
        private void DrawHead(string msg)
        {
            if (msg != null)
            {
                Font headfont = new Font("宋体", 12, FontStyle.Bold);
                SizeF size = g.MeasureString(msg, headfont);
                using (SolidBrush brush = new SolidBrush(Color.Black))
                {
                    // Centres the header on the receipt width; for example, a 40 mm wide name
                    // starts at (56 - 40) / 2 = 8 mm.
                    g.DrawString(msg,
                    headfont, brush, (Width - size.Width) / 2, pos.Y);
                }
                pos.Y += size.Height;

            }
        }

        //绘制字符串
        private void DrawString(string msg)
        {
            if (msg != null)
            {
                SizeF size = g.MeasureString(msg, font);
                // Rows are the measured single-line width divided by Width, rounded up. For
                // example, 70 mm of text gives 1 row plus 1 for the 14 mm remainder, 2 rows. The
                // cursor then moves down by rows times the line height.
                int rows = (int)(size.Width / Width);//打印几行
                rows += (size.Width % Width) > 0 ? 1 : 0;

                RectangleF rectangle = new RectangleF();
                rectangle.X = pos.X;
                rectangle.Y = pos.Y;
                rectangle.Width = Width;
                rectangle.Height = rows * (int)size.Height;
                using (SolidBrush brush = new SolidBrush(Color.Black))
                {
                    g.DrawString(msg,
                    font, brush, rectangle);
                }
                pos.Y += rows * size.Height;
            }
        }
        //绘制Image
        private void DrawPic(Image img, float wid)
        {
            // Draws a square image of side wid centred on the 56 mm width, e.g. a 30 mm image at x
            // = 13. The cursor then moves down by the side plus hspace, here 32 mm.
            g.DrawImage(img, (Width - wid) / 2, pos.Y, wid, wid);
            pos.Y += (wid + hspace);
        }

    }
}
