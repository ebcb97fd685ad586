using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using SellaVia.Common.Util.AppMode;
using Xunit;

namespace SellaVia.Tests
{
    public class BugReportTests
    {
        [Fact]
        public void R1_TheReporterMailsTheNamedLogFolderAsOneArchive()
        {
            var root = TestPaths.NewTempDir();
            var app = Path.Combine(root, "SellaViaCszsTray");
            var logs = Path.Combine(app, "logs");
            Directory.CreateDirectory(logs);
            File.WriteAllText(Path.Combine(logs, "2026-12-01.log"), "the log line");
            // All DLLs of the reporter's build output, plus BrileFen.exe, are copied into the fake
            // program folder, so the reporter runs beside the logs it reports.
            var built = Path.Combine(TestPaths.Root, "022_SellaViaBugReportApp", "bin", "Debug");
            foreach (var f in Directory.GetFiles(built, "*.dll").Concat(new[] { Path.Combine(built, "BrileFen.exe") }))
                File.Copy(f, Path.Combine(app, Path.GetFileName(f)));
            using (var smtp = new MailServer())
            {
                File.WriteAllText(Path.Combine(app, "BrileFen.exe.config"), "<configuration><appSettings><add key=\"SmtpHost\" value=\"127.0.0.1\" />" +
                    "<add key=\"SmtpPort\" value=\"" + smtp.Port + "\" /></appSettings></configuration>");
                var report = new BugReportMode
                {
                    ReportAppName = "SellaViaCszsTray", BugMessage = "boom", IsReportWithUi = false,
                    BugReportTempDir = Path.Combine(root, "BugReportTemp"), SendEmailAddress = "bugreport@mail.example",
                };
                // The folder is registered with a trailing backslash, and the archive stores this
                // first folder's files under logs0/, which is where the assertion below reads
                // them.
                report.LogDir.Add(logs + "\\");
                report.ReceiveEmailAddress.Add("support@mail.example");
                // The reporter receives its whole settings object as one command-line token: JSON,
                // encoded as UTF-8 and then as Base64.
                var arg = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(report)));
                // Waits up to 60 s for the reporter to exit; a timeout fails the test before the
                // mail is examined.
                Assert.True(TestPaths.StartMono(Path.Combine(app, "BrileFen.exe"), arg).WaitForExit(60000));

                // Exactly one mail must have arrived; each Mails entry is a file path, read whole
                // as the raw message.
                var mail = File.ReadAllText(Assert.Single(smtp.Mails));
                Assert.Contains("To: support@mail.example", mail);
                Assert.Contains("filename=BugReport_", mail);
                // The archive also stays in the temp folder, and its logs0 entry must hold the log
                // text unchanged.
                using (var zip = ZipFile.OpenRead(Assert.Single(Directory.GetFiles(report.BugReportTempDir, "*.zip"))))
                using (var r = new StreamReader(zip.GetEntry("logs0/2026-12-01.log").Open()))
                    Assert.Equal("the log line", r.ReadToEnd());
            }
        }
            /// <summary>Inside a program folder: what the crash handler does with an exception, a log folder and an extend file registered.</summary>
        public static void CrashReportScenario(string[] args)
        {
            // StartupPath is the copied program folder the runner was started in, so the logs
            // folder is created inside that program.
            var logs = Path.Combine(System.Windows.Forms.Application.StartupPath, "logs");
            Directory.CreateDirectory(logs);
            File.WriteAllText(Path.Combine(logs, "crash.log"), "before the crash");
            // Reporting without UI lets the scenario finish with no one at the screen.
            SellaVia.BugReport.ApplicationHelper.IsReportWithUi = false;
            SellaVia.BugReport.ApplicationHelper.LogDir.Add(logs + "\\");
            // The same crash log is also registered as an extend file under the name system.ini.
            SellaVia.BugReport.ApplicationHelper.RegisterExtendFile("system.ini", Path.Combine(logs, "crash.log"));
            SellaVia.BugReport.ApplicationHelper.StartBugReport(new InvalidOperationException("boom"), false);
        }

        [Fact]
        public void L23_ACrashReportOfAProgramEndsInAMailWithItsLogs()
        {
            var root = TestPaths.NewTempDir();
            // The installed tray program is copied into a fresh root, and the zip is later looked
            // for under that root's BugReportTemp folder.
            var app = TestPaths.CopyProgram(Path.Combine(TestPaths.Install, "SellaViaCszsTray"), root, "SellaViaCszsTray");
            using (var smtp = new MailServer())
            {
                var config = Path.Combine(app, "BrileFen.exe.config");
                File.WriteAllText(config, File.ReadAllText(config).Replace("value=\"25\"", "value=\"" + smtp.Port + "\""));
                TestPaths.RunIn(app, "SellaVia.Tests.BugReportTests.CrashReportScenario");
                // Polls up to 300 × 100 ms = 30 s for the first mail, since the test does not
                // assume it has arrived when RunIn returns.
                for (int i = 0; i < 300 && smtp.Mails.Length == 0; i++) System.Threading.Thread.Sleep(100);
                var mail = File.ReadAllText(Assert.Single(smtp.Mails));
                Assert.Contains("filename=BugReport_", mail);
                using (var zip = ZipFile.OpenRead(Assert.Single(Directory.GetFiles(Path.Combine(root, "BugReportTemp"), "*.zip"))))
                    Assert.Contains(zip.Entries, e => e.FullName.EndsWith("crash.log"));
            }
        }
    }
}
