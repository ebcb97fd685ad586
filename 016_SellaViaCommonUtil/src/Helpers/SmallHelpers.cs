using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Windows.Forms;
using SellaVia.Common.Util.Mode;

namespace SellaVia.Common.Util.Helpers
{
    public static class ProcentHelper
    {
        /// <summary>
        /// done as a percentage (0-100) of total; 0 when total is 0.
        /// </summary>
        public static int GetProcent(long done, long total)
        {
            return total <= 0 ? 0 : (int)Math.Min(100, done * 100 / total);
        }
    }

    public static class DateTimeCheckHelper
    {
        /// <summary>
        /// "" when the range is valid, else why not.
        /// </summary>
        public static string CheckStartEndTime(DateTime start, DateTime end)
        {
            return start > end ? "开始时间不能大于结束时间" : "";
        }

        public static string CheckStartMaxNow(DateTime start)
        {
            return start > DateTime.Now ? "开始时间不能大于当前时间" : "";
        }
    }

    public static class WatchTimeHelper
    {
        /// <summary>
        /// The elapsed time of the watch for display.
        /// </summary>
        public static string GetRunTime(Stopwatch stopwatch)
        {
            return "耗时" + Math.Round(stopwatch.Elapsed.TotalSeconds, 2) + "秒";
        }
    }

    public static class AppHelper
    {
        /// <summary>
        /// Puts the content (a control), filling, into the panel (once).
        /// </summary>
        public static void AddContentPanle(Control panel, object contentControl)
        {
            Control content = contentControl as Control;
            if (content == null || panel.Controls.Contains(content)) return;
            content.Dock = DockStyle.Fill;
            panel.Controls.Add(content);
        }
    }

    public static class NlogHelper
    {
        /// <summary>
        /// A window showing the log, kept beside the main window.
        /// </summary>
        public static Form FollowLogForm { get; set; }

        /// <summary>
        /// Moves the log window (when shown) to the right edge of the form.
        /// </summary>
        public static void ShowFollwNLog(Form form)
        {
            if (FollowLogForm == null || FollowLogForm.IsDisposed || !FollowLogForm.Visible) return;
            FollowLogForm.Location = new Point(form.Right, form.Top);
            FollowLogForm.Height = form.Height;
        }
    }

    public static class UrlHelper
    {
        /// <summary>
        /// The address of the site's favicon.ico.
        /// </summary>
        public static string GetFaviconByUrl(string url)
        {
            Uri uri = new Uri(url);
            return uri.GetLeftPart(UriPartial.Authority) + "/favicon.ico";
        }
    }

    public static class HttpDownFileHelper
    {
        /// <summary>
        /// Downloads the url to path; returns path.
        /// </summary>
        public static string HttpDownloadFile(string url, string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            using (WebClient client = new WebClient())
            {
                if (PostHelper.HttpProxyFunc != null) client.Proxy = PostHelper.HttpProxyFunc();
                client.DownloadFile(url, path);
            }
            return path;
        }
    }

    public static class AgrentHelper
    {
        /// <summary>
        /// The network modes: 0 direct, 1 through the system proxy (HTTP only).
        /// </summary>
        public static List<ComBoxMode> GetHttpFtpMode()
        {
            return new List<ComBoxMode> { new ComBoxMode("直接连接", "0"), new ComBoxMode("使用系统代理(HTTP)", "1") };
        }
    }
}
