/*
 * Migrates and merges shortcut lists kept in a system file, a personal file, a template file and
 * one .Shortcut file per subdirectory of each user directory. LoadMyShortcut builds the in-memory
 * list; for Presion it goes through GetApplicaionList, which runs SysSystemShortcutVersion and
 * then cross-merges the personal and per-directory lists. SaveAllApp splits the list back across
 * the personal file and the per-directory file. CheckIsHaveUpdate only reports a missing or old
 * stamp, while StartUpdateDb repeats that test per directory and rewrites the files where it
 * fails.
 */
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Business.MyShortcut;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.SkpSdkApi.Config;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SellaVia.Cszs.Business.RunCheckUpdate
{
    public class MyShortcutUpdateHelper
    {

        public static bool SysSystemShortcutVersion(ShortcutWarper systemTemplateShortcutWarper, ShortcutWarper presonShareShortcutWarper, ShortcutWarper userShortcutWarper, KpNetSetMode kpNetSetMode)
        {
            if (!string.IsNullOrEmpty(presonShareShortcutWarper.FileVersion)
                             && new Version(presonShareShortcutWarper.FileVersion) == new Version("0.0.0.11"))
            {
                return false;
            }
            var deleteArray = new List<string>();
            var fileVersion = string.IsNullOrEmpty(presonShareShortcutWarper.FileVersion) ? new Version("0.0.0.0") : new Version(presonShareShortcutWarper.FileVersion);
            if (fileVersion <= new Version("0.0.0.6"))
            {
                // The first literal is lowercased so that it can match, because the removal loops
                // compare GUIDs case-sensitively.
                var appGuids = new List<string> {
                     "6D51DEC1-37B3-4DA0-A4BA-D4AECC03BE59".ToLower(),
                "323ed463-5b93-4432-b882-7bd192079c8d",
                "cbe3beed-ddd6-43a3-9193-7c2a905e6761",
                "51ed622f-42f8-41b4-9b6a-95deee5e16a6",
                "48c787f8-6ad3-4690-b30c-3bd1c27ad7d4",
                "7a9078ed-40c1-47b9-be0c-012f08084ba5",
                "d3a13e66-b44e-489a-a435-da3292ecdff5"
                }.ToList();
                deleteArray.AddRange(appGuids);
            }
            if (fileVersion <= new Version("0.0.0.7"))
            {
                var appGuids = new List<string> { 
               "ccd68277-650e-4323-9b0a-910e209b0e4e"}.ToList();
                deleteArray.AddRange(appGuids);
            }


            // Find returns the first match only, so each GUID removes at most one entry from each
            // list.
            foreach (var appGuid in deleteArray)
            {
                var personShortCut = presonShareShortcutWarper.MyShortcuts.Find(p => p.AppGuid == appGuid);
                if (personShortCut != null)
                {
                    presonShareShortcutWarper.MyShortcuts.Remove(personShortCut);
                }
            }
            foreach (var appGuid in deleteArray)
            {
                var personShortCut = userShortcutWarper.MyShortcuts.Find(p => p.AppGuid == appGuid);
                if (personShortCut != null)
                {
                    userShortcutWarper.MyShortcuts.Remove(personShortCut);
                }
            }


            // An entry already in the personal list takes the system copy's display and setup
            // fields. Fields not assigned here, such as AppRunConfig and IsUserCreate, keep their
            // personal values. Entries missing from the personal list are appended.
            foreach (var systemShortcut in systemTemplateShortcutWarper.MyShortcuts)
            {
                var personShortCut = presonShareShortcutWarper.MyShortcuts.Find(p => p.AppGuid == systemShortcut.AppGuid);
                if (personShortCut != null)
                {
                    personShortCut.AppSetUpConfig.AppDirType = systemShortcut.AppSetUpConfig.AppDirType;
                    personShortCut.AppSetUpConfig.AppRelativePath = systemShortcut.AppSetUpConfig.AppRelativePath;
                    personShortCut.AppName = systemShortcut.AppName;
                    personShortCut.UrlName = systemShortcut.UrlName;
                    personShortCut.ShortcutName = systemShortcut.ShortcutName;
                    personShortCut.MoudleName = systemShortcut.MoudleName;
                    personShortCut.LinkNames = systemShortcut.LinkNames;
                    personShortCut.DisplayIndex = systemShortcut.DisplayIndex;
                    personShortCut.IsCanConfig = systemShortcut.IsCanConfig;
                    personShortCut.AppDownConfig.DownUrl = systemShortcut.AppDownConfig.DownUrl;
                    personShortCut.IsAnonymousLoginEnable = systemShortcut.IsAnonymousLoginEnable;//匿名登陆
                }
                else
                {
                    presonShareShortcutWarper.MyShortcuts.Add(systemShortcut);
                }
            }
            //清除 个人配置文件 中不是市场版的 导税宝
            if (kpNetSetMode != null)
            {
                // With a non-null kpNetSetMode, the first per-directory entry whose ShortcutUrl
                // equals RzptUrl is removed unless it carries the exempt GUID. The calls in this
                // file pass null, so they skip this step.
                var personShortCut = userShortcutWarper.MyShortcuts.Find(p => p.AppRunConfig.ShortcutUrl == kpNetSetMode.RzptUrl
                    && p.AppGuid != "51ed622f-42f8-41b4-9b6a-95deee5e16a6");//市场版
                if (personShortCut != null)
                {
                    userShortcutWarper.MyShortcuts.Remove(personShortCut);
                }
            }
            // Both lists are stamped in memory only; this method writes nothing to disk.
            presonShareShortcutWarper.FileVersion = "0.0.0.11";
            userShortcutWarper.FileVersion = "0.0.0.11";
            return true;
        }

        /// <summary>
        /// Returns a message as soon as the personal file or a per-directory file has no stamp or a
        /// stamp below 0.0.0.11. Returns an empty string when every file is current.
        /// </summary>
        public static string CheckIsHaveUpdate()
        {
            var serverVersion = new System.Version("0.0.0.11");
            List<string> userDirs = UserConfigBusiness.GetUserDirs();
            foreach (var userDir in userDirs)//[gsm]
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(userDir);
                String[] skpDirs = System.IO.Directory.GetDirectories(userDir);
                foreach (var skpdir in skpDirs)//[gsm]/[skp]
                {
                    System.IO.DirectoryInfo skpDi = new System.IO.DirectoryInfo(skpdir);
                    String skpShorcutPath = skpdir + "\\" + skpDi.Name + ".Shortcut";
                    // The personal file is examined only inside this loop, so with no
                    // subdirectories it is never checked and the method returns an empty string.
                    ShortcutWarper systemShortcut = ShortcutWarper.ReadFile(CszsParamConfig.PresionShortcutFilePath);
                    if (string.IsNullOrEmpty(systemShortcut.FileVersion)
                      || (new Version(systemShortcut.FileVersion) < serverVersion
                        ))
                    {
                        return "快捷方式有更新";
                    }
                    ShortcutWarper localShortcutWarper = ShortcutWarper.ReadFile(skpShorcutPath);
                    if (string.IsNullOrEmpty(localShortcutWarper.FileVersion)
                      || (new Version(localShortcutWarper.FileVersion) < serverVersion
                        ))
                    {
                        return "快捷方式有更新";
                    }
                    // Both files are current at this point. Loading still runs the merge in memory
                    // and recopies a personal file that has no entries, but the merged list is
                    // discarded.
                    LoadMyShortcut(null, LoginTypeEnum.Presion, skpShorcutPath, di.Name, skpDi.Name);
                }
            }
            return "";
        }


        /// <summary>
        ///自动修复 个人配置 的文件 
        /// </summary>
        public static void StartUpdateDb()
        {
            ShortcutWarper presonShareShortcutWarper = ShortcutWarper.ReadFile(CszsParamConfig.PresionShortcutFilePath);
            MyShortcutMode kpOldMyShortcutMode = presonShareShortcutWarper.MyShortcuts.Find(p => p.AppGuid == "ccd68277-650e-4323-9b0a-910e209b0e4e");
            if (kpOldMyShortcutMode != null && kpOldMyShortcutMode.AppSetUpConfig.AppDirType == AppDirType.FullPath
                && System.IO.File.Exists(kpOldMyShortcutMode.AppRunConfig.ShortcutUrl))
            {
                ConfigBusiness.SaveOldKpRunPath(kpOldMyShortcutMode.AppRunConfig.ShortcutUrl);
            }
            var serverVersion = new System.Version("0.0.0.11");
            List<string> userDirs = UserConfigBusiness.GetUserDirs();
            foreach (var userDir in userDirs)//[gsm]
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(userDir);
                String[] skpDirs = System.IO.Directory.GetDirectories(userDir);
                foreach (var skpdir in skpDirs)//[gsm]/[skp]
                {
                    System.IO.DirectoryInfo skpDi = new System.IO.DirectoryInfo(skpdir);
                    String skpShorcutPath = skpdir + "\\" + skpDi.Name + ".Shortcut";
                    bool isUpdate = false;
                    ShortcutWarper systemShortcut = ShortcutWarper.ReadFile(CszsParamConfig.PresionShortcutFilePath);

                    // A directory is rewritten when the personal file has no current stamp or no
                    // entries, or when its own file has no current stamp. The personal file is
                    // reread on each pass, after earlier passes may have rewritten it.
                    if (string.IsNullOrEmpty(systemShortcut.FileVersion)
                        || new Version(systemShortcut.FileVersion) < serverVersion
                        || systemShortcut.MyShortcuts.Count == 0
                        )
                    {
                        isUpdate = true;
                    }
                    ShortcutWarper localShortcutWarper = ShortcutWarper.ReadFile(skpShorcutPath);
                    if (string.IsNullOrEmpty(localShortcutWarper.FileVersion)
                        || new Version(localShortcutWarper.FileVersion) < serverVersion
                        )
                    {
                        isUpdate = true;
                    }

                    if (isUpdate)
                    {
                        // SaveAllApp writes both this directory's file and the shared personal
                        // file, so every directory that is updated also rewrites the personal
                        // file.
                        var shortcutWarper = LoadMyShortcut(null, LoginTypeEnum.Presion, skpShorcutPath, di.Name, skpDi.Name);
                        SaveAllApp(LoginTypeEnum.Presion, shortcutWarper, skpShorcutPath);
                    }
                }
            }
        }


        #region 快捷方式逻辑
        /// <summary>
        /// For Presion, the personal file is first created or restored from the system file and
        /// then merged with presonShortcutPath. Any other login type gets the system entries plus
        /// the template entries, sorted by DisplayIndex. kpNetSetMode only reaches
        /// SysSystemShortcutVersion and may be null.
        /// </summary>
        public static ShortcutWarper LoadMyShortcut(KpNetSetMode kpNetSetMode, LoginTypeEnum loginType, String presonShortcutPath, String nsrsbh, String skpbh)
        {
            ShortcutWarper shortcutmodes = null;
            if (loginType == LoginTypeEnum.Presion)
            {
                if (!System.IO.File.Exists(CszsParamConfig.PresionShortcutFilePath))
                {
                    File.Copy(CszsParamConfig.SystemShortcutFilePath, CszsParamConfig.PresionShortcutFilePath);
                }
                else if (ShortcutWarper.ReadFile(CszsParamConfig.PresionShortcutFilePath).MyShortcuts.Count == 0)
                {
                    // An existing personal file with zero entries is treated as damaged: it is
                    // deleted and replaced by a copy of the system file.
                    var logger = NLog.LogManager.GetCurrentClassLogger();
                    logger.Warn("文件损坏，尝试修复默认！！PresonFolderSystemShortcut.Shortcut");
                    System.IO.File.Delete(CszsParamConfig.PresionShortcutFilePath);
                    File.Copy(CszsParamConfig.SystemShortcutFilePath, CszsParamConfig.PresionShortcutFilePath);
                }
                shortcutmodes = GetApplicaionList(kpNetSetMode, presonShortcutPath);
            }
            else
            {
                var shortcutmodesx = ShortcutWarper.ReadFile(CszsParamConfig.SystemTemplateShortcut);
                shortcutmodes = ShortcutWarper.ReadFile(CszsParamConfig.SystemShortcutFilePath);
                shortcutmodes.MyShortcuts.AddRange(shortcutmodesx.MyShortcuts);
                // OrderBy is a stable sort, so when DisplayIndex values are equal, system entries
                // stay ahead of template entries.
                shortcutmodes.MyShortcuts = shortcutmodes.MyShortcuts.OrderBy(p => p.DisplayIndex).ToList();
            }
            foreach (var item in shortcutmodes.MyShortcuts)
            {
                // Relative entries get an absolute ShortcutUrl under the parent of the startup
                // directory: a startup directory of C:\App\bin with tools\a.exe gives
                // C:\App\tools\a.exe. An empty relative path keeps the stored URL.
                if (item.AppSetUpConfig.AppDirType == AppDirType.RelativePath)
                {
                    if (!string.IsNullOrEmpty(item.AppSetUpConfig.AppRelativePath))
                        item.AppRunConfig.ShortcutUrl = System.IO.Directory.GetParent(System.Windows.Forms.Application.StartupPath)
                            .FullName + @"\" + item.AppSetUpConfig.AppRelativePath;
                }
                MyShortcutBussiness.SetAppIcon(nsrsbh, skpbh, item);
            }

            return shortcutmodes;
        }

        /// <summary>
        /// Reads all four files fresh, migrates them, adds template entries to the per-directory
        /// list, then folds the per-directory entries into the personal list. The result is a new
        /// wrapper with non-user-created entries sorted by DisplayIndex, followed by user-created
        /// entries in their existing order. No FileVersion is assigned to it here.
        /// </summary>
        private static ShortcutWarper GetApplicaionList(KpNetSetMode kpNetSetMode, string presonShortcutPath)
        {
            var systemShortcutWarper = ShortcutWarper.ReadFile(CszsParamConfig.SystemShortcutFilePath);
            var presonShortcutWarper = ShortcutWarper.ReadFile(CszsParamConfig.PresionShortcutFilePath);
            var presontemplateShortcutWarper = ShortcutWarper.ReadFile(CszsParamConfig.SystemTemplateShortcut);
            var presonShareShortcutWarper = ShortcutWarper.ReadFile(presonShortcutPath);
            var isUpdate = SysSystemShortcutVersion(systemShortcutWarper, presonShortcutWarper, presonShareShortcutWarper, kpNetSetMode);
            // Order matters: template entries must be in the per-directory list before that list
            // is folded into the personal list, or they would not reach this call's result.
            AddUserTemplateLogic(presonShareShortcutWarper, presontemplateShortcutWarper);
            AddUserSetLogic(presonShortcutWarper, presonShareShortcutWarper);
            ShortcutWarper presonShortcutWarperWarper = new ShortcutWarper()
            {
                MyShortcuts = new List<MyShortcutMode>()
            };
            presonShortcutWarperWarper.MyShortcuts.AddRange(presonShortcutWarper.MyShortcuts.FindAll(p => p.IsUserCreate == false).OrderBy(p => p.DisplayIndex).ToList());//个人系统区
            presonShortcutWarperWarper.MyShortcuts.AddRange(presonShortcutWarper.MyShortcuts.FindAll(p => p.IsUserCreate == true).ToList());//个人用户区
            return presonShortcutWarperWarper;
        }

        /// <summary>
        /// Merges source into target by case-insensitive GUID. A missing entry is appended, and an
        /// existing one is replaced only when its Version is lower, so 1.0 is replaced by 1.2 but
        /// not by 1.0. A null or malformed Version string throws.
        /// </summary>
        private static void AddSystemAddressLogic(ShortcutWarper sourShortcutWarper, ShortcutWarper targetShortcutWarper)
        {
            foreach (var sourceShortCut in sourShortcutWarper.MyShortcuts)
            {
                var targetShortCut = targetShortcutWarper.MyShortcuts.Find(p => p.AppGuid.ToLower() == sourceShortCut.AppGuid.ToLower());
                if (targetShortCut == null)
                {
                    targetShortcutWarper.MyShortcuts.Add(sourceShortCut);
                }
                else
                {
                    if (new Version(targetShortCut.Version) < (new Version(sourceShortCut.Version)))
                    {
                        targetShortcutWarper.MyShortcuts.Remove(targetShortCut);
                        targetShortcutWarper.MyShortcuts.Add(sourceShortCut);
                    }
                }
            }
        }


        /// <summary>
        /// Template entries whose GUID is already present (case-sensitive) are skipped. The others
        /// are added only if CheckAddShortCut finds no clash with the per-directory list, which
        /// grows as entries are added.
        /// </summary>
        private static void AddUserTemplateLogic(ShortcutWarper presonShortcutWarper, ShortcutWarper presontemplateShortcutWarper)
        {
            foreach (var personShortCut in presontemplateShortcutWarper.MyShortcuts)
            {
                if (presonShortcutWarper.MyShortcuts.Find(p => p.AppGuid == personShortCut.AppGuid) != null)
                {
                    continue;
                }
                var checkMsg = CheckAddShortCut(personShortCut, presonShortcutWarper);
                if (checkMsg == "")
                {
                    presonShortcutWarper.MyShortcuts.Add(personShortCut);
                }
            }
        }

        /// <summary>
        /// Each per-directory entry that passes CheckAddShortCut is appended to the personal list.
        /// Clashes count only between different GUIDs, so an entry already present under the same
        /// GUID also passes and is appended.
        /// </summary>
        private static void AddUserSetLogic(ShortcutWarper allShortcutWarper, ShortcutWarper presonShortcutWarper)
        {
            foreach (var personShortCut in presonShortcutWarper.MyShortcuts)
            {
                var checkMsg = CheckAddShortCut(personShortCut, allShortcutWarper);
                if (checkMsg == "")
                {
                    allShortcutWarper.MyShortcuts.Add(personShortCut);
                }
            }
        }


        /// <summary>
        /// Returns an empty string when the entry may join the list, otherwise the message for the
        /// first clash found. Comparisons ignore case and count only between different GUIDs, so an
        /// entry never clashes with itself.
        /// </summary>
        public static string CheckAddShortCut(MyShortcutMode myShortcutMode, ShortcutWarper shortcutModes)
        {
            foreach (MyShortcutMode smv in shortcutModes.MyShortcuts)
            {
                // An empty URL on either side skips the rest of this pair, including the name and
                // AppName checks, so two entries without URLs never clash.
                if (string.IsNullOrEmpty(smv.AppRunConfig.ShortcutUrl))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(myShortcutMode.AppRunConfig.ShortcutUrl))
                {
                    continue;
                }
                if (smv.AppRunConfig.ShortcutUrl.ToUpper() == myShortcutMode.AppRunConfig.ShortcutUrl.ToUpper()
                    && smv.AppGuid.ToLower() != myShortcutMode.AppGuid.ToLower())
                {
                    return ("不允许添加相同地址的快捷方式");
                }
                // ShortcutName is compared without a null check, so a null name on either side
                // throws here.
                if (smv.ShortcutName.ToUpper() == myShortcutMode.ShortcutName.ToUpper()
                    && smv.AppGuid.ToLower() != myShortcutMode.AppGuid.ToLower())
                {
                    return "不允许添加同名的快捷方式";
                }
                if (string.IsNullOrEmpty(smv.AppName))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(myShortcutMode.AppName))
                {
                    continue;
                }
                if (smv.AppName.ToUpper() == myShortcutMode.AppName.ToUpper() && smv.AppGuid.ToLower() != myShortcutMode.AppGuid.ToLower())
                {
                    return ("不允许添加同名或路径已经存在的程序");
                }
            }

            return "";
        }

        /// <summary>
        /// Only Presion writes anything. Entries that are neither user-created nor template go to
        /// the personal file, and the rest go to presonShortcutPath; the two filters are
        /// complements, so each entry lands in exactly one file.
        /// </summary>
        public static void SaveAllApp(LoginTypeEnum loginType, ShortcutWarper MyShortcutwarper, string presonShortcutPath)
        {
            if (loginType == LoginTypeEnum.Presion)
            {
                ShortcutWarper PrimaryShortcutWarper = new ShortcutWarper();
                PrimaryShortcutWarper.MyShortcuts = MyShortcutwarper.MyShortcuts.FindAll(p => p.IsUserCreate == false && p.IsSystemTemplate == false).ToList();
                PrimaryShortcutWarper.SaveFile(CszsParamConfig.PresionShortcutFilePath);

                ShortcutWarper OtherShortcutWarper = new ShortcutWarper();
                OtherShortcutWarper.MyShortcuts = MyShortcutwarper.MyShortcuts.FindAll(p => p.IsUserCreate == true || p.IsSystemTemplate == true).ToList();
                OtherShortcutWarper.SaveFile(presonShortcutPath);
                return;
            }
        }

        #endregion
    }
}
