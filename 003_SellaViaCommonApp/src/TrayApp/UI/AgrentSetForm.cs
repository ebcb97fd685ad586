/*
 * Lets the user pick a mode from a drop-down and stores it in the shared AgrentManagerMode
 * singleton. The constructor loads the saved configuration, binds the list from
 * AgrentHelper.GetHttpFtpMode, and preselects the stored mode; the save button writes the choice
 * back to file and closes the form.
 */
using SellaVia.CommonApp.CommonApp;
using SellaVia.Common.Util;
using SellaVia.Common.Util.Helpers;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.GDISkin.Helper;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace SellaVia.CommonApp.TrayApp.UI
{
    public partial class AgrentSetForm : BaseForm
    {
        
        List<AgrentConfigMode> AgrentItems = null;
        public AgrentSetForm()
        {
            InitializeComponent();
            var mode = AgrentManagerMode.GetSingleton();
            // The file must be loaded before AgrentCfg is read below, so the preselected item
            // reflects the stored mode.
            mode.LoadFile();
            this.dzfpPrintComb.DataSource = AgrentHelper.GetHttpFtpMode();
            this.dzfpPrintComb.DisplayMember = "Name";
            this.dzfpPrintComb.ValueMember = "Value";
            dzfpPrintComb.SelectedIndex = 0;
            ComBoxHelper.SetComboxIndex(dzfpPrintComb, mode.AgrentCfg.AgrentMode.ToString());
            this.SetLocationCenter();
        }
        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // The selected item's Value is converted to an int for AgrentMode, then persisted by
            // SaveFile; the message tells the user a restart is needed.
            AgrentManagerMode.GetSingleton().AgrentCfg.AgrentMode= Convert.ToInt32(ComBoxHelper.GetSelectComBoxMode(dzfpPrintComb).Value);
            AgrentManagerMode.GetSingleton().SaveFile();
            NotifacionHelper.SellaViaMessageBox(this, "保存成功，请手动关闭程序后生效！");
            this.Close();
        }
        
        
        private void PuginPanle_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
