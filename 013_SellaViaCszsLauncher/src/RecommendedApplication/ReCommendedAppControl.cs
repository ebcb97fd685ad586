/*
 * Home-page panel listing the recommended apps delivered by the LoadAppReCommadApp event. Each
 * event clears the panel and adds one flat 90×90 button per app. A button shows the app's name, a
 * 48×48 copy of its local image when that file exists, and its description as a tooltip, and a
 * click opens its detail URL.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Launcher.Properties;
using SellaVia.Cszs.Mode.RecommendedApplication;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.GDISkin.ControlCommHelper;
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Launcher.RecommendedApplication
{
    /// <summary>
    /// 首页推荐应用：服务端推荐的应用，点击打开应用详情网址
    /// </summary>
    public class ReCommendedAppControl : ChildContentPanle, ISubscriberLoadAppReCommadApp, SellaVia.CommonPluginCore.Core.IRegisterEvent
    {
        private FlowLayoutPanel appPanle = new FlowLayoutPanel { Dock = DockStyle.Fill, BackColor = Color.White, AutoScroll = true, Padding = new Padding(10) };

        public ReCommendedAppControl()
        {
            ContentPanle.Controls.Add(appPanle);
            InitiControl(Color.FromArgb(239, 119, 94), "推荐应用", Resources.小图标_公告);
        }

        public void HandleLoadAppReCommadApp(object sender, EventBrokerArgs<List<AppMode>> eventArgs)
        {
            List<AppMode> apps = eventArgs.Data.Message;
            InvokeHelper.InvokeAction(this, () =>
            {
                // Clearing first means a repeated event replaces the buttons instead of appending
                // to them.
                appPanle.Controls.Clear();
                foreach (AppMode app in apps)
                {
                    Button appBtn = new Button { Size = new Size(90, 90), Text = app.name, Tag = app, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.BottomCenter,
                        ImageAlign = ContentAlignment.TopCenter, Cursor = Cursors.Hand };
                    appBtn.FlatAppearance.BorderSize = 0;
                    // With no path, or a path to a missing file, the button shows text only.
                    if (!string.IsNullOrEmpty(app.ImgPanth) && File.Exists(app.ImgPanth))
                    {
                        // The image is copied into a new 48×48 bitmap, so disposing the loaded
                        // image releases the lock Image.FromFile holds on the file.
                        using (Image img = Image.FromFile(app.ImgPanth)) appBtn.Image = new Bitmap(img, 48, 48);
                    }
                    // Each button gets its own ToolTip instance.
                    new ToolTip().SetToolTip(appBtn, app.appjs);
                    appBtn.Click += (s, e) =>
                    {
                        // With an empty detail URL, the click does nothing.
                        if (!string.IsNullOrEmpty(app.appxqurl)) ProcessHelper.StartOpenUrl(app.appxqurl);
                    };
                    appPanle.Controls.Add(appBtn);
                }
            });
        }
    }
}
