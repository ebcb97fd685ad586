/*
 * A refresh button control: clicking its image button runs whatever LoadAction callback the owner
 * has assigned.
 */
using System;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    /// <summary>
    /// 刷新按钮控件
    /// </summary>
    public partial class FpLoadBtnControl : UserControl
    {

        /// <summary>
        /// 刷新按钮控件
        /// </summary>
        public FpLoadBtnControl()
        {
            InitializeComponent();
        }

        private void fpglBtn_Click(object sender, EventArgs e)
        {
            // LoadAction is optional, so a click does nothing when no owner has assigned it.
            if (this.LoadAction != null) {
                LoadAction();
            }
        }
    }
}
