using System.Globalization;
using System.Windows.Forms;

namespace TestGrideDemo.DataGridViewEditingControl
{
    /// <summary>
    /// 只能输入数字、小数点、分组符与负号的文本框
    /// </summary>
    public class TNumEditBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
            string k = e.KeyChar.ToString();
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && k != nfi.NumberDecimalSeparator && k != nfi.NumberGroupSeparator && k != nfi.NegativeSign)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
