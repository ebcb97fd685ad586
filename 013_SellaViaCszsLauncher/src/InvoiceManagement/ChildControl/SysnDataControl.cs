/*
 * Runs a two-stage invoice backup over an event broker and shows its progress. The date range
 * picked in the combo box's drop-down goes out in RequestSysnSkpFpEvent. A reply carrying the same
 * Id triggers a second request, RequestSysnDbFpEvent. The matching reply to that one removes the
 * wait overlay and writes both results into tipMsgLab. Meanwhile, subscribed progress events move
 * the two bars, and log events append coloured text to richTextBox, which stays hidden until the
 * "详细" button is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.Cszs.Mode.SysData;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.GDISkin.Controls.OpaqueLayer;
using SellaVia.GDISkin.Controls.ProgressControl;
using SellaVia.GDISkin.Enum;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl
{
    public partial class SysnDataControl : UserControl,
           IPublisherRequestSysnSkpFp, // 事件发布,申请同步数据到本地数据库
           IRegisterEvent,
           ISubscriberReplySysnSkpFp, // 事件订阅，同步到本地数据库
            ISubscriberReplySysnDbFp,//事件订阅，,同步完成
            ISubscriberSysLogMsg,//事件订阅，向用户提出前台日志信息
            IPublisherRequestSysnDbFp, // 事件发布，,申请同步完成
            ISubscriberSysnAccessSkpFinish, //首页的日志
          ISubscriberSysnSaveProcent,
          ISubscriberSysnUploadProcent,
          IClearLoadData
    {
        /// <summary>
        /// Wait overlay created in SysSkpFp, removed when the database reply arrives, and updated
        /// with percentages by SetProgressBarEx while it is non-null.
        /// </summary>
        private MyOpaqueLayer myOpaqueLayer;
        private SelectTimeRangeControl _selectTimeRangeCtl;

        #region IPublisherRequestSysnSkpFp 发布事件  申请同步税控发票到本地

        public event EventHandler<EventBrokerArgs<SysnSkpFpDataRquest>> RequestSysnSkpFpEvent;
        public event EventHandler<EventBrokerArgs<SysnDbFpDataRquest>> RequestSysnDbFpEvent;
        #endregion

        #region ISubscriberReplySysnSkpFp 订阅事件  同步到本地数据库,订阅实现

        /// <summary>
        /// Result of the first stage, stored by HandlerReplySysnSkpFp and read later by
        /// HandlerReplySysnDbFp to build the combined message.
        /// </summary>
        public SysnSkpFpDataRquest SkpSysResult { get; set; }
        public void HandlerReplySysnSkpFp(object sender, EventBrokerArgs<SysnSkpFpDataRquest> eventArgs)
        {
            // Replies are matched by Id against the request this control sent, so replies meant
            // for other publishers are ignored.
            if (sysnSkpFpDataRquest == null || eventArgs.Data.Message.Id != sysnSkpFpDataRquest.Id)
            {
                return;
            }
            this.SkpSysResult = eventArgs.Data.Message;

            #region 税控盘有数据再访问

            // The second stage is requested whether the first one succeeded or failed; the failure
            // only shows up in the final message and in progressBarEx1.
            this.SysFpToServer();

            #endregion 税控盘有数据再访问

            Action invokeActionReqDbDataRquest = () =>
            {
                if (SkpSysResult.IsSuccess)
                {
                    this.progressBarEx1.Value = 100;
                }
                else
                {
                    this.progressBarEx1.Value = 0;
                }
            };
            InvokeHelper.InvokeAction(this, invokeActionReqDbDataRquest);
        }

        #endregion ISubscriberReplySysnSkpFp 订阅事件 实现

        #region 事件请求处理程序

        /// <summary>
        /// One request instance serves every run; its dates are overwritten by each backup click,
        /// and its Id is the key used to recognise replies.
        /// </summary>
        private SysnSkpFpDataRquest sysnSkpFpDataRquest = new SysnSkpFpDataRquest();

        /// <summary>
        /// Stays null until SysFpToServer first runs and is replaced on every call, so only the
        /// reply to the latest database request is handled.
        /// </summary>
        private SysnDbFpDataRquest sysnDbFpDataRquest;

        #endregion

        /// <summary>
        /// Keeps the log scrolled to its end by moving the caret after each change; any exception
        /// from this is swallowed. The handler is attached in SysnDataControl_Load, not in the
        /// designer.
        /// </summary>
        private void RichTextBox_TextChanged(object sender, EventArgs e)
        {
            try

            {
                richTextBox.SelectionStart = richTextBox.TextLength;

                richTextBox.ScrollToCaret();
            }
            catch (Exception)

            {
            }
        }

        #region ISubscriberSysLogMsg 订阅事件  向用户提出前台日志信息

        public void HandleSysLogMsg(object sender, EventBrokerArgs<SysLogMsgMode> eventArgs)
        {
            var fontColor = eventArgs.Data.Message.FontColor;
            string TipMessage = eventArgs.Data.Message.TipMessage;
            // A one-character message is a status mark: √ turns green, × red, ? crimson, and any
            // other single character keeps the sender's colour. Marks are appended without a line
            // break, so they land at the end of the current log line.
            if (eventArgs.Data.Message.TipMessage.Length == 1)
            {
                if (eventArgs.Data.Message.TipMessage == "√")
                {
                    fontColor = Color.Green;
                }
                else if (eventArgs.Data.Message.TipMessage == "×")
                {
                    fontColor = Color.Red;
                }
                else if (eventArgs.Data.Message.TipMessage == "?")
                {
                    fontColor = Color.Crimson;
                }
            }
            else
            {
                // Longer messages start a new line, so for example "读取" followed by "√" shows as
                // one line ending in a green mark.
                TipMessage = "\r\n" + TipMessage;
            }

            Action invokeAction = () =>
            {
                this.richTextBox.SelectionColor = fontColor;
                this.richTextBox.AppendText(TipMessage);
            };

            InvokeHelper.InvokeAction(this, invokeAction);
        }

        #endregion ISubscriberSysLogMsg 订阅事件 实现订阅

        #region ISubscriberReplySysnDbFp 订阅事件  同步完成

        public void HandlerReplySysnDbFp(object sender, EventBrokerArgs<SysnDbFpDataRquest> eventArgs)
        {
            SysnDbFpDataRquest reqDbDataRquest = eventArgs.Data.Message;
            if (sysnDbFpDataRquest == null || reqDbDataRquest.Id != sysnDbFpDataRquest.Id)
            {
                return;
            }
            String msg = "";
            Action invokeActionReqDbDataRquest = () =>
            {
                // The overlay is removed first, so it goes away on failure as well as on success.
                OpaqueCommand.RemoveOpaqueLayer(myOpaqueLayer);
                if (SkpSysResult.IsSuccess && reqDbDataRquest.IsSuccess)
                {
                    msg = SkpSysResult.SysDataResult + "\r\n" + reqDbDataRquest.SysDataResult;
                    tipMsgLab.ForeColor = Color.Green;
                }
                else
                {
                    // On failure the hint is appended to the stored first-stage result itself, not
                    // just to the local message.
                    SkpSysResult.SysDataResult = SkpSysResult.SysDataResult + "，请查看详细信息！";
                    msg = SkpSysResult.SysDataResult + "\r\n" + reqDbDataRquest.SysDataResult;
                    tipMsgLab.ForeColor = Color.Red;
                }
                if (reqDbDataRquest.IsSuccess)
                {
                    this.progressBarEx2.Value = 100;
                }
                else
                {
                    this.progressBarEx2.Value = 0;
                }
                this.tipMsgLab.Text = msg; ;
            };
            InvokeHelper.InvokeAction(this, invokeActionReqDbDataRquest);
        }

        #endregion ISubscriberReplySysnDbFp 订阅事件 实现

        /// <summary>
        /// Builds the date selector that the combo box shows as its drop-down, and defaults the
        /// request to the current calendar month.
        /// </summary>
        public SysnDataControl()
        {
            InitializeComponent();
            DateTime now = DateTime.Now;
            _selectTimeRangeCtl = new SelectTimeRangeControl(customComboBox);
            _selectTimeRangeCtl.BorderStyle = BorderStyle.None;
            _selectTimeRangeCtl.startDateTime.Value = new DateTime(now.Year, now.Month, 1);
            // Adding one month to the 1st and subtracting a day gives the month's last day; in a
            // 30-day month the range runs from day 1 to day 30.
            _selectTimeRangeCtl.endDateTime.Value = _selectTimeRangeCtl.startDateTime.Value.AddMonths(1).AddDays(-1);
            // 确定时间范围
            sysnSkpFpDataRquest.StartTime = _selectTimeRangeCtl.startDateTime.Value;
            sysnSkpFpDataRquest.EndTime = _selectTimeRangeCtl.endDateTime.Value;
            _selectTimeRangeCtl.startMonthNud.Value = 1;
            _selectTimeRangeCtl.endMonthNud.Value = DateTime.Now.Month;
            _selectTimeRangeCtl.yearNud.Value = DateTime.Now.Year;
            _selectTimeRangeCtl.endyearNud.Value = DateTime.Now.Year;
            // Both year spinners allow only the current year and the three years before it; for
            // year Y that is Y-3 to Y.
            _selectTimeRangeCtl.yearNud.Minimum = DateTime.Now.Year - 3;
            _selectTimeRangeCtl.yearNud.Maximum = DateTime.Now.Year;
            _selectTimeRangeCtl.endyearNud.Minimum = DateTime.Now.Year - 3;
            _selectTimeRangeCtl.endyearNud.Maximum = DateTime.Now.Year;

            this.customComboBox.Items.Clear();
            // The combo box holds one item, the request's description text, computed from the
            // default range at construction time.
            this.customComboBox.Items.Add(sysnSkpFpDataRquest.GetDesText());
            this.customComboBox.SelectedIndex = 0;
            customComboBox.DropDownControl = _selectTimeRangeCtl;
            customComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void SysnDataControl_Load(object sender, EventArgs e)
        {
            richTextBox.TextChanged += RichTextBox_TextChanged;
        }

        #region 发布事件同步明细和发票到本地数据库

        /// <summary>
        /// 税控数据同步到本地
        /// </summary>
        public void SysFpToServer()
        {
            // A fresh request object is stored before the event is raised, so a reply delivered
            // during the raise already finds the matching Id.
            SysnDbFpDataRquest reqDbDataRquest = new SysnDbFpDataRquest();
            sysnDbFpDataRquest = reqDbDataRquest;
            if (RequestSysnDbFpEvent != null)
            {
                RequestSysnDbFpEvent(this, new EventBrokerArgs<SysnDbFpDataRquest>(new MessageData<SysnDbFpDataRquest>(reqDbDataRquest)));
            }
        }

        /// <summary>
        /// 申请读取税控的数据
        /// </summary>
        public void SysSkpFp()
        {
            #region

            // Any login type other than SkpLogin ends the call silently, with no toast and no
            // overlay.
            UserLoginMode skpLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            if (skpLogin.LoginType != LoginTypeEnum.SkpLogin)
            {
                return;
            }

            #endregion 商家登录不允许同步

            String strCheck = "";

            // strCheck starts empty, so the first check always runs; the second check runs only if
            // the first one produced no message.
            if (String.IsNullOrEmpty(strCheck))

            {
                strCheck = DateTimeCheckHelper.CheckStartMaxNow(sysnSkpFpDataRquest.StartTime);
            }
            if (String.IsNullOrEmpty(strCheck))
            {
                strCheck = DateTimeCheckHelper.CheckStartEndTime(sysnSkpFpDataRquest.StartTime, sysnSkpFpDataRquest.EndTime);
            }

            if (!String.IsNullOrEmpty(strCheck))
            {
                // A failed check shows a warning toast on this control and stops before any UI
                // state or request is changed.
                Control ctlParent = (Control)this;
                NotifacionHelper.ShowCszsToast(ref ctlParent, strCheck, Mode.Config.NotifacionMessage.WarColor, DirectionEnum.None, 2000);
                return;
            }
            richTextBox.Text = "";

            // The overlay goes on the plugin panel's grandparent, so it covers the host area and
            // not just this control.
            Control parentControl = StartFormPluginHost.GetSingleton().PuginPanle.Parent.Parent;
            myOpaqueLayer = OpaqueCommand.ShowOpaqueLayer(parentControl, true, "正在处理，请等待...");
            richTextBox.SelectionColor = Color.FromArgb(50, 156, 255);
            richTextBox.AppendText("" + skpLogin.GetAccountInofr() + ",开始读取税控盘数据(按月获取),....\r\n");
            this.tipMsgLab.Text = "请保持税控盘与电脑的连接,为避免冲突请暂时不要进行开票业务的操作,....";
            sysnSkpFpDataRquest.UserLogin = skpLogin;
            sysnSkpFpDataRquest.RequestFrom = RequestFromEnum.Main;
            sysnSkpFpDataRquest.UserLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            if (RequestSysnSkpFpEvent != null)
            {
                RequestSysnSkpFpEvent(this, new EventBrokerArgs<SysnSkpFpDataRquest>(new MessageData<SysnSkpFpDataRquest>(sysnSkpFpDataRquest)));
            }
        }

        #endregion 发布事件同步明细和发票到本地数据库

        /// <summary>
        /// Resets the bars, the messages and the log before starting. The Tag values set here
        /// become the stage labels that SetProgressBarEx writes into the overlay text.
        /// </summary>
        private void yunBuckBtn_Click(object sender, EventArgs e)
        {
            richTextBox.Text = "";
            this.progressBarEx1.Value = 0;
            this.progressBarEx1.Tag = "发票入库进度";
            this.progressBarEx2.Value = 0;
            this.progressBarEx2.Tag = "发票备份进度";
            this.tipMsgLab.Text = "";
            this.richTextBox.Visible = false;
            this.Refresh();
            // The range is read from the selector at click time, so edits made in the drop-down
            // take effect only when the backup starts.
            sysnSkpFpDataRquest.StartTime = _selectTimeRangeCtl.startDateTime.Value;
            sysnSkpFpDataRquest.EndTime = _selectTimeRangeCtl.endDateTime.Value;
            sysnSkpFpDataRquest.IsSysByDay = _selectTimeRangeCtl.IsSysByDay;
            SysSkpFp();
        }

        /// <summary>
        /// Hides and clears the log, then asks the host to switch to the module named "首页".
        /// </summary>
        private void ReturnMainPageBtn_Click(object sender, EventArgs e)
        {
            this.richTextBox.Visible = false;
            this.richTextBox.Clear();
            StartFormPluginHost.GetSingleton().NavigationToModule("首页");
        }

        /// <summary>
        /// Only reveals the log; yunBuckBtn_Click and ReturnMainPageBtn_Click hide it again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.richTextBox.Visible = true;
        }

        #region ISubscriberSysnAccessSkpFinish 实现

        public void HandlerSysnAccessSkpFinish(object sender, EventBrokerArgs<string> eventArgs)
        {
            Action invokeAction = () =>
            {
                this.tipMsgLab.Text = eventArgs.Data.Message;
            };
            InvokeHelper.InvokeAction(this, invokeAction);
        }

        #endregion ISubscriberSysnAccessSkpFinish 实现

        #region ISubscriberSysnDbSaveProcent 实现

        /// <summary>
        /// Save progress drives progressBarEx1, and upload progress (next handler) drives
        /// progressBarEx2.
        /// </summary>
        public void HandlerSysnSaveProcent(object sender, EventBrokerArgs<int> eventArgs)
        {
            SetProgressBarEx(eventArgs.Data.Message, this.progressBarEx1);
        }

        public void HandlerSysnUploadProcentProcent(object sender, EventBrokerArgs<int> eventArgs)
        {
            SetProgressBarEx(eventArgs.Data.Message, this.progressBarEx2);
        }

        public void SetProgressBarEx(int precent, ProgressBarEx progressBarEx)
        {
            Action invokeAction = () =>
            {
                if (myOpaqueLayer != null)
                {
                    // With precent 40 on progressBarEx1, the overlay reads
                    // "正在处理，请等待...,发票入库进度,40%".
                    myOpaqueLayer.UpdateTipMsg("正在处理，请等待...," + progressBarEx.Tag.ToString() + "," + precent + "%");
                }
                progressBarEx.Value = precent;
            };
            InvokeHelper.InvokeAction(this, invokeAction);
        }

        #endregion ISubscriberSysnDbSaveProcent 实现

        #region IClearLoadData 销毁当前界面不用的加载数据

        /// <summary>
        /// Resets the hint text and clears the log; the progress bars keep their last values.
        /// </summary>
        public void ClearLoadData()
        {
            this.tipMsgLab.Text = "提示：备份发票数据后可以进行行查询等操作";
            richTextBox.Text = "";
        }

        #endregion IClearLoadData 销毁当前界面不用的加载数据

        /// <summary>
        /// Releases the designer's component container before the base class disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void customComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Leaves keys unhandled, so the combo box's normal key processing continues.
            e.Handled = false;
        }
    }
}
