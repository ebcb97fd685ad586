/*
 * Dialog listing every configured app, all checked at the start; on OK the checked apps are
 * collected into SelectApps and the dialog result becomes OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.GDISkin.Forms.GdiForm;

namespace SellaVia.CommonApp.SellaViaToolControl
{
    /// <summary>
    /// 选择要发布的应用
    /// </summary>
    public class SelectPublishAppForm : BaseForm
    {
        public List<UpdateAppConfigMode> SelectApps { get; private set; }

        public SelectPublishAppForm(PublishAppConfig publishAppConfig)
        {
            SelectApps = new List<UpdateAppConfigMode>();
            Text = "选择发布应用";
            ClientSize = new Size(360, 320);
            MaximizeBox = MinimizeBox = false;
            leftToolPanle.Controls.Add(new Label { Text = Text, ForeColor = Color.White, AutoSize = true, Location = new Point(12, 14), Font = new Font("微软雅黑", 11F) });
            // DisplayMember shows each app by its SoftName; the items are the UpdateAppConfigMode
            // objects themselves, so checked items can be cast back.
            var appList = new CheckedListBox { Name = "appList", Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "SoftName" };
            foreach (var app in publishAppConfig.UpdateAppConfigs) appList.Items.Add(app, true);
            var okBtn = new Button { Name = "okBtn", Text = "确定", Dock = DockStyle.Bottom, Height = 32 };
            okBtn.Click += (s, e) =>
            {
                // Closing any other way leaves SelectApps empty and the result not OK, so callers
                // should check the result first.
                foreach (UpdateAppConfigMode app in appList.CheckedItems) SelectApps.Add(app);
                DialogResult = DialogResult.OK;
            };
            PuginPanle.Controls.Add(appList);
            PuginPanle.Controls.Add(okBtn);
            SetLocationCenter();
        }
    }
}
