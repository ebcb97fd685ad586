/*
 * A home page tile that lists the recent general messages delivered through
 * HandleInformationRecently, drawing each as read or unread. The last delivered UserMsgMode is
 * kept so the list can be rebuilt after a message is opened, and a disk connection state event
 * clears the list. Selecting an item shows it in SystemNoticeForm. For an unread item, it also
 * marks the message read, redraws the list and sends the read state through BaseMsgBussiness with
 * type "2".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.Util.Mode;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.UseLoadMsg;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.Cszs.Launcher.Properties;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg;
using SellaVia.GDISkin.ControlCommHelper;
using SellaVia.GDISkin.Controls.ListBoxControl;
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    /// <summary>
    /// 首页资讯：最近的资讯消息（类型 "2"），点击查看并标记已读
    /// </summary>
    public class InformationItemControl : ChildContentPanle, ISubscriberRecentlyInformation,
        SellaVia.Cszs.SdkCore.PubSubEvent.ISubscriberFaxDiscConnectState, SellaVia.CommonPluginCore.Core.IRegisterEvent
    {
        private MessageListBox messageListBox = new MessageListBox { Dock = DockStyle.Fill, BackColor = Color.White, ForeColor = Color.FromArgb(102, 102, 102), Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel) };
        /// <summary>
        /// Last message set received from the broker; it stays null until the first delivery, and
        /// LoadData ignores null.
        /// </summary>
        private UserMsgMode userMsg = null;

        /// <summary>
        /// isEnable 控制 "更多" 链接是否可用
        /// </summary>
        public InformationItemControl(bool isEnable)
        {
            LinkLabel moreBtn = new LinkLabel { Text = "更多", AutoSize = true, Dock = DockStyle.Right, Enabled = isEnable,
                LinkColor = isEnable ? Color.FromArgb(0, 108, 208) : Color.FromArgb(102, 102, 102) };
            moreBtn.LinkClicked += (s, e) => StartFormPluginHost.GetSingleton().NavigationToModule("资讯", null);
            Panel botPanle = new Panel { Dock = DockStyle.Bottom, Height = 31, BackColor = Color.White, Padding = new Padding(0, 7, 14, 0) };
            botPanle.Controls.Add(moreBtn);
            ContentPanle.Controls.Add(messageListBox);
            ContentPanle.Controls.Add(botPanle);
            messageListBox.SelectedIndexChanged += MessageListBox_SelectedIndexChanged;
            InitiControl(Color.FromArgb(115, 192, 71), "资讯", Resources.小图标_公告);
        }

        public void HandleInformationRecently(object sender, EventBrokerArgs<UserMsgMode> eventArgs)
        {
            // Cached before loading so that a later selection can rebuild the list from the same
            // data.
            userMsg = eventArgs.Data.Message;
            LoadData(userMsg);
        }

        public void LoadData(UserMsgMode msgs)
        {
            if (msgs == null)
                return;
            // The list is changed only inside InvokeHelper.InvokeAction for this control, both
            // here and in HandleFaxDiscConnectState.
            InvokeHelper.InvokeAction(this, () =>
            {
                messageListBox.Items.Clear();
                foreach (GeneralMsgMode msgitem in msgs.GeneralMsgs)
                {
                    // The message object is stored as the item's Tag; the selection handler reads
                    // it back from there.
                    messageListBox.Items.Add(new ParseMessageEventArgs(msgitem.IsRead ? ParseMessageType.ReadText : ParseMessageType.UnReadText, "标题", msgitem.Body, msgitem));
                }
                messageListBox.Invalidate();
            });
        }

        public void HandleFaxDiscConnectState(object sender, EventBrokerArgs<bool> eventArgs)
        {
            // The state value is ignored: any connection state event empties the list.
            InvokeHelper.InvokeAction(this, () => messageListBox.Items.Clear());
        }

        private void MessageListBox_SelectedIndexChanged(object sendObject, ItemEventArgs arg)
        {
            if (messageListBox.SelectedItem == null)
                return;
            var user = StartFormPluginHost.GetSingleton().SkpLogin;
            // Recovers the GeneralMsgMode that LoadData stored as the item's Tag.
            GeneralMsgMode content = (GeneralMsgMode)((ParseMessageEventArgs)(object)messageListBox.SelectedItem).Tag;
            using (SystemNoticeForm frm = new SystemNoticeForm(content, user))
            {
                frm.ShowDialog();
            }
            // Order matters: IsRead is set on the shared object before LoadData, so the rebuilt
            // item is drawn as read. The read state is sent afterwards, for the same user and with
            // message type "2".
            if (!content.IsRead)
            {
                content.IsRead = true;
                LoadData(userMsg);
                new BaseMsgBussiness(user, "2").UpdateTsxxReadState(user, content);
            }
        }
    }
}
