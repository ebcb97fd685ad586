/*
 * Manages the local invoicing client: it stops the client's processes, reads its settings and
 * version, checks its reporting address, installs it, and repairs its registry entries and desktop
 * shortcuts. Most paths come from CszsParamConfig.KpAppDir, which FixKpReg writes into the
 * registry as installdir and GetAppFilePath reads back. SetUpKp runs in a fixed order: it clears
 * old files on a fresh install, seeds default setting files, extracts the archive, then writes the
 * export folders into system.ini. LoadKpVersion records its result in CurrentKpVersion on most of
 * its return paths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.KpPlugin;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Resource;
using SellaVia.Common.Util.CreateHelper;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.Common.Util;
using SellaVia.SkpSdkApi.Config;
using SellaVia.SkpSdkApi.kp;
using Microsoft.Win32;
using NLog;


namespace SellaVia.Cszs.Business.KpPlugin
{
    public class KpAppBussiness
    {
        public static void StopKpApp()
        {
            // Names are passed without the .exe extension, and StopProcess is called once for each
            // entry in this list, in order.
            ProcessHelper.StopProcess("kp");
            ProcessHelper.StopProcess("kp.Cjt");
            ProcessHelper.StopProcess("bwkp");
            ProcessHelper.StopProcess("YTH_Update");
            ProcessHelper.StopProcess("NISECInstaller");
            ProcessHelper.StopProcess("LauncherKpCszs");
            ProcessHelper.StopProcess("bwkp");
            ProcessHelper.StopProcess("YTH_Update");
            ProcessHelper.StopProcess("adb");
            ProcessHelper.StopProcess("zs_update");
            ProcessHelper.StopProcess("bwkp");
        }

        /// <summary>
        /// 获取开票软件dzfp导出目录
        /// </summary>
        /// <returns></returns>
        public static DzfpKpSetingMode GetSystemIniDzfpDir()
        {
            string systemFilePath = CszsParamConfig.KpAppDir + "\\system.ini";
            // Returns null unless the directory is set, exists and holds system.ini, so callers
            // get null rather than a parse error.
            if (!(!string.IsNullOrEmpty(CszsParamConfig.KpAppDir) && Directory.Exists(CszsParamConfig.KpAppDir) && File.Exists(systemFilePath)))
            {
                return null;
            }
            return KpSystemBusiness.GetSystemIniDzfpDir(systemFilePath);
        }
        //升级版开票软件抄报地址
        public static void CheckKpParamer(UserLoginMode userLogin)
        {
            if (userLogin.LoginType == LoginTypeEnum.金赋平台)
            {
                //jfpt 不必要进行抄报地址检测
                return;
            }
            // A missing address workbook and an unreadable sheet both throw, which ends the check
            // instead of showing a warning.
            if (!File.Exists(CszsParamConfig.KpCbdzFilePath))
            {
                throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            var dataTable = ExcleHelper.ExcelToDataTable(CszsParamConfig.KpCbdzFilePath, "升级版开票软件抄报地址", true);
            if (dataTable == null)
            {
                throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            var listCbdz = KpNetSetHelper.LoadKpCbdz(dataTable);
            // Starts as Red; LoadKpCbdz must set it to Green through ref for the address to count
            // as correct, and a null model also triggers the warning.
            var result = Color.Red;
            string tipMsg = "";
            // The client's current network settings are read from its ini file and matched against
            // the expected addresses for the user's site code.
            WscbHttpMode netIp = KpSystemBusiness.LoadKpNetSetConfig(CszsParamConfig.KpSysteminiFilePath);
            string siteCode = userLogin.GetSiteCode();
            var model = KpSystemBusiness.LoadKpCbdz(listCbdz, netIp, siteCode, out tipMsg, ref result);
            if (model == null || result != Color.Green)
            {
                NotifacionHelper.SellaViaMessageWarningBox("财税助手检测到你的开票软件抄报地址异常：" + siteCode + "," + tipMsg + ",建议您到右上角“财税助手”-“财税助手设置”-“开票抄报网络参数”中完成参数设置后保存，再进行开票！");
            }
        }

        public static KpFileVersionMode CurrentKpVersion { get; set; }


        public static KpFileVersionMode LoadKpVersion()
        {
            KpFileVersionMode result = new KpFileVersionMode();
            result.TipMsg = "获取失败";
            // The version is taken from the client's update logs, not from the file version of
            // kp.exe; the exe only has to exist.
            string filePath = CszsParamConfig.KpAppDir + "\\kp.exe";
            if (!File.Exists(filePath))
            {
                CurrentKpVersion = result;
                return result;
            }
            string reday = "";
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(filePath);
            if (fileVersionInfo.FileVersion == null)
            {
                result.TipMsg = "开票软件异常";
                return result;
            }
            // Throws to the caller if the file version is not a dotted number that Version can
            // parse.
            var kpCszsFileVersion = new Version(fileVersionInfo.FileVersion.Replace(" ", ""));
            reday = CszsParamConfig.KpAppDir + "\\UpdateTmp\\log\\";
            if (!Directory.Exists(reday))
            {
                CurrentKpVersion = result;
                return result;
            }
            string[] files = Directory.GetFiles(reday, "*.log");
            if (files.Length == 0)
            {
                CurrentKpVersion = result;
                return result;
            }
            List<FileInfo> listFileInfo = new List<FileInfo>();
            foreach (string filename in files)
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(filename);
                    listFileInfo.Add(fileInfo);
                }
                catch
                { }
            }

            // Logs are ordered newest first by creation time, and each file's lines are read from
            // the bottom up, so the first match is the latest recorded version.
            List<FileInfo> listFileInfo2 = listFileInfo.OrderByDescending(p => p.CreationTime).ToList();
            foreach (FileInfo tameFile in listFileInfo2)
            {
                string filePath1 = tameFile.FullName;
                string[] lines = File.ReadAllLines(filePath1, System.Text.Encoding.GetEncoding("gb2312"));
                for (int i = lines.Length - 1; i >= 0; i--)
                {
                    string strTag = lines[i];
                    try
                    {


                        // Example: for the line {"KHD_BB":"V2.1","X":1} the tag is found at 1. The
                        // tag is 10 characters long, so pos + 10 starts at V and leaves
                        // V2.1","X":1}; the next quote-comma is at 4, which gives V2.1. A line
                        // without the tag or without a closing quote-comma is skipped.
                        int pos = strTag.IndexOf("\"KHD_BB\":\"");
                        if (pos <= 0) continue;
                        string version = strTag.Substring(pos + 10, strTag.Length - pos - 10);
                        int pos1 = version.IndexOf("\",");
                        if (pos1 <= 0) continue;
                        version = version.Substring(0, pos1);
                        if (version.Length == 0) continue;
                        result.KpFileVersion = version;
                        result.LogerFileTime = tameFile.CreationTime;
                        result.TipMsg = "获取成功";
                        CurrentKpVersion = result;
                        return result;
                    }
                    catch (Exception ex)
                    {
                        // A line that throws only records its error text and scanning goes on; if
                        // nothing matches later, that last error stays in TipMsg.
                        result.TipMsg = ex.Message;
                    }
                }
            }
            CurrentKpVersion = result;
            return result;
        }




        /// <summary>
        /// 开始安装开票软件
        /// </summary>
        /// <param name="isNewSetup"></param>
        /// <param name="compressorExtract"></param>
        public static void SetUpKp(bool isNewSetup, CompressorExtractHelper compressorExtract, bool isFastMode)
        {
            if (isNewSetup)
            {
                LogManager.GetCurrentClassLogger().Info("移除旧数据...");
                FolderOpHelper folderOpHelper = new FolderOpHelper();
                // On a fresh install, the kp folder inside the parent of the startup folder is
                // emptied before anything else runs.
                folderOpHelper.DeleteFileByDirectory(new DirectoryInfo(Directory.GetParent(Application.StartupPath).FullName + "\\kp"));
            }
            LogManager.GetCurrentClassLogger().Info("增加system.ini初始化文件...");
            // Defaults are seeded before extraction, and CheckAddKpSetingFile only copies files
            // that are absent.
            CheckAddKpSetingFile();
            LogManager.GetCurrentClassLogger().Info("开始解压文件...");
            // The archive is unpacked into the parent of the startup folder, the same place the
            // fresh-install cleanup targets.
            compressorExtract.ExtractFiles(Application.StartupPath + "\\SystemFolder\\AppSetUp\\kp.7z", Directory.GetParent(Application.StartupPath).FullName, UpdateParamConfig.ExtractTempExtesion, isFastMode);
            LogManager.GetCurrentClassLogger().Info("开始解压文件完成...");
            string inportDir = IskpParamConfig.InportDir;
            string systemFilePath = CszsParamConfig.KpAppDir + "\\system.ini";
            // Runs last, so the three export subfolders under the import dir are written into the
            // system.ini that exists after seeding and extraction.
            KpSystemBusiness.SaveAppSetingDzfpExportPath(systemFilePath, inportDir + "\\filedir_imp", inportDir + "\\Kpfiledir_bak", inportDir + "\\Kpfiledir_rul");
        }

        /// <summary>
        /// 增加system.ini初始化文件
        /// </summary>
        public static void CheckAddKpSetingFile()
        {
            // GetFiles throws if the defaults folder is missing, and it does so before any target
            // folder is created.
            string[] filePath = Directory.GetFiles(CszsParamConfig.KpKpSetingFileDir);

            if (!Directory.Exists(CszsParamConfig.KpAppDir))
            {
                Directory.CreateDirectory(CszsParamConfig.KpAppDir);
            }

            foreach (string tempFilePath in filePath)
            {
                if (!Directory.Exists(CszsParamConfig.KpAppDir))
                {
                    Directory.CreateDirectory(CszsParamConfig.KpAppDir);
                }
                string newFilePath = CszsParamConfig.KpAppDir + "\\" + Path.GetFileName(tempFilePath);
                string tempFile = newFilePath + ".temp";
                // A leftover .temp from an interrupted run is removed, because File.Copy without
                // overwrite throws when its target exists.
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
                // Existing files are never overwritten, so settings the client has already saved
                // survive a reinstall. Copying to .temp and then renaming means the final name
                // only appears once the copy is complete.
                if (!File.Exists(newFilePath))
                {
                    File.Copy(tempFilePath, tempFile);
                    File.Move(tempFile, newFilePath);
                }
            }

        }

        public static void FixKpReg(bool isFixOcx = true)
        {
            string strregpath = "";
            if (Environment.Is64BitOperatingSystem)
            {
                // On a 64-bit system the client's keys live in the 32-bit view under Wow6432Node.
                strregpath = "SoftWare\\Wow6432Node";
            }
            else
            {
                strregpath = "SoftWare";
            }
            try
            {
                // Created when missing: Mono's registry has no Wow6432Node.
                RegistryKey rkt = Registry.LocalMachine.CreateSubKey(strregpath);
                RegistryKey installdirKey;
                RegistryKey installdirKeyParent = null;

                // The outer skfpkprj key and then the nested one are opened writable, and each is
                // created when absent, so the chain exists before any values are set.
                installdirKey = Registry.LocalMachine.OpenSubKey(strregpath + "\\skfpkprj", true);
                if (installdirKey == null)
                {
                    installdirKey = rkt.CreateSubKey("skfpkprj");
                }

                installdirKeyParent = Registry.LocalMachine.OpenSubKey(strregpath + "\\skfpkprj\\skfpkprj", true);
                if (installdirKeyParent == null)
                {
                    installdirKeyParent = installdirKey.CreateSubKey("skfpkprj");
                }
                // AZCG and sfcz are set to 1 only when missing, so existing values are kept;
                // installdir is rewritten whenever it differs from KpAppDir, ignoring case.
                if (installdirKeyParent.GetValue("AZCG") == null)
                {
                    installdirKeyParent.SetValue("AZCG", "1");
                }
                if (installdirKeyParent.GetValue("sfcz") == null)
                {
                    installdirKeyParent.SetValue("sfcz", "1");
                }
                var v1 = installdirKeyParent.GetValue("installdir");
                if (v1 == null || v1.ToString().ToLower() != CszsParamConfig.KpAppDir.ToLower())
                {
                    installdirKeyParent.SetValue("installdir", CszsParamConfig.KpAppDir);
                }
                LogManager.GetCurrentClassLogger().Info("更新开票软件注册表信息!");
            }
            catch (Exception ex)
            {
                // A registry failure is only logged, so the shortcut and control steps below still
                // run.
                LogManager.GetCurrentClassLogger().Warn("更新开票软件注册表信息异常!" + ex.ToString());
            }
            if (isFixOcx)
            {
                LogManager.GetCurrentClassLogger().Info("更新快捷方式!");
                UpdateKpLnk();
                // The control registration is a batch file, which only Windows runs; elsewhere its failure is logged
                // like the registry step's, so the caller's install or migration still ends.
                try
                {
                    // HouYouRegkp.bat is preferred, and install.bat in the same folder is the
                    // fallback.
                    if (File.Exists(CszsParamConfig.KpAppDir + "\\HouYouRegkp.bat"))
                    {
                        SellaVia.Common.Util.Helpers.ProcessHelper.StartExtAppByMinimized(CszsParamConfig.KpAppDir + "\\HouYouRegkp.bat");
                    }
                    else
                    {
                        SellaVia.Common.Util.Helpers.ProcessHelper.StartExtAppByMinimized(CszsParamConfig.KpAppDir + "\\install.bat");
                    }
                }
                catch (Exception ex) when (Path.DirectorySeparatorChar == '/')
                {
                    LogManager.GetCurrentClassLogger().Warn("注册开票软件控件异常!" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// 快捷方式更换
        /// </summary>
        public static void UpdateKpLnk()
        {
            List<string> listDelFile = new List<string>();

            string launcherKpCszsPath = CszsParamConfig.KpAppDir + "\\LauncherKpCszs.exe";

            // Shortcuts are collected from both the user desktop and the common desktop.
            // A desktop folder may be missing or, for the common desktop under Mono, empty.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            List<string> tempFile = Directory.Exists(desktop) ? Directory.GetFiles(desktop, "*.lnk").ToList() : new List<string>();
            if (tempFile.Count > 0)
            {
                listDelFile.AddRange(tempFile);
            }
            desktop = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
            tempFile = Directory.Exists(desktop) ? Directory.GetFiles(desktop, "*.lnk").ToList() : new List<string>();
            if (tempFile.Count > 0)
            {
                listDelFile.AddRange(tempFile);
            }

            try
            {
                // The client's own shortcut on the user desktop is removed up front; it is created
                // again further down, pointing at the launcher.
                string name = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\增值税发票税控开票软件(税控盘版).lnk";
                if (File.Exists(name))
                {
                    File.Delete(name);
                }
            }
            catch (Exception)
            {

            }

            foreach (string tempfile in listDelFile)
            {
                string f1 = Path.GetFileNameWithoutExtension(tempfile);
                // Shortcuts with these exact names, extension dropped, are deleted outright, and a
                // failed delete is ignored per file.
                if (f1 == "kp.exe - 快捷方式" || f1 == "kp.exe" || f1 == "财税助手"|| f1== "沪友财税助手" || f1== "金赋云平台-财税助手")
                {
                    try
                    {
                        FileHelper.DeleteFile(tempfile);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (f1.IndexOf("增值税发票税控开票软件") >= 0)
                {
                    try
                    {
                        // Shortcuts whose name only contains the client title are kept just when
                        // their target is the launcher, compared case-insensitively; a link that
                        // cannot be read is left alone.
                        string shortFilePath = ShellLinkHelper.GetShellLinkFilePath(tempfile);
                        if (shortFilePath.ToUpper() != launcherKpCszsPath.ToUpper())
                        {
                            FileHelper.DeleteFile(tempfile);
                        }
                    }
                    catch (Exception)
                    {
                    }

                }
            }

            try
            {
                if (File.Exists(launcherKpCszsPath))
                {
                    FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(launcherKpCszsPath);
                    if (fileVersionInfo.FileVersion == null || new Version(fileVersionInfo.FileVersion) < new Version("1.0.0.3"))
                    {
                        ProcessHelper.StopProcess("LauncherKpCszs");
                        File.Delete(launcherKpCszsPath);
                        CszsResourceHelper.SaveFile(launcherKpCszsPath);
                    }
                }
                else
                {
                    CszsResourceHelper.SaveFile(launcherKpCszsPath);
                }
                ShellLinkHelper.CreateShortcutOnDesktop("增值税发票税控开票软件(税控盘版)", CszsParamConfig.KpAppDir + "\\LauncherKpCszs.exe", "", "");
                string file = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) + "\\百旺云平台-财税助手.lnk";
                // The tray shortcut is created only when it is not already on the common desktop.
                if (!File.Exists(file))
                {
                    ShellLinkHelper.CreateShortcutOnDesktop("百旺云平台-财税助手", Directory.GetParent(Application.StartupPath).FullName + "\\SellaViaCszsTray\\SellaViaCszsTray.exe", "", null);
                }


            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Warn("更新快捷方式异常!" + ex.ToString());
            }
        }

        /// <summary>
        /// 获取开票软件路径
        /// </summary>
        /// <returns></returns>
        public static string GetAppFilePath()
        {
            string strFilePath = "";
            if (Environment.Is64BitOperatingSystem)
            {
                // Reads back the installdir value that FixKpReg writes; for a missing value the
                // result is whatever the registry helper returns.
                strFilePath = SystemSoftWareHelper.ReadRegistryKeyValue("SoftWare\\Wow6432Node\\skfpkprj\\skfpkprj\\", "installdir");
            }
            else
            {
                strFilePath = SystemSoftWareHelper.ReadRegistryKeyValue("SoftWare\\\\skfpkprj\\\\skfpkprj", "installdir");
            }
            return strFilePath;

        }

    }
}
