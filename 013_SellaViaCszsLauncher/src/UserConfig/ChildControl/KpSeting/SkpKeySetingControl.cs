/*
 * Edits three masked secrets. The default device password goes in SystemConfigMode. The current
 * device password and certificate password go in the user's yhcs record. LoadConfig falls back to
 * the default password when yhcs is missing. CheckSaveConfig requires both device passwords.
 * SaveConfig always updates the default, but writes the yhcs record through
 * UserConfigBusiness.SaveYhcs only when the record is new or its values changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.CommonApp.CommonApp;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.GDISkin.Controls.PanelControl;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting
{
    /// <summary>
    /// 税控盘：默认税控盘口令，以及当前税控盘的口令与数字证书密码
    /// </summary>
    public class SkpKeySetingControl : SetItemBaseControl, ISetGroup
    {
        private UserLoginMode _userLogin;
        private SystemConfigMode _systemConfig;
        private SetGroup _setGrouper;
        private Grouper grouper = new Grouper { Dock = DockStyle.Fill, BackgroundColor = Color.White, BorderColor = Color.Silver, Padding = new Padding(20) };
        private TextBox defSkpklTb = new TextBox { Location = new Point(150, 35), Width = 160, PasswordChar = '*' };
        /// <summary>
        /// Current device password. It is prefilled with the default when the user has no yhcs
        /// record.
        /// </summary>
        private TextBox skpklTb = new TextBox { Location = new Point(150, 68), Width = 160, PasswordChar = '*' };
        private TextBox keypwdTb = new TextBox { Location = new Point(150, 101), Width = 160, PasswordChar = '*' };

        public SkpKeySetingControl(UserLoginMode userLogin, SystemConfigMode systemConfig)
        {
            this.Name = "税控盘密码";
            grouper.GroupTitle = this.Name;
            grouper.Controls.AddRange(new Control[] { new Label { Text = "默认税控盘口令", AutoSize = true, Location = new Point(25, 38) }, defSkpklTb,
                new Label { Text = "当前税控盘口令", AutoSize = true, Location = new Point(25, 71) }, skpklTb,
                new Label { Text = "数字证书密码", AutoSize = true, Location = new Point(25, 104) }, keypwdTb });
            setContentPanle.Controls.Add(grouper);
            setContentPanle.Size = new Size(504, 145);
            this.Dock = DockStyle.Top;
            _userLogin = userLogin;
            _systemConfig = systemConfig;
        }

        public SetGroup SetGrouper
        {
            get { return _setGrouper ?? (_setGrouper = new SetGroup(grouper)); }
        }

        public bool CheckSaveConfig(ref string error)
        {
            // Values are trimmed before the check, so spaces alone count as empty. The certificate
            // password may be left blank.
            if (defSkpklTb.Text.Trim() == "" || skpklTb.Text.Trim() == "")
            {
                error = "税控盘口令不能为空";
                return false;
            }
            return true;
        }

        public void LoadConfig()
        {
            defSkpklTb.Text = _systemConfig.DefSkpkl;
            // Without a yhcs record, the default password is shown so the user starts from it.
            skpklTb.Text = _userLogin.yhcs != null ? _userLogin.yhcs.Skpkl : _systemConfig.DefSkpkl;
            keypwdTb.Text = _userLogin.yhcs != null ? _userLogin.yhcs.keypwd : "";
        }

        public void CloseGroup()
        {
        }

        public void SaveConfig()
        {
            // The default is stored trimmed, even when the yhcs save below is skipped.
            _systemConfig.DefSkpkl = defSkpklTb.Text.Trim();
            T_Yhcs yhcs = _userLogin.yhcs ?? new T_Yhcs();
            // The save is skipped only when an existing record already holds the same trimmed
            // values. A brand-new record is always saved, even if its fields would compare equal.
            if (yhcs.Skpkl == skpklTb.Text.Trim() && yhcs.keypwd == keypwdTb.Text.Trim() && _userLogin.yhcs != null)
                return;
            yhcs.Skpkl = skpklTb.Text.Trim();
            yhcs.keypwd = keypwdTb.Text.Trim();
            // gxrq is stamped only when a save actually happens.
            yhcs.gxrq = DateTime.Now;
            // Attached to the login before SaveYhcs, so the in-memory login already holds the
            // record when it is saved.
            _userLogin.yhcs = yhcs;
            UserConfigBusiness.SaveYhcs(_userLogin, yhcs);
        }

        public void LoadKpSetRollBuck()
        {
        }
    }
}
