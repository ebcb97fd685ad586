/*
 * Bundles a Windows Forms control, the MyShortcutMode being edited and an EditTypeEnum value for
 * one edit action.
 */
using System.Windows.Forms;

namespace SellaVia.Cszs.Mode.MyShortcut
{
    public class EditMyShortcutMode
    {
        public Control ButtonList { get; set; }

        public MyShortcutMode MyShortcutMode { get; set; }

        public EditTypeEnum EditType { get; set; }
    }
}
