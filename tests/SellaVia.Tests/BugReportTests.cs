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
                report.LogDir.Add(logs + "\\");
                report.ReceiveEmailAddress.Add("support@mail.example");
                var arg = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(report)));
                Assert.True(TestPaths.StartMono(Path.Combine(app, "BrileFen.exe"), arg).WaitForExit(60000));

                var mail = File.ReadAllText(Assert.Single(smtp.Mails));
                Assert.Contains("To: support@mail.example", mail);
                Assert.Contains("filename=BugReport_", mail);
                using (var zip = ZipFile.OpenRead(Assert.Single(Directory.GetFiles(report.BugReportTempDir, "*.zip"))))
                using (var r = new StreamReader(zip.GetEntry("logs0/2026-12-01.log").Open()))
                    Assert.Equal("the log line", r.ReadToEnd());
            }
        }
    }
}
