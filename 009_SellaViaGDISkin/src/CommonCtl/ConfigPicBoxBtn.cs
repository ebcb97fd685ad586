/*
 * A picture box that draws two short text labels side by side and colours each one from hover
 * flags that other code sets. The flags are public fields read only in OnPaint, so whoever changes
 * them must also make the control repaint for the new colours to show. IsMoveIn takes precedence:
 * while it is false, both labels stay grey whatever the side flags say.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SellaVia.GDISkin.Controls.ButtonControl;
namespace SellaVia.GDISkin.CommonCtl
{
    public class ConfigPicBoxBtn : PictureBox
    {
        /// <summary>
        /// 设置主要按钮
        /// </summary>
        public OfficeButton MainBtn { get; set; }
         /// <summary>
         /// One font shared by both labels, created per instance.
         /// </summary>
         private Font font = new Font("宋体", 10);
        /// <summary>
        /// 是否在左按钮上移动
        /// </summary>
        public bool IsMoveInleft = false;
        /// <summary>
        /// 是否在右按钮上移动
        /// </summary>
        public bool IsMoveInright = false;
        /// <summary>
        /// 是否在控件上移动
        /// </summary>
        public bool IsMoveIn = false;
        /// <summary>
        /// Starts empty, so a label that is never set draws nothing.
        /// </summary>
        private string _leftBtnName = "";
       /// <summary>
       /// 左按钮文字
       /// </summary>
        public string LeftBtnName
        {
            set { _leftBtnName = value; }
            get { return _leftBtnName; }
        }
        private string _rightBtnName = "";
        /// <summary>
        /// 右按钮文字
        /// </summary>
        public string RightBtnName
        {
            set
            {
                _rightBtnName = value;
            }
            get
            {
                return _rightBtnName;
            }
        }

        public ConfigPicBoxBtn()
        {          
            InitializeComponent();
        }

        /// <summary>
        ///  左按钮，右按钮名称
        /// </summary>
        /// <param name="leftBtnName"></param>
        /// <param name="rightBtnName"></param>
        public ConfigPicBoxBtn(string leftBtnName, string rightBtnName)
        {

            InitializeComponent();
            LeftBtnName = leftBtnName;        
            RightBtnName = rightBtnName;
        
        }

        // container
        public ConfigPicBoxBtn(IContainer container)
        {

            // Registers the control with the designer container before components is created.
            container.Add(this);

            InitializeComponent();

        }
        /// <summary>
        /// 获取当前鼠标的位置
        /// </summary>
        /// <returns></returns>
        public Point GetMousePoint()
        {
            
             // Control.MousePosition is in screen coordinates, not relative to this control;
             // convert with PointToClient if needed.
             return Control.MousePosition;
            
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

             Color colorl = Color.FromArgb(102, 102, 102);
             Color colorl2 = Color.FromArgb(102,102,102);
            // For example, IsMoveIn true and IsMoveInleft true gives a white left label and a blue
            // right label.
            if (!IsMoveIn)
            {
                colorl = Color.FromArgb(102, 102, 102);
                 colorl2 = Color.FromArgb(102, 102, 102);
            }
            else if (IsMoveInleft) //移到左按钮   blue   white
            {

                 colorl = Color.White;
                 colorl2 = Color.FromArgb(50, 156, 255);
            }
            else if (IsMoveInright) //移到右按钮   blue   white
            {
                colorl = Color.FromArgb(50, 156, 255);
                colorl2 = Color.White;
            
            }
            else // 都不移动
            {
                // Pointer inside the control but over neither label: both labels turn blue.
                colorl = Color.FromArgb(50, 156, 255);
                colorl2 = Color.FromArgb(50, 156, 255);            
            }
            using (SolidBrush brush = new SolidBrush( colorl ))
            using (SolidBrush brush2 = new SolidBrush(colorl2))
            {
                // Positions are fixed at x 3 and x 36 rather than measured, so a left label wider
                // than about 33 pixels runs into the right one.
                g.DrawString(LeftBtnName, font, brush, 3, 4);
                g.DrawString(RightBtnName, font, brush2, 36, 4);
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container that InitializeComponent creates.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

       

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.

        /// </summary>

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
