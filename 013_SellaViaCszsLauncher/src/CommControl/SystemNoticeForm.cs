/*
 * Shows one notification as a dialog. A URL notification that has an address is shown as a web
 * page; any other notification shows its text read-only. The footer shows the publish time and the
 * notice's place in a batch. The form registers with the plugin host's event broker when built and
 * unregisters when closed. Between those two points, confirming raises SystemNoticeSureNoticeEvent
 * with the user and notification and then ends the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.Util.Mode;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.GDISkin.Forms.CommForm;

namespace SellaVia.Cszs.Launcher.CommControl
{
    /// <summary>
    /// 消息通知窗口：网页通知显示网址，其余显示正文；确定后发布 SystemNoticeSure
    /// </summary>
    public class SystemNoticeForm : BaseDialogForm, IPublisherSystemNoticeSure
    {
        private NotifactionMode _notifaction;
        private UserLoginMode _userLogin;

        /// <summary>
        /// For a single notice, shown as 1/1.
        /// </summary>
        public SystemNoticeForm(NotifactionMode notifaction, UserLoginMode userLogin) : this(notifaction, 1, 1, userLogin)
        {
        }

        public SystemNoticeForm(NotifactionMode notifaction, int index, int count, UserLoginMode userLogin)
        {
            _notifaction = notifaction;
            _userLogin = userLogin;
            // An empty subject falls back to FormAddress.
            titleLab.Text = string.IsNullOrEmpty(notifaction.Subject) ? notifaction.FormAddress : notifaction.Subject;
            Size = new Size(640, 460);
            Control body;
            // IsUrl with an empty address falls back to the text body.
            if (notifaction.IsUrl && !string.IsNullOrEmpty(notifaction.Url))
            {
                var browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
                browser.Navigate(notifaction.Url);
                body = browser;
            }
            else
            {
                body = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, TabStop = false, BackColor = Color.White, ScrollBars = ScrollBars.Vertical, Text = notifaction.Body };
            }
            Panel botPanel = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button sureBtn = new Button { Text = "确定", Location = new Point(530, 8) };
            sureBtn.Click += SureBtn_Click;
            // Example: the second of five notices shows the time followed by "2/5".
            botPanel.Controls.Add(new Label { Text = notifaction.PublishTime.ToString("yyyy-MM-dd HH:mm") + "    " + index + "/" + count, AutoSize = true, Location = new Point(12, 13) });
            botPanel.Controls.Add(sureBtn);
            // body is added before botPanel, so the bottom bar docks first and the body fills what
            // is left.
            PuginPanle.Controls.Add(body);
            PuginPanle.Controls.Add(botPanel);
            // The focus starts on 确定: the read-only body takes no caret, which Mono's X11 driver shares between the
            // window's thread and the worker threads these notices are shown on.
            AcceptButton = sureBtn;
            // Registers this form with the plugin host's broker; OnFormClosed removes it again, so
            // a form that is built must also be closed to be unregistered.
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(this);
            SetLocationCenter();
        }

        public event EventHandler<EventBrokerArgs<UseNotifactionMode>> SystemNoticeSureNoticeEvent;

        private void SureBtn_Click(object sender, EventArgs e)
        {
            // The null check covers a form with no subscribers; the event is raised before setting
            // DialogResult closes the modal dialog.
            if (SystemNoticeSureNoticeEvent != null)
            {
                SystemNoticeSureNoticeEvent(this, new EventBrokerArgs<UseNotifactionMode>(new MessageData<UseNotifactionMode>(new UseNotifactionMode(_userLogin, _notifaction))));
            }
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            StartFormPluginHost.GetSingleton().UnRegisterPluginEventBroker(this);
            base.OnFormClosed(e);
        }
    }
}
