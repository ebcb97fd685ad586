/*
 * Shows one tile per invoice type with its remaining count taken from the disk's purchase data,
 * under a refresh button exposed as FpLoadBtnControl. LoadTaxDiscInfro rebuilds the tiles and keys
 * them by type code, and SetUnKnowState uses that map to set every count to "-".
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Cszs.Launcher.Properties;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    /// <summary>
    /// 税控盘库存发票：每个发票类型一块剩余份数，顶部为刷新按钮
    /// </summary>
    public class SkpFpInfromControl : UserControl
    {
        private FlowLayoutPanel fpPanle = new FlowLayoutPanel { Dock = DockStyle.Fill, BackColor = Color.Transparent };
        private Dictionary<string, FpViewInformControl> fpViews = new Dictionary<string, FpViewInformControl>();

        public SkpFpInfromControl()
        {
            FpLoadBtnControl = new FpLoadBtnControl { Dock = DockStyle.Top };
            Controls.Add(fpPanle);
            // Added after fpPanle, so the button docks to the top first and the flow panel fills
            // the space below it.
            Controls.Add(FpLoadBtnControl);
        }

        /// <summary>
        /// 刷新按钮
        /// </summary>
        public FpLoadBtnControl FpLoadBtnControl { get; private set; }

        /// <summary>
        /// 按当前用户的发票类型显示剩余份数；盘未返回的类型显示 "-"
        /// </summary>
        public void LoadTaxDiscInfro(GpxxJssjcxWarperMode gpxx, List<string> fplxdms)
        {
            fpPanle.Controls.Clear();
            fpViews.Clear();
            foreach (string fplxdm in fplxdms)
            {
                // Every tile uses the same icon; only the short type name from Fplxdm.GetFplxmcJc
                // differs.
                var view = new FpViewInformControl(Resources.专票, Fplxdm.GetFplxmcJc(fplxdm));
                // A null FpGpXxs, or a type with no matching entry, shows "-"; otherwise the tile
                // shows zsyfs, so 25 shows "25".
                FpGpxx fpGpxx = gpxx.FpGpXxs == null ? null : gpxx.FpGpXxs.Find(p => p.fplxdm == fplxdm);
                view.SetCount(fpGpxx == null ? "-" : fpGpxx.zsyfs.ToString());
                fpViews[fplxdm] = view;
                fpPanle.Controls.Add(view);
            }
        }

        /// <summary>
        /// 盘状态未知时份数显示 "-"
        /// </summary>
        public void SetUnKnowState()
        {
            foreach (var view in fpViews.Values)
            {
                view.SetCount("-");
            }
        }
    }
}
