/*
 * Builds the report dialog in code: a prompt label, a multiline description box, a restart check
 * box, and Send and Cancel buttons that close the dialog with OK or Cancel. The prompt shows the
 * program name and error message only for error reports. After ShowDialog returns, Program reads
 * Description and Restart.
 */
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.Util.AppMode;

namespace SellaViaBugReport
{
    /// <summary>
    /// Asks the user to describe the problem before the report is sent.
    /// </summary>
    public class ReportForm : Form
    {
        /// <summary>
        /// AcceptsReturn stays false, so Enter in this box presses the AcceptButton (Send), and
        /// Ctrl+Enter inserts a line break.
        /// </summary>
        readonly TextBox descriptionBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 60), Size = new Size(400, 120) };
        readonly CheckBox restartBox = new CheckBox { Text = "发送后重新启动程序", Checked = true, AutoSize = true, Location = new Point(12, 190) };

        public string Description => descriptionBox.Text;
        readonly bool canRestart;
        /// <summary>
        /// The box starts checked even while hidden, so canRestart is tested too. Without it,
        /// question reports and reports without a restart path would still ask for a restart.
        /// </summary>
        public bool Restart => canRestart && restartBox.Checked;

        public ReportForm(BugReportMode mode)
        {
            Text = mode.IsQuestionReport ? "问题反馈" : "程序异常";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(424, 250);
            var tipLabel = new Label
            {
                Location = new Point(12, 9),
                Size = new Size(400, 45),
                Text = (mode.IsQuestionReport ? "" : mode.ReportAppName + " 出现异常：" + mode.BugMessage + "\r\n") + "请描述您遇到的问题，我们将把日志一并发送给客服："
            };
            // Field initializers run before this constructor body, so restartBox already exists
            // here.
            restartBox.Visible = canRestart = !mode.IsQuestionReport && !string.IsNullOrEmpty(mode.RestartFilePath);
            var sendButton = new Button { Text = "发送", DialogResult = DialogResult.OK, Location = new Point(256, 215) };
            var cancelButton = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(337, 215) };
            Controls.AddRange(new Control[] { tipLabel, descriptionBox, restartBox, sendButton, cancelButton });
            AcceptButton = sendButton;
            CancelButton = cancelButton;
        }
    }
}
