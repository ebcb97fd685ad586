/*
 * Downloads one file over FTP, either from scratch or continuing after the bytes already on disk.
 * Get builds the URL and gets the remote size from SIZE, falling back to a LIST line. It then
 * compares that size with the local length to decide: fail, finish early, or transfer from that
 * offset. The transfer goes through Copy, which raises the progress events, and
 * DownloadFileCompleted fires once per call whatever the outcome. Abort may run on another thread;
 * it uses the two volatile fields to stop the running request and any later call.
 */
using System;
using System.IO;
using System.Net;
using SellaVia.NetSocket.Util.DotNetFtpLib.Helper;

namespace SellaVia.NetSocket.Util.DotNetFtpLib
{
    /// <summary>
    /// FTP下载（支持断点续传）
    /// </summary>
    public class FtpClient
    {
        /// <summary>
        /// Never reset, so after Abort every later Get fails at once with RequestCanceled.
        /// </summary>
        private volatile bool aborted;
        /// <summary>
        /// Holds only the download request while it runs, so Abort can cancel it; cleared in Get's
        /// finally block.
        /// </summary>
        private volatile WebRequest current;

        public string Host { get; set; }
        public int Port { get; set; } = 21;
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool UsePassive { get; set; } = true;
        /// <summary>
        /// 超时（毫秒）
        /// </summary>
        public int TimeOut { get; set; } = 30000;
        public object CurrentDownTag { get; set; }

        public event EventHandler<DownloadProgressChangedLibArgs> DownloadProgressChanged;
        public event EventHandler<DownloadFileCompletedEventLibArgs> DownloadFileCompleted;

        /// <summary>
        /// 下载 remoteDir/remoteName 到 localDir\localName，覆盖本地文件；成功时 error 为空
        /// </summary>
        public bool Download(string localDir, string localName, string remoteDir, string remoteName, out string error)
        {
            // With resume false the offset is 0, so an existing local file is truncated.
            return Get(localDir, localName, remoteDir, remoteName, false, out error);
        }

        /// <summary>
        /// 从本地已有部分接着下载
        /// </summary>
        public bool DownloadResume(string localDir, string localName, string remoteDir, string remoteName, out string error)
        {
            return Get(localDir, localName, remoteDir, remoteName, true, out error);
        }

        /// <summary>
        /// 中止当前传输，此后本对象不再下载
        /// </summary>
        public void Abort()
        {
            // Aborting the running request makes its pending GetResponse or read throw, and Get
            // reports that as Failed.
            aborted = true;
            current?.Abort();
        }

        private bool Get(string localDir, string localName, string remoteDir, string remoteName, bool resume, out string error)
        {
            error = "";
            string filePath = Path.Combine(localDir, localName);
            // Starts as Success. Only the larger-local check and the catch blocks change it, so
            // the early already-complete return reports Success.
            var done = new DownloadFileCompletedEventLibArgs { FilePath = filePath, TransmissionState = TransmissionState.Success };
            try
            {
                if (aborted)
                    throw new WebException("下载已取消", WebExceptionStatus.RequestCanceled);
                Directory.CreateDirectory(localDir);
                string dir = string.Join("/", (remoteDir ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries));
                string url = "ftp://" + Host + ":" + Port + "/" + (dir.Length > 0 ? dir + "/" : "") + remoteName;
                // -1 means the size is unknown. Both checks below need total >= 0, so an unknown
                // size always leads to a transfer from the offset.
                long total = RemoteSize(url);
                long offset = resume && File.Exists(filePath) ? new FileInfo(filePath).Length : 0;
                // Example: total 1000 with 1200 bytes local gives WindowsApiFile and false; the
                // file is left untouched.
                if (total >= 0 && offset > total)
                {
                    done.TransmissionState = TransmissionState.WindowsApiFile;
                    error = "本地文件比服务器文件大：" + filePath;
                    return false;
                }
                // Example: total 1000 with 1000 bytes local reports 100 and returns true without
                // downloading. The offset > 0 test keeps an empty remote file on the download
                // path.
                if (total >= 0 && offset == total && offset > 0)
                {
                    Report(this, 100, total);
                    return true;
                }
                FtpWebRequest request = Create(url, WebRequestMethods.Ftp.DownloadFile);
                // Example: with 400 of 1000 bytes already local, the server sends only the
                // remaining 600.
                request.ContentOffset = offset;
                current = request;
                // Append keeps the local prefix when resuming. Copy receives the offset as already
                // received, so progress counts the whole file.
                using (WebResponse response = request.GetResponse())
                using (Stream source = response.GetResponseStream())
                using (var target = new FileStream(filePath, offset > 0 ? FileMode.Append : FileMode.Create))
                    Copy(source, target, offset, total, (p, size) => Report(this, p, size));
                // Reached only if Copy finished; Copy throws when a known size was not fully
                // received.
                return true;
            }
            catch (WebException ex)
            {
                // Network errors go to WebException and all others, such as Copy's IOException, go
                // to Exception; the other field stays null.
                done.WebException = ex;
                done.TransmissionState = TransmissionState.Failed;
                error = ex.Message;
                return false;
            }
            catch (Exception ex)
            {
                done.Exception = ex;
                done.TransmissionState = TransmissionState.Failed;
                error = ex.Message;
                return false;
            }
            finally
            {
                current = null;
                // Runs for every outcome, including both early returns. current is cleared first,
                // so an Abort from a handler only sets the flag.
                DownloadFileCompleted?.Invoke(this, done);
            }
        }

