using System.Drawing;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System.Drawing.Printing;
using SellaVia.SkpSdkApi.DzfpPush;

namespace SellaVia.IskpBusiness.SkpKpPrint
{
    /// <summary>
    /// Base for roll invoice printers. pos is the current drawing point and Width the wrap width;
    /// both are read in the unit of the Graphics page, which the subclasses set to millimetres.
    /// </summary>
    public abstract class Base025Print
    {
        public PrintDocument printDoc;
        public PointF pos;
        public Graphics CurrentGraphics;
        /// <summary>
        /// 字体
        /// </summary>
        public Font font = new Font("宋体", 8f);

        /// <summary>
        /// 纸张宽度单位mm每行最大宽度
        /// </summary>
        public float Width = 80f;

        /// <summary>
        /// 横向间距
        /// </summary>
        public int hspace = 2;
        /// <summary>
        /// 打印
        /// </summary>
        public abstract void Print();
        /// <summary>
        /// 打印数据
        /// </summary>
        /// <param name="g"></param>
        public abstract void PrintData(Graphics g);
    }

}
