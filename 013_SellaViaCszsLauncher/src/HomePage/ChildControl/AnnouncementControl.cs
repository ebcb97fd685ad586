/*
 * Shows general messages as a list of read and unread entries. HandleAnnouncementRecently stores
 * the incoming UserMsgMode in userMsg and passes it to LoadData, which rebuilds the list inside an
 * action given to InvokeHelper.InvokeAction. Picking an entry opens it in a modal
 * SystemNoticeForm. If the message was unread, it is flagged read on the cached object, the list
 * is redrawn, the change is saved through BaseMsgBussiness, and ReadMsgRecentEvent is raised.
 * HandleReadTabMsg marks a cached message read by Id, and the connect-state handler empties the
 * list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.Core;
using SellaVia.Common.Util.Mode;
using SellaVia.GDISkin.Controls.ListBoxControl;
using SellaVia.GDISkin.Helper;
using SellaVia.GDISkin.ControlCommHelper;

using SellaVia.Cszs.Launcher.Properties;

using SellaVia.Common.Util;

using SellaVia.Cszs.Launcher.CommControl;

using SellaVia.Cszs.Business;
using SellaVia.Cszs.Business.UseLoadMsg;

using SellaVia.Cszs.Mode;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Launcher.MyShortcut;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg;
using SellaVia.Cszs.SdkCore.PubSubEventEx;

namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    /// <summary>
    /// 公告
    /// </summary>
    public partial class AnnouncementControl : ChildContentPanle,
        ISubscriberAnnouncementRecently,
        SellaVia.Cszs.SdkCore.PubSubEvent.ISubscriberFaxDiscConnectState,
        IPublisherRecentReadMsg,
        SellaVia.CommonPluginCore.Core.IRegisterEvent,
        ISubscriberReadTabMsg
    {
        /// <summary>
        /// isEnable both enables the "more" link and picks its colour: blue (0,108,208) when
        /// enabled, grey (102,102,102) when disabled.
        /// </summary>
        public AnnouncementControl(bool isEnable)
        {
            InitializeComponent();
            moreBtn.Enabled = isEnable;

            if (isEnable)
            {
                moreBtn.LinkColor = System.Drawing.Color.FromArgb(0, 108, 208);
            }
            else
            {
                moreBtn.LinkColor =System.Drawing.Color.FromArgb(102, 102, 102);
            }
            InitiControl(System.Drawing.Color.FromArgb(71, 170, 236), "公告", Properties.Resources.小图标_公告);

            messageListBox.AutoScroll = false;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().NavigationToModule("公告", null);
        }

        /// <summary>
        /// Last message set received. Read flags are changed in place on these cached objects and
        /// the list is rebuilt from them, so any redraw after a read keeps the read styling.
        /// </summary>
        UserMsgMode userMsg = null;
        public void HandleAnnouncementRecently(object sender, EventBrokerArgs<UserMsgMode> eventArgs)
        {
            userMsg = eventArgs.Data.Message;
            LoadData(eventArgs.Data.Message);
        }

        /// <summary>
        /// A null set returns without touching the list. Otherwise the list is cleared and refilled
        /// with one entry per GeneralMsgs item, in list order.
        /// </summary>
        public void LoadData(UserMsgMode userMsg)
        {
            if (userMsg == null)
                return;
            Action cutover = delegate()
            {
                messageListBox.AutoScroll = false;
                messageListBox.Items.Clear();
                foreach (GeneralMsgMode msgitem in userMsg.GeneralMsgs)
                {
                    if (msgitem.IsRead)
                    {
                        // The message object passed here is what the selection handler later casts
                        // back from parse.Tag.
                        messageListBox.Items.Add(new ParseMessageEventArgs(ParseMessageType.ReadText, "标题", msgitem.Body, msgitem));
                    }
                    else
                    {
                        messageListBox.Items.Add(new ParseMessageEventArgs(ParseMessageType.UnReadText, "标题", msgitem.Body, msgitem));
                    }
                }
                this.messageListBox.Invalidate();
                this.messageListBox.Focus();
            };

            InvokeHelper.InvokeAction(this, cutover);
        }


        /// <summary>
        /// The list is cleared for either value of the connection flag.
        /// </summary>
        public void HandleFaxDiscConnectState(object sender, EventBrokerArgs<bool> eventArgs)
        {
            Action cutover = delegate()
            {
                messageListBox.AutoScroll = false;
                messageListBox.Items.Clear();
            };
            InvokeHelper.InvokeAction(this, cutover);
        }

        private void MessageListBox_SelectedIndexChanged(object sendObject, ItemEventArgs arg)
        {
            // A null selection returns before any dialog opens.
            if (messageListBox.SelectedItem == null)
                return;
            Cszs.Mode.UserLogin.UserLoginMode user = SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().SkpLogin;

            ParseMessageEventArgs parse = (ParseMessageEventArgs)(object)messageListBox.SelectedItem;
            GeneralMsgMode content = (GeneralMsgMode)(object)parse.Tag;
            // ShowDialog blocks, so the read-state update below runs only after the notice window
            // closes, and the using block disposes it.
            using (SystemNoticeForm frm = new SystemNoticeForm((NotifactionMode)content, user))
            {
                frm.ShowDialog();
            }
            // Already-read messages skip everything below. IsRead is set before LoadData so the
            // redrawn entry uses the read style.
            if (!content.IsRead)
            {
                content.IsRead = true;//修改此的标志为已读
                LoadData(userMsg);
                BaseMsgBussiness business = new BaseMsgBussiness(user, "1");
                business.UpdateTsxxReadState(user, content);
                if (ReadMsgRecentEvent != null)
                {
                    ReadMsgRecentEvent(this, new EventBrokerArgs<GeneralMsgMode>(new MessageData<GeneralMsgMode>(content)));
                }
            }
        }

        private void messageListBox_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Raised only from the selection handler, carrying the message that was just marked read.
        /// </summary>
        public event System.EventHandler<EventBrokerArgs<GeneralMsgMode>> ReadMsgRecentEvent;
        public void HandleReadTabMsg(object sender, EventBrokerArgs<GeneralMsgMode> eventArgs)
        {
            // Only messages whose MsgType is "1" are handled here. Others, or an Id with no match
            // in the cache, leave the list unchanged. No save or event happens on this path.
            if (eventArgs.Data.Message.MsgType != "1")
                return;

            UserMsgMode UserMsgMode = userMsg;
            if (UserMsgMode != null && UserMsgMode.GeneralMsgs != null)
            {
                GeneralMsgMode item = UserMsgMode.GeneralMsgs.Find(p =>p.Id==eventArgs.Data.Message.Id);
                if (item != null)
                {
                    item.IsRead = true;
                    LoadData(userMsg);
                }
            }
        }
    }
}
