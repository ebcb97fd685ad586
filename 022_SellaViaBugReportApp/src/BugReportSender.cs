/*
 * Builds a bug report and mails it. First, each file under every existing log folder and each
 * existing extra file goes into a new zip in BugReportTempDir. Then a plain-text body is composed
 * from the report fields and run parameters, the zip is attached and the mail goes out over SMTP.
 * Failures are not caught here and reach the caller.
 */
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Mail;
using System.Text;
using SellaVia.Common.Util.AppMode;

namespace SellaViaBugReport
{
    public static class BugReportSender
    {
        /// <summary>
        /// Packs the log folders and extend files into one zip under BugReportTempDir and mails it to the receivers.
        /// </summary>
        public static void Send(BugReportMode mode, string description)
        {
            Directory.CreateDirectory(mode.BugReportTempDir);
            // The stamp runs to the millisecond (17 digits), so two reports made in the same
            // second still get different files.
            string zipPath = Path.Combine(mode.BugReportTempDir, "BugReport_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".zip");
            using (ZipArchive zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                // Example: folder C:\Logs at index 0 with file C:\Logs\a\b.txt gives the entry
                // logs0/a/b.txt. The index keeps equal relative paths from different folders
                // apart.
                for (int i = 0; i < mode.LogDir.Count; i++)
                {
                    string dir = mode.LogDir[i];
                    if (!Directory.Exists(dir)) continue;
                    foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                        AddFile(zip, file, "logs" + i + "/" + file.Substring(dir.Length).TrimStart('\\', '/').Replace('\\', '/'));
                }
                // Extra files lose their folders and go under files/ by file name alone.
                foreach (string file in mode.ExtendFiles)
                {
                    if (File.Exists(file)) AddFile(zip, file, "files/" + Path.GetFileName(file.Replace('\\', '/')));
                }
            }

            var body = new StringBuilder();
            body.AppendLine(description);
            body.AppendLine("程序：" + mode.ReportAppName + " " + mode.AppPubVersion + " (" + mode.VersionName + ", " + mode.AppExeVersion + ")");
            body.AppendLine("路径：" + mode.ReportFilePath);
            body.AppendLine("异常：" + mode.BugMessage);
            body.AppendLine(mode.BugStackTrace);
            foreach (var parm in mode.RunParmDic) body.AppendLine(parm.Key + "=" + parm.Value);

            // The zip's using block has ended by here, which completes and closes the archive
            // before it is attached.
            using (var mail = new MailMessage())
            {
                mail.From = new MailAddress(mode.SendEmailAddress);
                foreach (string to in mode.ReceiveEmailAddress) mail.To.Add(to);
                mail.Subject = (mode.IsQuestionReport ? "问题反馈：" : "异常报告：") + mode.ReportAppName + " " + mode.AppPubVersion;
                mail.SubjectEncoding = mail.BodyEncoding = new UTF8Encoding(false);
                mail.Body = body.ToString();
                mail.Attachments.Add(new Attachment(zipPath));
                int port;
                // A missing or non-numeric SmtpPort falls back to 25, and a missing SmtpHost falls
                // back to 127.0.0.1.
                if (!int.TryParse(ConfigurationManager.AppSettings["SmtpPort"], out port)) port = 25;
                using (var client = new SmtpClient(ConfigurationManager.AppSettings["SmtpHost"] ?? "127.0.0.1", port))
                {
                    // Credentials are set only when a key is configured.
                    if (!string.IsNullOrEmpty(mode.SendEmailKey))
                        client.Credentials = new NetworkCredential(mode.SendEmailAddress, mode.SendEmailKey);
                    client.Send(mail);
                }
            }
        }

        /// <summary>
        /// Log files may still be open for writing by the reporting program.
        /// </summary>
        static void AddFile(ZipArchive zip, string file, string entryName)
        {
            // Sharing ReadWrite and Delete lets the open succeed while another process still has
            // the file open for writing or deletion. Read sharing alone would throw IOException
            // for such a log.
            using (var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var target = zip.CreateEntry(entryName).Open())
                source.CopyTo(target);
        }
    }
}
