/*
 * Handles one report from the command line. It decodes the report, asks the user through
 * ReportForm when the report calls for a dialog, sends it with BugReportSender and may restart the
 * reporting program. Without the dialog, the report is sent with an empty description and never
 * restarts anything.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using NLog;
using SellaVia.Common.Util.AppMode;
using SellaVia.Common.Util.Helpers;

namespace SellaViaBugReport
{
    static class Program
    {
        /// <summary>
        /// args[0]: the BugReportMode as Base64 of its UTF-8 JSON (ApplicationHelper.StartBugReport).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0) return;
            // A malformed Base64 argument makes Convert.FromBase64String throw FormatException,
            // which nothing here catches.
            var mode = JsonConvert.DeserializeObject<BugReportMode>(Encoding.UTF8.GetString(Convert.FromBase64String(args[0])));
            bool withUi = mode.IsReportWithUi || mode.IsQuestionReport;
            string description = "";
            bool send = true, restart = false;
            if (withUi)
            {
                Application.EnableVisualStyles();
                using (var form = new ReportForm(mode))
                {
                    send = form.ShowDialog() == DialogResult.OK;
                    description = form.Description;
                    // Restart is read whatever the dialog result was, so cancelling still restarts
                    // when the box is checked. All three values are read before the form is
                    // disposed.
                    restart = form.Restart;
                }
            }
            if (send)
            {
                try
                {
                    BugReportSender.Send(mode, description);
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().Error(ex);
                    // Failures are always logged, but the message box appears only when the dialog
                    // was shown.
                    if (withUi) MessageBox.Show("问题报告发送失败：" + ex.Message, "问题反馈");
                }
            }
            if (restart && File.Exists(mode.RestartFilePath)) ProcessHelper.StartExtApp(mode.RestartFilePath);
        }
    }
}
