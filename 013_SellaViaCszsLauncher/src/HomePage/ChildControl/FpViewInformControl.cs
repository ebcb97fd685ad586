/*
 * Displays an invoice-count tile made of an image, a caption and a count label. The image and
 * caption are fixed when the tile is constructed. The count is changed afterwards through
 * SetCount.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    /// <summary>
    /// 发票统计控件
    /// </summary>
    public partial class FpViewInformControl : UserControl
    {
        public FpViewInformControl(Image image,string name)
        {
            InitializeComponent();
            this.pictureBox13.Image = image;
            this.fpNameLab.Text = name;

            // DoubleBuffered is protected on Control, so reflection sets it on this control and on
            // its picture box to cut flicker when the transparent tile repaints.
            this.GetType().GetProperty("DoubleBuffered",System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic   ).SetValue(this, true, null);
            this.pictureBox13.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.pictureBox13, true, null);
        }

        /// <summary>
        /// 设置数量
        /// </summary>
        public void SetCount(string count)
        {
            // The string is shown exactly as given, replacing the designer's default of "10".
            this.zpLab.Text = count;
        }
    }
}
