/*
 * Collects the tax-control disk password and the digital certificate password for a login. The
 * fields are prefilled from the user's saved parameters, or, when there are none, the disk
 * password comes from the system default. On OK both values must be non-empty. The form then
 * updates the user's T_Yhcs record, or creates one, stamps gxrq with the current time, attaches it
 * to the login and saves it through UserConfigBusiness before closing with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.GDISkin.Forms.CommForm;
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Launcher.LauncherForm
{
    /// <summary>
    /// 设置税控盘口令与税务数字证书密码
    /// </summary>
    public class AccessSkpStatementForm : BaseDialogForm
    {
        private UserLoginMode _userLogin;
        private TextBox skpklTb = new TextBox { Location = new Point(130, 60), Width = 200, PasswordChar = '*' };
        private TextBox keypwdTb = new TextBox { Location = new Point(130, 95), Width = 200, PasswordChar = '*' };

        public AccessSkpStatementForm(UserLoginMode userLogin)
        {
            _userLogin = userLogin;
            titleLab.Text = "税务数字证书密码";
            Size = new Size(400, 240);
            // OK has no DialogResult, so the form stays open until validation passes; cancel
            // closes directly.
            Button okBtn = new Button { Text = "确定", Location = new Point(160, 135) };
            Button cancelBtn = new Button { Text = "取消", Location = new Point(250, 135), DialogResult = DialogResult.Cancel };
            okBtn.Click += OkBtn_Click;
            PuginPanle.Controls.AddRange(new Control[] {
                new Label { Text = userLogin.LoginTipMessage + "\r\n" + userLogin.GetAccountInofr(), AutoSize = true, Location = new Point(20, 15) },
                new Label { Text = "税控盘口令", AutoSize = true, Location = new Point(20, 63) }, skpklTb,
                new Label { Text = "数字证书密码", AutoSize = true, Location = new Point(20, 98) }, keypwdTb, okBtn, cancelBtn });
            // With no saved yhcs, the disk password defaults to the system config value and the
            // certificate password starts empty.
            skpklTb.Text = userLogin.yhcs != null ? userLogin.yhcs.Skpkl : StartFormPluginHost.GetSingleton().SystemConfig.DefSkpkl;
            keypwdTb.Text = userLogin.yhcs != null ? userLogin.yhcs.keypwd : "";
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            SetLocationCenter();
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, because both values are trimmed before the
            // check.
            if (skpklTb.Text.Trim() == "" || keypwdTb.Text.Trim() == "")
            {
                NotifacionHelper.SellaViaMessageBox(this, "税控盘口令和数字证书密码不能为空！");
                return;
            }
            // An existing record is reused so its other fields are kept; a new one is created only
            // when the login has none.
            T_Yhcs yhcs = _userLogin.yhcs ?? new T_Yhcs();
            yhcs.Skpkl = skpklTb.Text.Trim();
            yhcs.keypwd = keypwdTb.Text.Trim();
            yhcs.gxrq = DateTime.Now;
            // Assigned before saving, so the in-memory login holds the new values.
            _userLogin.yhcs = yhcs;
            UserConfigBusiness.SaveYhcs(_userLogin, yhcs);
            // Reached only if SaveYhcs returns; if it throws, the dialog stays open.
            DialogResult = DialogResult.OK;
        }
    }
}