        /// <summary>
        /// 远程文件大小，取不到时为-1；服务器拒绝SIZE时（如ASCII模式下）从LIST行读取
        /// </summary>
        private long RemoteSize(string url)
        {
            // Tries SIZE first. A WebException falls through to the LIST fallback; any other
            // exception leaves RemoteSize.
            try
            {
                using (WebResponse response = Create(url, WebRequestMethods.Ftp.GetFileSize).GetResponse())
                    return response.ContentLength;
            }
            catch (WebException)
            {
            }
            try
            {
                using (WebResponse response = Create(url, WebRequestMethods.Ftp.ListDirectoryDetails).GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    // unix: "-rw-r--r-- 1 owner group 300000 Dec 14 05:35 name"，dos: "12-14-26 05:35AM 300000 name"
                    string[] f = reader.ReadLine().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Only the first listing line is read. A leading "-" marks a Unix file row
                    // with the size in field 4; any other row is taken as DOS, with the size in
                    // field 2.
                    return long.Parse(f[0].StartsWith("-") ? f[4] : f[2]);
                }
            }
            catch (Exception)
            {
                // An empty listing, a short row or a non-numeric size all end here as -1.
                return -1;
            }
        }

        /// <summary>
        /// Every request gets the same settings. With KeepAlive false, each request closes its own
        /// control connection when done.
        /// </summary>
        private FtpWebRequest Create(string url, string method)
        {
            var request = (FtpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Credentials = new NetworkCredential(UserName, Password);
            request.UsePassive = UsePassive;
            request.UseBinary = true;
            request.KeepAlive = false;
            request.Proxy = null;
            request.Timeout = request.ReadWriteTimeout = TimeOut;
            return request;
        }

        private void Report(object sender, int procent, long size)
        {
            DownloadProgressChanged?.Invoke(sender, new DownloadProgressChangedLibArgs(procent, size));
        }

        /// <summary>
        /// 复制数据流，进度（百分比，文件总大小）变化时回调；总大小未知时按已收字节
        /// </summary>
        internal static void Copy(Stream source, Stream target, long received, long total, Action<int, long> progress)
        {
            // received starts at the resumed offset, and progress fires only when the whole
            // percent changes. Example: offset 400, total 1000 and a first read of 100 bytes give
            // 500*100/1000 = 50.
            byte[] buffer = new byte[32768];
            int read, last = -1;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                target.Write(buffer, 0, read);
                received += read;
                // When total is 0 or unknown, the percent stays 0. One report then fires after the
                // first read, and the final 100 comes from the check below.
                int procent = total > 0 ? (int)Math.Min(100, received * 100 / total) : 0;
                if (procent != last)
                    progress(last = procent, total > 0 ? total : received);
            }
            // Example: a known total of 1000 with only 700 bytes received raises IOException; Get
            // reports it as Failed, and SimpleDownload lets it propagate.
            if (total > 0 && received < total)
                throw new IOException("传输中断，只收到 " + received + "/" + total + " 字节");
            if (last != 100)
                progress(100, received);
        }
    }

    public class DownloadProgressChangedLibArgs : EventArgs
    {
        /// <summary>
        /// procent runs from 0 to 100. The size is the file total when known, otherwise the bytes
        /// received so far.
        /// </summary>
        public DownloadProgressChangedLibArgs(int procent, long totalBytesReceived)
        {
            Procent = procent;
            TotalBytesReceived = totalBytesReceived;
        }

        public int Procent { get; }
        /// <summary>
        /// 文件的总字节数
        /// </summary>
        public long TotalBytesReceived { get; }
    }

    /// <summary>
    /// The setters are internal, so only this assembly fills them. Both exception fields are null
    /// on success and in the larger-local case.
    /// </summary>
    public class DownloadFileCompletedEventLibArgs : EventArgs
    {
        public string FilePath { get; internal set; }
        public TransmissionState TransmissionState { get; internal set; }
        public WebException WebException { get; internal set; }
        public Exception Exception { get; internal set; }
    }
}

namespace SellaVia.NetSocket.Util.DotNetFtpLib.Helper
{
    /// <summary>
    /// Success also covers a file that was already complete.
    /// </summary>
    public enum TransmissionState
    {
        Success,
        Failed,
        /// <summary>
        /// 本地文件比远程文件大
        /// </summary>
        WindowsApiFile
    }
}
