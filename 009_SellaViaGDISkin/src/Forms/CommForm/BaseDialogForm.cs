/*
 * Turns the skinned base form into a dialog with a white title label in the left title area and no
 * maximize, minimize or taskbar entry.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Forms.CommForm
{
    /// <summary>
    /// 对话框皮肤窗体，标题栏左侧显示标题 titleLab
    /// </summary>
    public class BaseDialogForm : SellaVia.GDISkin.Forms.GdiForm.BaseForm
    {
        public Label titleLab;

        public BaseDialogForm()
        {
            titleLab = new Label
            {
                Name = "titleLab",
                AutoSize = true,
                BackColor = Color.Transparent,
                ForeColor = Color.White,
                Font = new Font("微软雅黑", 12F),
                Location = new Point(12, 12)
            };
            leftToolPanle.Controls.Add(titleLab);
            // These setters do not re-pack the title-bar boxes; the base form's OnLoad applies
            // them.
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }
    }
}
