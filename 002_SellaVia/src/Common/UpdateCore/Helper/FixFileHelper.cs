/*
 * Checks the app folders that sit beside the startup directory against their version manifests and
 * deletes any manifest whose listed files are missing or changed. Each subfolder outside a fixed
 * skip list is expected to hold a manifest named after the folder. Manifest entries are checked in
 * parallel by MD5, and any failure deletes that folder's manifest. Failure messages are joined
 * into one returned string, so an empty result means no problem was recorded.
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using SellaVia.Common.Util.Helpers;
using SellaVia.NetSocket.Util.DotNetFtpLib;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;

namespace SellaVia.Common.UpdateCore.Helper
{
    public class FixFileHelper
    {
        public static string FixSystemFileError(PublishAppConfig publishAppConfig)
        {
            //开发无校验版
            string tipVersion = "开发无校验版";
            string error = "";
            string fixStr = "";
            // Folders are looked for one level above the startup path, so the running app's own
            // folder is among the siblings scanned.
            string appPdir = Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName;
            string[] dirList = Directory.GetDirectories(appPdir);
            string[] filters = {"SellaViaCszsTray", "AutoUpdate", "SetUpTool","BugReportTemp", "SellaViaCszsPackagingTool"};
            foreach (string itemDir in dirList)
            {
                DirectoryInfo dir = new DirectoryInfo(itemDir);
                // Names are compared exactly and case-sensitively, so a skip-list folder spelled
                // with different casing is still checked.
                if (filters.ToList().Find(p => p == dir.Name) != null)
                    continue;
                string vsFile = itemDir + "\\" + dir.Name + UpdateParamConfig.VersionExtesion;
                if (!File.Exists(vsFile))
                {
                    FileHelper.DeleteJsonFile(vsFile);
                    continue;
                }
                PublishFileVs vs = PublishFileVs.LoadSoftVersion(vsFile, ref error);
                if (vs == null)
                {
                    fixStr += "\r\n" + error;
                    FileHelper.DeleteJsonFile(vsFile);
                    continue;
                }
                //是否是开发无校验版
                publishAppConfig = PublishAppConfig.LoadFile(UpdateParamConfig.PublishAppFilePath, false);
                if (publishAppConfig != null)
                {
                    // When the publish config names the development no-verification edition, the
                    // MD5 pass is skipped for every folder, though its manifest still had to load.
                    if (publishAppConfig.VersionName == tipVersion)
                        continue;
                }
                vs.UpdateFileList.AsParallel().ForAll(item =>
                {
                    LocalFile tempItem = item;
                    string filePath = appPdir + "\\" + tempItem.RelativePath;
                    try
                    {
                        if (!File.Exists(filePath))
                        {
                            // fixStr is shared by the parallel workers, so appends happen under a
                            // lock. A missing or mismatched file ends only its own item, and the
                            // other files are still checked.
                            lock (dirList) fixStr += "\r\n" + error + ", 文件不存在：" + filePath;
                            FileHelper.DeleteJsonFile(vsFile);
                            return;
                        }
                        // The hash is compared as a plain string against the manifest's FileMd5,
                        // so the two must use the same format and casing to match.
                        string md5 = CheckHelper.GetMd5HashFromFileWithTryCatch(filePath);
                        if (tempItem.FileMd5 != md5)
                        {
                            lock (dirList) fixStr += "\r\n" + error + ",文件异常：" + filePath;
                            FileHelper.DeleteJsonFile(vsFile);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                });
            }
            return fixStr;
        }
    }
}
