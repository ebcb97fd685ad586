/*
 * Takes a screenshot of a control's screen area to use as its own background, and enables or
 * disables a control together with its direct children. Buttons among the children also get a grey
 * or blue background.
 */
using SellaVia.GDISkin.Controls.DataGrid.DataGridViewColumn;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Helper
{
    public class ControlHelper
    {

        /// <summary>
        /// 截取窗口指定部分作为控件背景
        /// </summary>
        /// <param name="ctl">控件</param>
        /// <param name="parentCtl">控件的父控件</param>
        /// <param name="extendWidth">拉伸的像素宽度（截取的范围扩展宽度为正表示横向扩展，负数表示横向缩小）</param>
        public static void getpic(System.Windows.Forms.Control ctl, System.Windows.Forms.Control parentCtl,int extendWidth)
        {
            //targetimage表示目标图片   
            System.Drawing.Bitmap targetimage = new System.Drawing.Bitmap(ctl.Width+ extendWidth, ctl.Height);
            //创建Graphics对象，此处可理解为在targetimage上作图   
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(targetimage);
            // ctl.Location is relative to the parent's client area, so the parent converts it to
            // screen coordinates for CopyFromScreen; a width of ctl.Width + extendWidth at or
            // below zero makes the Bitmap constructor throw.
            System.Drawing.Point point = parentCtl.PointToScreen(ctl.Location);
            //将屏幕上指定区域的图像画到Graphics中，也就是画到目标区域上，这样就实现了区域拷贝      
            g.CopyFromScreen(point.X,point.Y, 0, 0, new System.Drawing.Size(ctl.Width + extendWidth, ctl.Height));
            //targetimage值即为截取的图片区域   
            ctl.BackgroundImage = targetimage;
        }

        /// <summary>
        /// 设置控件及所包含控件的启用或禁用属性
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="enable">启用？</param>
        public static void UnEnableControl(Control control,bool enable)
        {
            control.Enabled = enable;
            // Only immediate children are visited; deeper descendants keep their own Enabled value
            // but follow their parent's state.
            foreach (Control ctrl in control.Controls)
            {
                if(ctrl is  Button)
                {
                    Button button=(Button)ctrl;
                    button.Enabled = enable;
                    if (!enable)
                    {
                        button.BackColor = System.Drawing.Color.LightGray;
                    }
                    else
                    {
                        // Enabled buttons get the RGB(50,156,255) blue, disabled ones LightGray.
                        button.BackColor = System.Drawing.Color.FromArgb(50,156,255);
                    }
                }
                else
                {
                    ctrl.Enabled = enable;
                }
            }
        }

    }
}
