/*
 * A small topmost window near the mouse that fetches a QR code image and a name from the server
 * and shows them; clicking the image closes it. The request carries the PC's GUID and the tax
 * office code of the logged-in disk, or the last address from the config when no disk registration
 * is loaded. The call runs on a thread-pool thread, and the result or a failure text is put on the
 * form through InvokeHelper.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Business.HttpSysData;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    /// <summary>
    /// 微信公众号二维码：按当前税务机关从服务端取二维码，点击关闭
    /// </summary>
    public class WeixinQrcodeForm : Form
    {
        private PictureBox ewmPb = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Cursor = Cursors.Hand };
        private Label qymcLab = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleCenter, Text = "正在获取二维码..." };

        public WeixinQrcodeForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = "关注微信公众号";
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(220, 250);
            // Opens 10 pixels to the right of and below the cursor.
            Location = new Point(Control.MousePosition.X + 10, Control.MousePosition.Y + 10);
            BackColor = Color.White;
            Controls.Add(ewmPb);
            Controls.Add(qymcLab);
            ewmPb.Click += (s, e) => Close();
            var skpLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            var request = new FollowWxEwmRequestMode
            {
                pcGuid = ConfigBusiness.GetPcGuidParam(),
                swjgdm = skpLogin != null && skpLogin.RegSkpxx != null ? skpLogin.RegSkpxx.swjgdm : ConfigBusiness.GetLastAddress()
            };
            ThreadPool.QueueUserWorkItem(a =>
            {
                var reply = new DoFollowWxEwm(request).SendRequest() as FollowWxEwmReplyWarper;
                // The data is decoded only when the reply reports success.
                if (reply != null && reply.result) reply.DecodeData();
                // The hover window may close before the reply comes.
                try
                {
                    InvokeHelper.InvokeAction(this, () =>
                    {
                        // A missing reply, a failure flag, or null or empty data all show the
                        // failure text. msg is appended only when a reply exists, as "获取二维码失败："
                        // followed by msg.
                        if (reply == null || !reply.result || reply.data == null || reply.data.Count == 0)
                        {
                            qymcLab.Text = "获取二维码失败" + (reply == null ? "" : "：" + reply.msg);
                            return;
                        }
                        // Only the first entry is shown.
                        ewmPb.Image = ImageHelper.GetImageFormBase64Str(reply.data[0].ewm);
                        qymcLab.Text = reply.data[0].qymc;
                    });
                }
                catch (InvalidOperationException)
                {
                }
            });
        }
    }
}
