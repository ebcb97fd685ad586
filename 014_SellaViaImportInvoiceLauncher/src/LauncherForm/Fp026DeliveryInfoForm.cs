/*
 * A dialog that pushes an issued electronic invoice to a phone number or an email address. It
 * collects the invoice code, number and contact fields, then raises RequestPush026FpEvent with a
 * Push026FpMode. It shows whatever IsSuccess and Result the subscribers left on that object. The
 * form registers itself with the plugin host's event broker when it is built and unregisters when
 * it closes.
 */
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm
{
    /// <summary>
    /// 电子发票推送（短信/邮箱）
    /// </summary>
    public class Fp026DeliveryInfoForm : UserLoginCloseForm, IPublisherRequestPush026Fp
    {
        private UserLoginMode _userLogin;
        /// <summary>
        /// Set only through EnableCheckSure; when true, the user must confirm before the push event
        /// is raised.
        /// </summary>
        private bool _checkSure;
        private TextBox fpdmTb = new TextBox { Location = new Point(100, 20), Width = 200 };
        private TextBox fphmTb = new TextBox { Location = new Point(100, 50), Width = 200 };
        private TextBox telTb = new TextBox { Location = new Point(100, 80), Width = 200 };
        private TextBox emailTb = new TextBox { Location = new Point(100, 110), Width = 200 };
        private Button sureBtn = new Button { Text = "推送", Location = new Point(100, 145), Width = 90 };

        public event EventHandler<EventBrokerArgs<Push026FpMode>> RequestPush026FpEvent;

        /// <summary>
        /// Fills code and number from the device's current invoice fields and leaves phone and
        /// email empty.
        /// </summary>
        public Fp026DeliveryInfoForm(FpGpxx fpGpxx, UserLoginMode userLogin)
            : this(userLogin, fpGpxx.dqfpdm, fpGpxx.dqfphm, "", "", "")
        {
        }

        public Fp026DeliveryInfoForm(UserLoginMode userLogin, string fpdm, string fphm, string tel, string email, string pdf_key)
        {
            this.Text = "电子发票推送";
            this.ClientSize = new Size(340, 240);
            this.StartPosition = FormStartPosition.CenterParent;
            _userLogin = userLogin;
            fpdmTb.Text = fpdm;
            fphmTb.Text = fphm;
            telTb.Text = tel;
            emailTb.Text = email;
            PuginPanle.Controls.AddRange(new Control[] { new Label { Text = "发票代码", Location = new Point(20, 23), AutoSize = true }, fpdmTb,
                new Label { Text = "发票号码", Location = new Point(20, 53), AutoSize = true }, fphmTb,
                new Label { Text = "手机号码", Location = new Point(20, 83), AutoSize = true }, telTb,
                new Label { Text = "电子邮箱", Location = new Point(20, 113), AutoSize = true }, emailTb, sureBtn });
            sureBtn.Click += sureBtn_Click;
            // Registration lets the host's broker connect RequestPush026FpEvent to its
            // subscribers.
            ImportInvoicePluginHost.GetSingleton().RegisterPluginEventBroker(this);
            // Unregistering on close stops the host from holding and raising events on a closed
            // form.
            this.FormClosed += (s, e) => ImportInvoicePluginHost.GetSingleton().UnRegisterPluginEventBroker(this);
        }

        /// <summary>
        /// 推送前要求确认
        /// </summary>
        public void EnableCheckSure()
        {
            _checkSure = true;
        }

        private void sureBtn_Click(object sender, EventArgs e)
        {
            // The push payload carries _userLogin.RegSkpxx as Skp, so nothing is sent without a
            // logged-in device.
            if (_userLogin == null || _userLogin.RegSkpxx == null)
            {
                NotifacionHelper.SellaViaMessageBox(this, "税控盘未登录，不能推送");
                return;
            }
            // && binds tighter than ||, so this requires the code, the number, and at least one of
            // phone or email.
            if (string.IsNullOrWhiteSpace(fpdmTb.Text) || string.IsNullOrWhiteSpace(fphmTb.Text) || string.IsNullOrWhiteSpace(telTb.Text) && string.IsNullOrWhiteSpace(emailTb.Text))
            {
                NotifacionHelper.SellaViaMessageBox(this, "请填写发票代码、发票号码及手机号码或电子邮箱");
                return;
            }
            if (_checkSure && NotifacionHelper.SellaViaMessageBox(this, "确认推送该电子发票？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // PrintStyle is always "0" and IsPush always true here; the initializer sets neither
            // IsSuccess nor Result.
            Push026FpMode push = new Push026FpMode
            {
                Skp = _userLogin.RegSkpxx, IsPush = true, PrintStyle = "0", Fpdm = fpdmTb.Text.Trim(), Fphm = fphmTb.Text.Trim(),
                Tel = telTb.Text.Trim(), Email = emailTb.Text.Trim()
            };
            // The handlers run synchronously on this call, so any result they write to push is in
            // place when the message below reads it.
            if (RequestPush026FpEvent != null)
            {
                RequestPush026FpEvent(this, new EventBrokerArgs<Push026FpMode>(new MessageData<Push026FpMode>(push)));
            }
            // Shown whether the push worked or not; on failure the form stays open so the user can
            // correct the fields.
            NotifacionHelper.SellaViaMessageBox(this, push.IsSuccess ? "推送成功" : "推送失败：" + push.Result);
            if (push.IsSuccess)
            {
                // Setting DialogResult closes the form when it was opened modally.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
