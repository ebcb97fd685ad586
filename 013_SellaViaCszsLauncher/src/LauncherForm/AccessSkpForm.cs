/*
 * Modal prompt shown after the default tax-control disk password is rejected; its label echoes the
 * default that failed. The OK and exit buttons close the dialog through their DialogResult, and
 * Skpkl returns the trimmed input only when the result is OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Forms.CommForm;

namespace SellaVia.Cszs.Launcher.LauncherForm
{
    /// <summary>
    /// 输入税控盘口令
    /// </summary>
    public class AccessSkpForm : BaseDialogForm
    {
        private TextBox skpklTb = new TextBox { Location = new Point(110, 50), Width = 200, PasswordChar = '*' };

        public AccessSkpForm(string defSkpkl)
        {
            titleLab.Text = "税控盘口令";
            Size = new Size(380, 210);
            Button okBtn = new Button { Text = "确定", Location = new Point(140, 90), DialogResult = DialogResult.OK };
            Button cancelBtn = new Button { Text = "退出", Location = new Point(230, 90), DialogResult = DialogResult.Cancel };
            PuginPanle.Controls.AddRange(new Control[] {
                new Label { Text = "使用口令 " + defSkpkl + " 访问税控盘失败，请输入税控盘口令：", AutoSize = true, Location = new Point(20, 20) },
                new Label { Text = "税控盘口令", AutoSize = true, Location = new Point(20, 53) }, skpklTb, okBtn, cancelBtn });
            // Enter triggers OK and Esc triggers exit.
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            SetLocationCenter();
        }

        /// <summary>
        /// 输入的口令；取消时为空
        /// </summary>
        public string Skpkl
        {
            // Input is trimmed, so "  1234 " gives "1234"; after a cancel this returns an empty
            // string whatever was typed.
            get { return DialogResult == DialogResult.OK ? skpklTb.Text.Trim() : ""; }
        }
    }
}
