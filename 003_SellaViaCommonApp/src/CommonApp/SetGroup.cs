/*
 * Switches a Grouper panel between a selected look, with a 2-pixel blue border and blue text, and
 * an unselected look, with a 1-pixel silver border and black text.
 */
using System.Drawing;
using SellaVia.GDISkin.Controls.PanelControl;

namespace SellaVia.CommonApp.CommonApp
{
    public class SetGroup
    {
        private Grouper _grouper = null;
        /// <summary>
        /// Both methods change only this panel's border and text styling.
        /// </summary>
        public SetGroup(Grouper grouper)
        {
            _grouper = grouper;
        }

        /// <summary>
        /// 设置选中分组
        /// </summary>
        public void SetSelectGroup()
        {
            _grouper.BorderColor = Color.FromArgb(50, 156, 255);
            _grouper.BorderThickness = 2.0f;
            _grouper.ForeColor = Color.FromArgb(50, 156, 255);
        }

        public void SetUnSelectGroup()
        {
            _grouper.BorderColor = Color.Silver;
            _grouper.BorderThickness = 1.0f;
            _grouper.ForeColor = Color.Black;
        }
    }
}
