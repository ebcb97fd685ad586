/*
 * Asks the user to confirm a repair, then runs the repair and an optional check under the overlay.
 * It then rewrites the dialog into a result message with one close button. Exceptions from either
 * step never escape; they become the message text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Controls.ButtonControl;
using SellaVia.GDISkin.Helper;

namespace SellaVia.GDISkin.Forms.CommForm
{
    /// <summary>
    /// 询问是否修复的对话框：确定后在遮罩层下执行 FixAction，再用 CheckAction 检查并显示结果
    /// </summary>
    public class WaitTaskForm : BaseDialogForm
    {
        public Action FixAction { get; set; }

        public Func<bool> CheckAction { get; set; }

        private readonly Label _msgLab;
        private readonly ColorBtn _okBtn;
        private readonly ColorBtn _cancelBtn;

        public WaitTaskForm(string message, string okText, string cancelText)
        {
            titleLab.Text = "提示";
            ClientSize = new Size(420, 200);
            _msgLab = new Label { Location = new Point(20, 20), Size = new Size(380, 70), Text = message, ForeColor = Color.FromArgb(102, 102, 102) };
            _okBtn = new ColorBtn { Text = okText, Size = new Size(74, 26), Location = new Point(232, 110) };
            _cancelBtn = new ColorBtn { Text = cancelText, Size = new Size(74, 26), Location = new Point(320, 110), DialogResult = DialogResult.Cancel };
            _okBtn.Click += OkBtn_Click;
            PuginPanle.Controls.Add(_msgLab);
            PuginPanle.Controls.Add(_okBtn);
            PuginPanle.Controls.Add(_cancelBtn);
            SetLocationCenter();
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Disabled first, so a second click during the run cannot start another repair.
            _okBtn.Enabled = false;
            DoActionWithOpaqueLayer(PuginPanle, () =>
            {
                string result;
                try
                {
                    if (FixAction != null) FixAction();
                    // With no check set, a repair that does not throw counts as success.
                    result = CheckAction == null || CheckAction() ? "修复成功" : "修复失败";
                }
                catch (Exception ex)
                {
                    result = "修复失败:" + ex.Message;
                }
                // The body may run off the UI thread, so the label and button changes go through
                // InvokeAction.
                this.InvokeAction(() =>
                {
                    _msgLab.Text = result;
                    _okBtn.Visible = false;
                    _cancelBtn.Text = "关闭";
                    // The remaining button now closes the dialog with OK instead of Cancel.
                    _cancelBtn.DialogResult = DialogResult.OK;
                });
            }, "正在修复,请稍候......", new System.Collections.Generic.List<Control>());
        }
    }
}
