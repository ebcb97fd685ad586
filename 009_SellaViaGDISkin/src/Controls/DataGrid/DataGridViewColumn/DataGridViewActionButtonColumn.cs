/*
 * Defines a grid column whose cells are copied from the action-button cell passed to its
 * constructor. It also defines a cell subclass that swaps in its own four button images.
 */
using SellaVia.GDISkin.Resource;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SellaVia.GDISkin.Controls.DataGrid.DataGridViewColumn {
    public class DataGridViewActionButtonColumn : System.Windows.Forms.DataGridViewColumn {
        /// <summary>
        /// 按钮的宽度default = 90
        /// </summary>
        public int ButtonWide = 90;
        /// <summary>
        /// 按钮的高度default = 20
        /// </summary>
        public int ButtonHeight = 20;


        /// <summary>
        /// The given cell becomes the template the grid copies for each new row. The header text is
        /// set here, and callers can still change it afterwards.
        /// </summary>
        public DataGridViewActionButtonColumn(DataGridViewActionButtonCell cell) {
            this.CellTemplate = cell;
            this.HeaderText = "操作";
        }
    }



    #region  下载一个按钮


    public class DataGridViewDownButtonCell : DataGridViewActionButtonCell {
        /// <summary>
        /// Replaces the two inherited image pairs with images loaded by key.
        /// </summary>
        public DataGridViewDownButtonCell() {
            this.ImageModify=AssemblyHelper.GetGrideViewBtnImage("view");
            this.ImageModify2=AssemblyHelper.GetGrideViewBtnImage("view1");
            this.ImageDelete=AssemblyHelper.GetGrideViewBtnImage("down");
            this.ImageDelete2=AssemblyHelper.GetGrideViewBtnImage("down1");
        }
    }
    #endregion
}
