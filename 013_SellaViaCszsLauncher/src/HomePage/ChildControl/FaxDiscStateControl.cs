/*
 * Shows the device connection state and an entry picture with two targets. There are three looks:
 * disconnected (dicConnectPanle, picture disabled), connecting (connectPanel with spinner and red
 * label), and logged in (LoginFinish enables the picture, hides the spinner and shows the check
 * button). HandleFaxDiscConnectState and HandleReplyUserLogin drive ShowDisConnetSate.
 * HandleUserLoadData shows the connected label and runs LoginFinish only for LoginType Done. All
 * these UI changes go through InvokeHelper.InvokeAction. The picture's click and hover split it
 * into a left zone that launches kp.exe and a right zone that opens the invoice module.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SellaVia.GDISkin
    ;


using SellaVia.GDISkin.Helper;
using SellaVia.Cszs.Launcher.Properties;
using SellaVia.Cszs.Mode;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Business;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Launcher.MyShortcut;

namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    /// <summary>
    /// 发票状态
    /// </summary>
    public partial class FaxDiscStateControl : UserControl,
        ISubscriberFaxDiscConnectState,
        ISubscriberUserLoadData,
        ISubscriberReplyUserLogin
        
    {
        HomePageControl _homePageControl;
        public FaxDiscStateControl(HomePageControl homePageControl)
        {
            InitializeComponent();
            _homePageControl = homePageControl;
            pictureBox1.Enabled = false;

            // This overrides the designer's 24 spokes. The constructor then sets up the
            // disconnected look with the spinner drawn on top.
            loadingCircle.NumberSpoke = 80;
            connectPanel.Visible = false;
            dicConnectPanle.Visible = true;
            conninglabel.Visible = false;
            connectLab.Visible = false;
            checkBtn.Visible = false;
            discPanel.SendToBack();
            loadingCircle.BringToFront();
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (!pictureBox1.Enabled)
                return;
            // The rectangle uses this control's client size (293×291) placed at the picture's
            // screen corner, so the left zone is 293/2 = 146 px wide. On the 248 px picture, the
            // first 146 px launch kp.exe and the remaining 102 px navigate.
            Rectangle screenRect = pictureBox1.RectangleToScreen(this.ClientRectangle);
            Rectangle kpRect = new Rectangle(screenRect.Location, new Size(screenRect.Width / 2, screenRect.Height));
            if (kpRect.Contains(Control.MousePosition))
            {
                MyShortcutCreateHelper.GetSingleton().ClickApp("kp.exe");
            }
            else
            {

                SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().NavigationToModule("发票管理", null);
            }
        }

        public void HandleFaxDiscConnectState(object sender, EventBrokerArgs<bool> eventArgs)
        {

            ShowDisConnetSate(eventArgs.Data.Message);

        }
        /// <summary>
        /// Both branches leave the picture disabled and showing the unconnected image; only
        /// LoginFinish enables it.
        /// </summary>
        public void ShowDisConnetSate(bool isConnect)
        {
            Action cutover = delegate()
            {
                if (!isConnect)
                {                   
                    dicConnectPanle.Visible = true;
                    loadingCircle.Visible = false;
                    connectPanel.Visible = false;

                    pictureBox1.Enabled = false;
                    pictureBox1.Image = Resources.未连接_开票;

                    loadingCircle.Active = false;
                    checkBtn.Visible = false;

                    conninglabel.Visible = false;
                    connectLab.Visible = false;
                    // dicConnectPanle and connectPanel overlap at (1,1) with size 288×236, so the
                    // panel being shown is brought to the front.
                    dicConnectPanle.BringToFront();

                }
                else
                {
                    dicConnectPanle.Visible = false;
                    loadingCircle.Visible = true;
                    connectPanel.Visible = true;
                    loadingCircle.Active = true;

                    pictureBox1.Enabled = false;
                    pictureBox1.Image = Resources.未连接_开票;

                    conninglabel.Visible = true;
                    connectLab.Visible = false;
                    connectPanel.BringToFront();
                    // The spinner sits at the same spot as the other panels and is brought forward
                    // last so it stays visible.
                    loadingCircle.BringToFront();
                }
            };
            InvokeHelper.InvokeAction(this, cutover);
        }



        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            // The connected label replaces the connecting one for any LoginType; only Done goes on
            // to LoginFinish.
            Action cutover = delegate()
            {
                conninglabel.Visible = false;
                connectLab.Visible = true;
                if (eventArgs.Data.Message.LoginType== LoginTypeEnum.Done)
                {
                    LoginFinish();
                }
            };
            InvokeHelper.InvokeAction(this, cutover);
        }

        /// <summary>
        /// Does no marshalling itself; here it runs inside HandleUserLoadData's invoked action.
        /// </summary>
        public void LoginFinish()
        {
            pictureBox1.Enabled = true;
            pictureBox1.Image = Resources.进入发票_发票管理;
            loadingCircle.Active = false;
            loadingCircle.Visible = false;
            checkBtn.Visible = true;    
         
        }

        /// <summary>
        /// Resets to the non-hover image without the Enabled check that MouseMove and Click use.
        /// </summary>
        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            pictureBox1.Image = Resources.进入发票_发票管理;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Uses the same half-width zone as the click handler to pick the launch or management
            // hover image.
            if (!pictureBox1.Enabled)
                return;
            Rectangle screenRect = pictureBox1.RectangleToScreen(this.ClientRectangle);
            Rectangle kpRect = new Rectangle(screenRect.Location, new Size(screenRect.Width / 2, screenRect.Height));
            if (kpRect.Contains(Control.MousePosition))
            {
                pictureBox1.Image = Resources.进入开票_hover;
            }
            else
            {
                pictureBox1.Image = Resources.发票管理_hover;
            }

        }
        private void queryBtn_Click(object sender, EventArgs e)
        {
            // The health-check form is modal and disposed when it closes.
            using (SellaVia.Cszs.Launcher.CheckSystem.CheckSystemForm checkForm = new CheckSystem.CheckSystemForm())
            {
                checkForm.ShowDialog();
            }
        }

        public void HandleReplyUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            // Replies with LoginType Done are ignored here; any other type restores the
            // disconnected look.
            if (eventArgs.Data.Message.LoginType != LoginTypeEnum.Done)
            {
                ShowDisConnetSate(false);
            }
        }
    }
}
