/*
 * Downloads over HTTP into a temporary file beside the target, resuming it with a Range request
 * and renaming it once complete. It reuses FtpClient.Copy and its progress arguments. Failures
 * reach the caller and leave the temporary file in place for the next attempt.
 */
using System;
using System.IO;
using System.Net;
using SellaVia.NetSocket.Util.DotNetFtpLib;

namespace SellaVia.NetSocket.Util.DotNetHttpLib
{
    /// <summary>
    /// http下载（支持断点续传）
    /// </summary>
    public class HttpDownLoadFile
    {
        private volatile bool aborted;
        private volatile WebRequest current;

        public object CurrentDownTag { get; set; }

        public event EventHandler<DownloadProgressChangedLibArgs> DownloadProgressChanged;

        /// <summary>
        /// 远程文件大小，失败返回-1
        /// </summary>
        public static long RequestFileSize(string url)
        {
            // Sends a HEAD request. ContentLength is -1 when the server gives no length, and any
            // exception also returns -1.
            try
            {
                var request = WebRequest.Create(url);
                request.Method = "HEAD";
                using (WebResponse response = request.GetResponse())
                    return response.ContentLength;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 下载到 savePath+tempExtesion，续传已有部分，完成后改名为 savePath；savePath 已存在时不下载。失败时抛出异常
        /// </summary>
        public void SimpleDownload(string url, string savePath, string tempExtesion)
        {
            // An existing final file counts as finished, so nothing is requested.
            if (File.Exists(savePath))
                return;
            if (aborted)
                throw new WebException("下载已取消", WebExceptionStatus.RequestCanceled);
            // Only a separator after index 0 yields a directory to create.
            int cut = savePath.LastIndexOfAny(new[] { '\\', '/' });
            if (cut > 0)
                Directory.CreateDirectory(savePath.Substring(0, cut));
            string tempPath = savePath + tempExtesion;
            long offset = File.Exists(tempPath) ? new FileInfo(tempPath).Length : 0;
            var request = (HttpWebRequest)WebRequest.Create(url);
            if (offset > 0)
                request.AddRange(offset);
            current = request;
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    // A server that ignores Range answers 200 with the whole body, so the offset
                    // resets and the temp file is recreated. Example: 400 local bytes plus a 206
                    // of length 600 give a total of 1000, and the new bytes are appended.
                    if (response.StatusCode != HttpStatusCode.PartialContent)
                        offset = 0;
                    long total = response.ContentLength < 0 ? -1 : response.ContentLength + offset;
                    using (Stream source = response.GetResponseStream())
                    using (var target = new FileStream(tempPath, offset > 0 ? FileMode.Append : FileMode.Create))
                        FtpClient.Copy(source, target, offset, total,
                            (p, size) => DownloadProgressChanged?.Invoke(this, new DownloadProgressChangedLibArgs(p, size)));
                }
            }
            finally
            {
                // Cleared on both success and failure; exceptions are not caught here.
                current = null;
            }
            // Reached only after Copy completes; File.Move throws if savePath has appeared in the
            // meantime.
            File.Move(tempPath, savePath);
        }

        /// <summary>
        /// 中止当前传输，此后本对象不再下载
        /// </summary>
        public void Abort()
        {
            aborted = true;
            current?.Abort();
        }
    }
}
