/*
 * Creates one panel docked to the top and adds it in the base constructor, before any subclass
 * constructor body runs, so subclasses can fill it at once.
 */
using System.Windows.Forms;

namespace SellaVia.CommonApp.CommonApp
{
    /// <summary>
    /// 设置项控件基类：子类把分组框放进 setContentPanle
    /// </summary>
    public class SetItemBaseControl : UserControl
    {
        protected Panel setContentPanle;

        public SetItemBaseControl()
        {
            setContentPanle = new Panel { Name = "setContentPanle", Dock = DockStyle.Top };
            Controls.Add(setContentPanle);
        }
    }
}
