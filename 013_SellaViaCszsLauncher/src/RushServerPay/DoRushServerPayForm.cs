/*
 * Runs a WinForms dialog that takes a service-fee payment by QR code and then asks for the payment
 * result. The constructor fills the labels from the login's registration record. For jfbz "1" it
 * also shows the due date and amount; for "2" it hides them. The caption of GetQrBtn drives the
 * flow. The first click publishes a QR-code request through the plugin event broker and spins
 * until HandleReturnPayment clears _isRequestQrIng. After a successful reply the caption changes,
 * so the next click publishes a payment query and spins until HandleReturnPaymentResult clears
 * isQuerying. The form registers with the broker when it is built and unregisters when it closes.
 */
using SellaVia.Cszs.Business;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.RushServerPay;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.Cszs.Launcher.Properties;
using SellaVia.Cszs.Mode;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment;
using SellaVia.CommonPluginCore.Event;
using SellaVia.GDISkin.Controls.ButtonControl;
using SellaVia.GDISkin.Helper;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.RushServerPay
{
    /// <summary>
    /// The publisher and subscriber interfaces let the broker attach to the two events below and
    /// call the two Handle methods on this form.
    /// </summary>
    public class DoRushServerPayForm : UserLoginCloseForm,
        IPublisherRequstPaymentQrCode,
        ISubscriberReturnPayment,
        ISubscriberReturnPaymentResult,
        IPublisherQueryPagePayment
    {
        /// <summary>
        /// Registration record taken from the login; it feeds the labels and both outgoing
        /// requests.
        /// </summary>
        private T_RegSkpxx regSkpxx;
        /// <summary>
        /// Countdown in seconds, ticked once per second by timer1 (interval 1000 ms), so 7200 gives
        /// two hours. It is never reset on this form.
        /// </summary>
        private int time = 7200;
        /// <summary>
        /// Set before a payment query is published and cleared by HandleReturnPaymentResult. It is
        /// volatile so the wait loop in RequestQueryPay sees the write made by the handler.
        /// </summary>
        volatile bool isQuerying = false;
        /// <summary>
        /// Voucher number from a successful QR reply. The caption only becomes "完成付款" after this is
        /// set, so the query always has a value.
        /// </summary>
        private string pzxh;
        /// <summary>
        /// Fee mode, "1" or "2". It is copied onto every payment request.
        /// </summary>
        string _jfbz = "";
        UserLoginMode _skpLogin = null;

        public event EventHandler<EventBrokerArgs<PaymentQrCodeRequestMode>> RequstPaymentQrCodeEvent;
        public event EventHandler<EventBrokerArgs<QueryRushServerPayRequestMode>> QueryPagePaymentEvent;

        /// <summary>
        /// Fwfcj is read only when jfbz is "1". PayJe is the amount times 100 as a string, so je
        /// 300.5 gives "30050". In any other mode PayEndTime and PayJe stay empty.
        /// </summary>
        public DoRushServerPayForm(UserLoginMode skpLogin,string jfbz)
        {
            regSkpxx = skpLogin.RegSkpxx;
            _skpLogin = skpLogin;
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            _jfbz = jfbz;
            if (jfbz == "1")
            {
                this.TitleLab.Text += "-催缴";
                this.endTmLb.Text = skpLogin.Fwfcj.jssj.ToString("yyyyMMdd");
                this.jeLb.Text = skpLogin.Fwfcj.je.ToString();
                this.PayEndTime = skpLogin.Fwfcj.jssj.ToString("yyyyMMdd");
                this.PayJe = (Convert.ToDouble(skpLogin.Fwfcj.je.ToString()) * 100).ToString();

            }
            else if (jfbz == "2")
            {
                TitleLab.Text += "-预缴";
                endTmLb.Visible = false;
                label11.Visible = false;
                label7.Visible = false;
                jeLb.Visible = false;
                label8.Visible = false;
                label15.Visible = false;
                label16.Visible = false;
                label14.Visible = false;
            }
            // Setting index 1 moves the selection off -1, so payComboBox_SelectedIndexChanged runs
            // and shows the Alipay icon.
            this.payComboBox.SelectedIndex = 1;
            phLb.Text = regSkpxx.skpbh;
            mcLb.Text = regSkpxx.nsrmc;
            shlb.Text = regSkpxx.nsrsbh;
            NsrsbhTextBox1.Text = regSkpxx.nsrsbh;
            NsrmcTextBox1.Text = regSkpxx.nsrmc;
            // The form starts minimized and DoRushServerPayForm_Load restores it to Normal.
            this.WindowState = FormWindowState.Minimized;
            // Every control of the QR panel stays hidden until a QR code arrives.
            foreach (Control item in QrCodePanle.Controls)
            {
                item.Visible = false;
            }
            this.SetLocationCenter();
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(this);
            // Unregistering on close stops the broker from calling handlers on a closed form.
            this.FormClosed += (s, e) => StartFormPluginHost.GetSingleton().UnRegisterPluginEventBroker(this);
        }
        /// <summary>
        /// Set by RequstPay and cleared by HandleReturnPayment on both success and failure. This
        /// ends the wait loop.
        /// </summary>
        private volatile bool _isRequestQrIng = false;

        string PayEndTime = "";
        string PayJe = "";
        /// <summary>
        /// The flag is cleared first so the waiting action returns whatever the outcome. Success
        /// needs result true, non-null data and a non-empty pzxh. All UI changes go through
        /// InvokeHelper.
        /// </summary>
        public void HandleReturnPayment(object sender, EventBrokerArgs<PaymentRePlyWarper> eventArgs)
        {
            _isRequestQrIng = false;
            if (eventArgs.Data.Message.result && eventArgs.Data.Message.data != null && !string.IsNullOrEmpty(eventArgs.Data.Message.data.pzxh))
            {
                pzxh = eventArgs.Data.Message.data.pzxh;
                Action apcall = () =>
                {
                    this.pictureBox.Image = ImageHelper.GetImageFormBase64Str(eventArgs.Data.Message.data.ewm);
                    pictureBox.Visible = true;
                    label3.Visible = true;
                    PayTimeLab.Visible = true;
                    label13.Visible = true;
                    // label15 holds the amount copied from jeLb. When it is empty, as in mode "2"
                    // where jeLb is never filled, the amount row stays hidden.
                    if (string.IsNullOrEmpty(label15.Text))
                    {
                        label16.Visible = false;
                        label14.Visible = false;
                        label15.Visible = false;
                    }
                    else
                    {
                        label16.Visible = true;
                        label14.Visible = true;
                        label15.Visible = true;
                    }
                    SelectTtBtn.Visible = false;
                    zhifuGroup.Enabled = false;
                    // Changing the caption makes the next GetQrBtn click run the payment query
                    // instead of a new QR request.
                    GetQrBtn.Text = "完成付款";
                    timer1.Start();
                };

                InvokeHelper.InvokeAction(this, apcall);
            }
            else
            {
                // Re-enables the payment group and the invoice-selection button that
                // GetQrBtn_Click disabled, so the user can try again.
                Action actionback = new Action(() =>
                {
                    zhifuGroup.Enabled = true;
                    SelectTtBtn.Visible = true;
                });
                InvokeHelper.InvokeAction(this, actionback);
                ("获取二维码失败:" + eventArgs.Data.Message.msg).SellaViaMessageBox();
            }
        }
        private void RequstPay()
        {
            #region 发送支付
            // Payment type "1" is sent for index 0 (WeChat) and "2" for any other index.
            var paymentRequestMode = RushServerPayBusiness.CreatePaymentMode(regSkpxx, this.PayEndTime, this.PayJe, this.payComboBox.SelectedIndex == 0 ? "1" : "2");
            paymentRequestMode.jfbz = _jfbz;
            paymentRequestMode.fp_nsrsbh = NsrsbhTextBox1.Text.Trim();
            paymentRequestMode.fp_nsrmc =NsrmcTextBox1.Text.Trim();
            var requestWarper = new MessageData<PaymentQrCodeRequestMode>();
            requestWarper.Message = paymentRequestMode;
            // The flag is raised before publishing, so a reply that arrives during the publish
            // call clears it and is not overwritten.
            _isRequestQrIng = true;

            Action action = () =>
            {
                if (RequstPaymentQrCodeEvent != null)
                {
                    RequstPaymentQrCodeEvent(this, new EventBrokerArgs<PaymentQrCodeRequestMode>(requestWarper));
                }
                while (_isRequestQrIng) System.Threading.Thread.Sleep(10);
            };
            this.DoActionWithOpaqueLayer(this, action, "开始获取支持二维码...", new List<Control>());
            #endregion
            label15.Text = jeLb.Text.ToString();

        }
        /// <summary>
        /// Waits 6 seconds, then publishes a query for pzxh and polls every 50 ms until
        /// HandleReturnPaymentResult clears isQuerying. An exception while building or publishing
        /// stops the countdown, closes the form and shows a warning.
        /// </summary>
        public void RequestQueryPay()
        {
            isQuerying = true;
            Action a = () =>
            {
                try
                {
                    System.Threading.Thread.Sleep(6000);
                    var qrmode = RushServerPayBusiness.CreateSelectPayment(regSkpxx, this.pzxh);
                    var requestWarper = new MessageData<QueryRushServerPayRequestMode>();
                    requestWarper.Message = qrmode;

                    if (QueryPagePaymentEvent != null)
                    {
                        QueryPagePaymentEvent(this, new EventBrokerArgs<QueryRushServerPayRequestMode>(requestWarper));
                    }
                    while (isQuerying) System.Threading.Thread.Sleep(50);

                }
                catch (Exception e)
                {
                    Action closeAcion = () =>
                        {
                            this.timer1.Stop();
                            this.Close();
                        };
                    InvokeHelper.InvokeAction(this, closeAcion);
                    NotifacionHelper.SellaViaMessageWarningBox(this, "获取支付结果异常：" + e.Message);
                }
            };
            DoActionWithOpaqueLayer(this, a, "开始查询支付结果...", new List<Control>());
        }
        /// <summary>
        /// The form is closed before the result is read, so every outcome is reported after the
        /// dialog is gone. Success means jfjg "1" on the first item of the first list. A reply with
        /// no result or no rows is reported as a timeout.
        /// </summary>
        public void HandleReturnPaymentResult(object sender, EventBrokerArgs<SelectPaymentWarper> eventArgs)
        {
            isQuerying = false;

            Action closeAcion = () =>
                {
                    this.timer1.Stop();
                    this.Close();
                };
            InvokeHelper.InvokeAction(this, closeAcion);

            try
            {
                if (eventArgs.Data.Message.result && eventArgs.Data.Message.data != null && eventArgs.Data.Message.data.list.Count > 0 && eventArgs.Data.Message.data.list[0].Count > 0)
                {
                    var rqyReply = eventArgs.Data.Message.data.list[0];
                    if (rqyReply[0].jfjg.Equals("1"))
                    {
                        ("支付成功:" + rqyReply[0].jfjgxx + "请注意,30秒后，系统将尝试下载服务费发票！").SellaViaMessageBox();
                        try
                        {
                            this.timer1.Stop();
                            this.Close();
                        }
                        catch (Exception) { }
                    }
                    else
                    {
                        ("查询支付失败：" + rqyReply[0].jfjgxx + ",你也可以请稍后在“支付查询”里查询缴费结果！").SellaViaMessageBox();
                    }
                }
                else
                {
                    "查询支付超时，请稍后在“支付查询”里查询缴费结果！".SellaViaMessageBox();
                }
            }
            catch (Exception ec)
            {
                StartFormPluginHost.GetSingleton().Logger.Warn("加载支付结果异常！" + ec.ToString());
                ("加载支付结果异常！" + ec.Message).SellaViaMessageBox();
            }
        }
        /// <summary>
        /// Counts down from 7200 to 1 on each tick. The tick after 1 shows "0" and stops the timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (time != 0)
            {
                PayTimeLab.Text = time.ToString() + "秒";
                time--;
            }
            else
            {
                this.PayTimeLab.Text = "0";
                this.timer1.Stop();
            }
        }

        /// <summary>
        /// Both the payment group and the selection button are disabled before dispatching. On a
        /// failed QR reply, HandleReturnPayment enables them again.
        /// </summary>
        private void GetQrBtn_Click(object sender, EventArgs e)
        {
            this.zhifuGroup.Enabled = false;
            SelectTtBtn.Visible = false;
            if (GetQrBtn.Text == "获取缴费二维码")
            {
                pictureBox.Image = null;
                string messagestr = "";
                if (!string.IsNullOrEmpty(messagestr))
                {
                    messagestr.ShowCszsToast(this, NotifacionMessage.WarColor, GDISkin.Enum.DirectionEnum.Center);
                }
                else
                    this.RequstPay();

            }
            else if (GetQrBtn.Text == "完成付款")
            {
                this.RequestQueryPay();
            }
        }

        private void cancleBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DoRushServerPayForm_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to SelectTtBtn. The invoice header changes only when the selection dialog returns
        /// OK.
        /// </summary>
        private void colorBtn1_Click(object sender, EventArgs e)
        {
            SelectKptEnterpriseInfoForm form = new SelectKptEnterpriseInfoForm(_skpLogin);
            if (form.ShowDialog() == DialogResult.OK)
            {
                NsrsbhTextBox1.Text = form.GetSelectItem().Nsrsbh;
                NsrmcTextBox1.Text = form.GetSelectItem().Nsrmc;
            }
        }

        /// <summary>
        /// Index 0 shows the WeChat icon; any other index shows the Alipay icon.
        /// </summary>
        private void payComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (payComboBox.SelectedIndex == 0)
            {
                pictureBox1.Image = Resources.wx;
            }
            else
            {
                pictureBox1.Image = Resources.zfb;
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// PuginPanle, topFormPanle, leftToolPanle, toolPanle, rightToolPanle and BackgroundPanle
        /// come from the base form. The top-docked groups stack in reverse order of adding, so
        /// fwfGroup, which is added last, sits at the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoRushServerPayForm));
            this.TitleLab = new System.Windows.Forms.Label();
            this.FpGroup = new System.Windows.Forms.GroupBox();
            this.NsrsbhTextBox1 = new System.Windows.Forms.Label();
            this.NsrmcTextBox1 = new System.Windows.Forms.Label();
            this.SelectTtBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.tipLab = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.zhifuGroup = new System.Windows.Forms.GroupBox();
            this.jeLb = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.payComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.QrCodePanle = new System.Windows.Forms.Panel();
            this.PayTimeLab = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.ActionPanle = new System.Windows.Forms.Panel();
            this.cancleBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.GetQrBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.fwfGroup = new System.Windows.Forms.GroupBox();
            this.endTmLb = new System.Windows.Forms.Label();
            this.phLb = new System.Windows.Forms.Label();
            this.mcLb = new System.Windows.Forms.Label();
            this.shlb = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.FpGroup.SuspendLayout();
            this.zhifuGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.QrCodePanle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.ActionPanle.SuspendLayout();
            this.fwfGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.ActionPanle);
            this.PuginPanle.Controls.Add(this.QrCodePanle);
            this.PuginPanle.Controls.Add(this.FpGroup);
            this.PuginPanle.Controls.Add(this.zhifuGroup);
            this.PuginPanle.Controls.Add(this.fwfGroup);
            this.PuginPanle.Padding = new System.Windows.Forms.Padding(10);
            this.PuginPanle.Size = new System.Drawing.Size(861, 754);
            // 
            // toolPanle
            // 
            this.toolPanle.Size = new System.Drawing.Size(259, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(861, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(746, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.TitleLab);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(861, 800);
            // 
            // TitleLab
            // 
            this.TitleLab.AutoSize = true;
            this.TitleLab.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TitleLab.ForeColor = System.Drawing.Color.White;
            this.TitleLab.Location = new System.Drawing.Point(16, 9);
            this.TitleLab.Name = "TitleLab";
            this.TitleLab.Size = new System.Drawing.Size(142, 19);
            this.TitleLab.TabIndex = 0;
            this.TitleLab.Text = "服务费在线缴费";
            // 
            // FpGroup
            // 
            this.FpGroup.Controls.Add(this.NsrsbhTextBox1);
            this.FpGroup.Controls.Add(this.NsrmcTextBox1);
            this.FpGroup.Controls.Add(this.SelectTtBtn);
            this.FpGroup.Controls.Add(this.tipLab);
            this.FpGroup.Controls.Add(this.label1);
            this.FpGroup.Controls.Add(this.label2);
            this.FpGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.FpGroup.Font = new System.Drawing.Font("宋体", 12F);
            this.FpGroup.ForeColor = System.Drawing.Color.FromArgb(174, 192, 11);
            this.FpGroup.Location = new System.Drawing.Point(10, 298);
            this.FpGroup.Name = "FpGroup";
            this.FpGroup.Size = new System.Drawing.Size(839, 128);
            this.FpGroup.TabIndex = 13;
            this.FpGroup.TabStop = false;
            this.FpGroup.Text = "   请填写电子发票发票抬头";
            // 
            // NsrsbhTextBox1
            // 
            this.NsrsbhTextBox1.AutoSize = true;
            this.NsrsbhTextBox1.ForeColor = System.Drawing.Color.Black;
            this.NsrsbhTextBox1.Location = new System.Drawing.Point(136, 69);
            this.NsrsbhTextBox1.Name = "NsrsbhTextBox1";
            this.NsrsbhTextBox1.Size = new System.Drawing.Size(0, 16);
            this.NsrsbhTextBox1.TabIndex = 14;
            // 
            // NsrmcTextBox1
            // 
            this.NsrmcTextBox1.AutoSize = true;
            this.NsrmcTextBox1.ForeColor = System.Drawing.Color.Black;
            this.NsrmcTextBox1.Location = new System.Drawing.Point(136, 33);
            this.NsrmcTextBox1.Name = "NsrmcTextBox1";
            this.NsrmcTextBox1.Size = new System.Drawing.Size(0, 16);
            this.NsrmcTextBox1.TabIndex = 13;
            // 
            // SelectTtBtn
            // 
            this.SelectTtBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.SelectTtBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SelectTtBtn.ForeColor = System.Drawing.Color.White;
            this.SelectTtBtn.Location = new System.Drawing.Point(689, 71);
            this.SelectTtBtn.Name = "SelectTtBtn";
            this.SelectTtBtn.Size = new System.Drawing.Size(133, 33);
            this.SelectTtBtn.TabIndex = 9;
            this.SelectTtBtn.Text = "选择开票信息";
            this.SelectTtBtn.UseVisualStyleBackColor = false;
            this.SelectTtBtn.Click += new System.EventHandler(this.colorBtn1_Click);
            // 
            // tipLab
            // 
            this.tipLab.AutoSize = true;
            this.tipLab.Font = new System.Drawing.Font("宋体", 10F);
            this.tipLab.ForeColor = System.Drawing.Color.Red;
            this.tipLab.Location = new System.Drawing.Point(9, 106);
            this.tipLab.Name = "tipLab";
            this.tipLab.Size = new System.Drawing.Size(483, 14);
            this.tipLab.TabIndex = 8;
            this.tipLab.Text = "提示：在线缴费目前只能获取电子发票，请确认发票抬头信息是否需要变更！";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(9, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "购方企业税号：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F);
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(10, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "购方企业名称：";
            // 
            // zhifuGroup
            // 
            this.zhifuGroup.Controls.Add(this.jeLb);
            this.zhifuGroup.Controls.Add(this.pictureBox1);
            this.zhifuGroup.Controls.Add(this.label8);
            this.zhifuGroup.Controls.Add(this.label7);
            this.zhifuGroup.Controls.Add(this.payComboBox);
            this.zhifuGroup.Controls.Add(this.label5);
            this.zhifuGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.zhifuGroup.Font = new System.Drawing.Font("宋体", 12F);
            this.zhifuGroup.ForeColor = System.Drawing.Color.FromArgb(174, 192, 11);
            this.zhifuGroup.Location = new System.Drawing.Point(10, 184);
            this.zhifuGroup.Name = "zhifuGroup";
            this.zhifuGroup.Size = new System.Drawing.Size(839, 114);
            this.zhifuGroup.TabIndex = 14;
            this.zhifuGroup.TabStop = false;
            this.zhifuGroup.Text = "   支付信息";
            // 
            // jeLb
            // 
            this.jeLb.AutoSize = true;
            this.jeLb.ForeColor = System.Drawing.Color.Red;
            this.jeLb.Location = new System.Drawing.Point(427, 58);
            this.jeLb.Name = "jeLb";
            this.jeLb.Size = new System.Drawing.Size(0, 16);
            this.jeLb.TabIndex = 26;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImageLocation = "";
            this.pictureBox1.Location = new System.Drawing.Point(265, 41);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(473, 58);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 16);
            this.label8.TabIndex = 12;
            this.label8.Text = "元";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(333, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 16);
            this.label7.TabIndex = 10;
            this.label7.Text = "缴费金额：";
            // 
            // payComboBox
            // 
            this.payComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.payComboBox.ForeColor = System.Drawing.Color.Black;
            this.payComboBox.FormattingEnabled = true;
            this.payComboBox.Items.AddRange(new object[] {
            "微信支付",
            "支付宝支付"});
            this.payComboBox.Location = new System.Drawing.Point(136, 50);
            this.payComboBox.Name = "payComboBox";
            this.payComboBox.Size = new System.Drawing.Size(123, 24);
            this.payComboBox.TabIndex = 9;
            this.payComboBox.SelectedIndexChanged += new System.EventHandler(this.payComboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(42, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "付款方式：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.DimGray;
            this.label11.Location = new System.Drawing.Point(38, 133);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 16);
            this.label11.TabIndex = 16;
            this.label11.Text = "结束时间：";
            // 
            // QrCodePanle
            // 
            this.QrCodePanle.Controls.Add(this.PayTimeLab);
            this.QrCodePanle.Controls.Add(this.label3);
            this.QrCodePanle.Controls.Add(this.label13);
            this.QrCodePanle.Controls.Add(this.label14);
            this.QrCodePanle.Controls.Add(this.label15);
            this.QrCodePanle.Controls.Add(this.label16);
            this.QrCodePanle.Controls.Add(this.pictureBox);
            this.QrCodePanle.Dock = System.Windows.Forms.DockStyle.Top;
            this.QrCodePanle.Font = new System.Drawing.Font("宋体", 12F);
            this.QrCodePanle.Location = new System.Drawing.Point(10, 426);
            this.QrCodePanle.Name = "QrCodePanle";
            this.QrCodePanle.Size = new System.Drawing.Size(839, 265);
            this.QrCodePanle.TabIndex = 18;
            // 
            // PayTimeLab
            // 
            this.PayTimeLab.AutoSize = true;
            this.PayTimeLab.ForeColor = System.Drawing.Color.DarkRed;
            this.PayTimeLab.Location = new System.Drawing.Point(529, 209);
            this.PayTimeLab.Name = "PayTimeLab";
            this.PayTimeLab.Size = new System.Drawing.Size(0, 16);
            this.PayTimeLab.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(261, 209);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(264, 16);
            this.label3.TabIndex = 12;
            this.label3.Text = "扫描二维码完成付款，付款倒计时：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 10F);
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(38, 234);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(707, 28);
            this.label13.TabIndex = 10;
            this.label13.Text = "提示：开票抬头信息一但完成支付后将无法进行变更，如需变更请关闭当前窗体后重新进入“在线支付”！\r\n获取到支付二维码后，通过手机完成支付后点\"完成支付\"，后台将自动进行开票，稍后程序将自动下载电子发票！\r\n";
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("宋体", 12F);
            this.label14.ForeColor = System.Drawing.Color.DimGray;
            this.label14.Location = new System.Drawing.Point(484, 17);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(24, 16);
            this.label14.TabIndex = 9;
            this.label14.Text = "元";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("宋体", 12F);
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(417, 17);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(16, 16);
            this.label15.TabIndex = 8;
            this.label15.Text = "1";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 12F);
            this.label16.ForeColor = System.Drawing.Color.DimGray;
            this.label16.Location = new System.Drawing.Point(312, 17);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(88, 16);
            this.label16.TabIndex = 7;
            this.label16.Text = "支付金额：";
            // 
            // pictureBox
            // 
            this.pictureBox.ImageLocation = "";
            this.pictureBox.Location = new System.Drawing.Point(327, 36);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(170, 170);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 2;
            this.pictureBox.TabStop = false;
            // 
            // ActionPanle
            // 
            this.ActionPanle.Controls.Add(this.cancleBtn);
            this.ActionPanle.Controls.Add(this.GetQrBtn);
            this.ActionPanle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ActionPanle.Location = new System.Drawing.Point(10, 697);
            this.ActionPanle.Name = "ActionPanle";
            this.ActionPanle.Size = new System.Drawing.Size(839, 45);
            this.ActionPanle.TabIndex = 20;
            // 
            // cancleBtn
            // 
            this.cancleBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.cancleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancleBtn.ForeColor = System.Drawing.Color.White;
            this.cancleBtn.Location = new System.Drawing.Point(689, 3);
            this.cancleBtn.Name = "cancleBtn";
            this.cancleBtn.Size = new System.Drawing.Size(112, 37);
            this.cancleBtn.TabIndex = 3;
            this.cancleBtn.Text = "取消";
            this.cancleBtn.UseVisualStyleBackColor = false;
            this.cancleBtn.Click += new System.EventHandler(this.cancleBtn_Click);
            // 
            // GetQrBtn
            // 
            this.GetQrBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.GetQrBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GetQrBtn.ForeColor = System.Drawing.Color.White;
            this.GetQrBtn.Location = new System.Drawing.Point(526, 3);
            this.GetQrBtn.Name = "GetQrBtn";
            this.GetQrBtn.Size = new System.Drawing.Size(126, 37);
            this.GetQrBtn.TabIndex = 2;
            this.GetQrBtn.Text = "获取缴费二维码";
            this.GetQrBtn.UseVisualStyleBackColor = false;
            this.GetQrBtn.Click += new System.EventHandler(this.GetQrBtn_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // fwfGroup
            // 
            this.fwfGroup.Controls.Add(this.endTmLb);
            this.fwfGroup.Controls.Add(this.phLb);
            this.fwfGroup.Controls.Add(this.mcLb);
            this.fwfGroup.Controls.Add(this.shlb);
            this.fwfGroup.Controls.Add(this.label17);
            this.fwfGroup.Controls.Add(this.label11);
            this.fwfGroup.Controls.Add(this.label18);
            this.fwfGroup.Controls.Add(this.label19);
            this.fwfGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.fwfGroup.Font = new System.Drawing.Font("宋体", 12F);
            this.fwfGroup.ForeColor = System.Drawing.Color.FromArgb(174, 192, 11);
            this.fwfGroup.Location = new System.Drawing.Point(10, 10);
            this.fwfGroup.Name = "fwfGroup";
            this.fwfGroup.Size = new System.Drawing.Size(839, 174);
            this.fwfGroup.TabIndex = 21;
            this.fwfGroup.TabStop = false;
            this.fwfGroup.Text = "   服务费缴费方信息";
            // 
            // endTmLb
            // 
            this.endTmLb.AutoSize = true;
            this.endTmLb.ForeColor = System.Drawing.Color.Black;
            this.endTmLb.Location = new System.Drawing.Point(129, 133);
            this.endTmLb.Name = "endTmLb";
            this.endTmLb.Size = new System.Drawing.Size(0, 16);
            this.endTmLb.TabIndex = 25;
            // 
            // phLb
            // 
            this.phLb.AutoSize = true;
            this.phLb.ForeColor = System.Drawing.Color.Black;
            this.phLb.Location = new System.Drawing.Point(129, 102);
            this.phLb.Name = "phLb";
            this.phLb.Size = new System.Drawing.Size(0, 16);
            this.phLb.TabIndex = 24;
            // 
            // mcLb
            // 
            this.mcLb.AutoSize = true;
            this.mcLb.ForeColor = System.Drawing.Color.Black;
            this.mcLb.Location = new System.Drawing.Point(130, 65);
            this.mcLb.Name = "mcLb";
            this.mcLb.Size = new System.Drawing.Size(0, 16);
            this.mcLb.TabIndex = 23;
            // 
            // shlb
            // 
            this.shlb.AutoSize = true;
            this.shlb.ForeColor = System.Drawing.Color.Black;
            this.shlb.Location = new System.Drawing.Point(129, 32);
            this.shlb.Name = "shlb";
            this.shlb.Size = new System.Drawing.Size(0, 16);
            this.shlb.TabIndex = 22;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.DimGray;
            this.label17.Location = new System.Drawing.Point(38, 102);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(88, 16);
            this.label17.TabIndex = 4;
            this.label17.Text = "税控盘号：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.DimGray;
            this.label18.Location = new System.Drawing.Point(6, 32);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(120, 16);
            this.label18.TabIndex = 0;
            this.label18.Text = "纳税人识别号：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.DimGray;
            this.label19.Location = new System.Drawing.Point(41, 65);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 16);
            this.label19.TabIndex = 2;
            this.label19.Text = "企业名称：";
            // 
            // DoRushServerPayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 800);
            this.Name = "DoRushServerPayForm";
            this.Text = "服务费在线缴费";
            this.Load += new System.EventHandler(this.DoRushServerPayForm_Load);
            this.PuginPanle.ResumeLayout(false);
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.FpGroup.ResumeLayout(false);
            this.FpGroup.PerformLayout();
            this.zhifuGroup.ResumeLayout(false);
            this.zhifuGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.QrCodePanle.ResumeLayout(false);
            this.QrCodePanle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ActionPanle.ResumeLayout(false);
            this.fwfGroup.ResumeLayout(false);
            this.fwfGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label TitleLab;
        private System.Windows.Forms.GroupBox FpGroup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox zhifuGroup;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox payComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel QrCodePanle;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel ActionPanle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label PayTimeLab;
        /// <summary>
        /// Ticks every 1000 ms; it is started by a successful QR reply and stopped at zero or on
        /// close.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn GetQrBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn cancleBtn;
        private System.Windows.Forms.GroupBox fwfGroup;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label tipLab;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn SelectTtBtn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label endTmLb;
        private System.Windows.Forms.Label phLb;
        private System.Windows.Forms.Label mcLb;
        private System.Windows.Forms.Label shlb;
        private System.Windows.Forms.Label jeLb;
        /// <summary>
        /// These two are Labels, so the invoice header can only be changed through the selection
        /// dialog.
        /// </summary>
        private System.Windows.Forms.Label NsrsbhTextBox1;
        private System.Windows.Forms.Label NsrmcTextBox1;
    }
}
