/*
 * Derives each download's state from three files on disk: the save file, the temp file (save path
 * plus the temp extension) and the config file (save path plus the config extension). A task
 * counts as finished only when the save file exists and no temp file does. A temp file means a
 * partial download that is kept for resuming.
 */
using System.Collections.Generic;
using System.IO;
using SellaVia.NetSocket.Util.DotNetFtpLib;
using SellaVia.NetSocket.Util.DotNetHttpLib;
using SellaVia.NetSocket.Util.DownMode;

namespace SellaVia.NetSocket.Util.Helper
{
    /// <summary>
    /// 下载任务的文件状态：保存文件、临时文件（保存文件+临时扩展名）、配置文件（保存文件+配置扩展名）
    /// </summary>
    public static class SystemDownHelper
    {
        /// <summary>
        /// 保存文件已存在即下载完成
        /// </summary>
        public static bool CheckDownFile(SingleFileDownMode downMode, string tempExtesion, string cfgExtesion)
        {
            if (File.Exists(downMode.SaveFilePath) && !File.Exists(downMode.SaveFilePath + tempExtesion))
            {
                downMode.IsDownFinish = true;
                downMode.DownPrecent = 100;
                downMode.TipMsg = "下载完成";
                return true;
            }
            // This branch clears only IsDownFinish, so DownPrecent and TipMsg keep their earlier
            // values.
            downMode.IsDownFinish = false;
            return false;
        }

        /// <summary>
        /// 删除已下载的文件及断点数据，进度归零
        /// </summary>
        public static void DeleteDownFile(SingleFileDownMode downMode, string tempExtesion, string cfgExtesion)
        {
            // Files that are absent are skipped, so a task with nothing on disk only has its
            // fields reset.
            foreach (string path in new[] { downMode.SaveFilePath, downMode.SaveFilePath + tempExtesion, downMode.SaveFilePath + cfgExtesion })
                if (File.Exists(path))
                    File.Delete(path);
            downMode.IsDownFinish = false;
            downMode.DownPrecent = 0;
            downMode.TipMsg = "";
        }

        /// <summary>
        /// 载入下载列表后修正每项状态：完成的标记完成；既无文件又无临时文件的，删除残留配置并从头开始
        /// </summary>
        public static void FixSysDownItem(List<SingleFileDownMode> downFiles, string tempExtesion, string cfgExtesion)
        {
            foreach (SingleFileDownMode item in downFiles)
            {
                // IsStart is not saved, and setting it here marks every loaded item as not
                // running.
                item.IsStart = false;
                // Example: when both the save file and the temp file exist, the task is unfinished
                // but resumable and is left as is. Only when neither exists does the loop fall
                // through to the reset.
                if (CheckDownFile(item, tempExtesion, cfgExtesion) || File.Exists(item.SaveFilePath + tempExtesion))
                    continue;
                if (File.Exists(item.SaveFilePath + cfgExtesion))
                    File.Delete(item.SaveFilePath + cfgExtesion);
                item.DownPrecent = 0;
            }
        }

        /// <summary>
        /// 中止正在进行的下载
        /// </summary>
        public static void RequestStopDown(SingleFileDownMode downMode)
        {
            (downMode.DownHandTag as FtpClient)?.Abort();
            (downMode.DownHandTag as HttpDownLoadFile)?.Abort();
        }
    }
}
