/*
 * Static, stateless helpers for user shortcuts. They add a trusted site, find the target of a link
 * on the desktop, reject a shortcut that clashes with an existing one, and choose the icon a
 * shortcut shows. CheckAddShortCut reports a clash as a message string and returns an empty string
 * when the shortcut may be added. SetAppIcon writes its result into the MyShortcutMode it is given
 * instead of returning it.
 */
using SellaVia.Common.ExtendUtil;
using SellaVia.Common.Util.Helpers;
using SellaVia.GDISkin.Helper;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Resource;
using System;
using System.Windows.Forms;
using System.IO;

namespace SellaVia.Cszs.Business.MyShortcut
{
    public class MyShortcutBussiness
    {
        /// <summary>
        /// Any exception from TrustedSitesHelper.AddTrustSite is swallowed, so a caller cannot tell
        /// whether the site was added.
        /// </summary>
        public static void AddHttpsTrustedSites(string url)
        {
            try
            {
                TrustedSitesHelper.AddTrustSite(url);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Looks only at files directly on the current user's desktop. It returns the link target
        /// of the first one whose bare file name, extension included, LinkNames.IndexOf finds, and
        /// an empty string when none matches. Directory.GetFiles does not promise any order, so
        /// with several matches the one chosen is not fixed.
        /// </summary>
        public static string GetShellAppPath(MyShortcutMode myShortcut)
        {
            string desktopPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string[] deskFiles = Directory.GetFiles(desktopPath);
            foreach (string deskFilefullPath in deskFiles)
            {
                string deskFile = Path.GetFileName(deskFilefullPath);
                if (myShortcut.LinkNames.IndexOf(deskFile) >= 0)
                {
                    string path = ShellLinkHelper.GetShellLinkFilePath(deskFilefullPath);
                    return path;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns an empty string when the shortcut may be added, otherwise the message for the
        /// first clash met. An entry with the same AppGuid, compared without regard to case, never
        /// clashes, so an existing shortcut can be saved again over itself.
        /// </summary>
        public static string CheckAddShortCut(MyShortcutMode myShortcutMode, ShortcutWarper shortcutModes)
        {
            foreach (var item in shortcutModes.MyShortcuts)
            {
                // An empty URL on either side skips the whole entry, so the name and program
                // checks below are not reached for it either.
                if (string.IsNullOrEmpty(item.AppRunConfig.ShortcutUrl))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(myShortcutMode.AppRunConfig.ShortcutUrl))
                {
                    continue;
                }
                if (item.AppRunConfig.ShortcutUrl.ToUpper() == myShortcutMode.AppRunConfig.ShortcutUrl.ToUpper() && item.AppGuid.ToLower() != myShortcutMode.AppGuid.ToLower())
                {
                    return "不允许添加相同地址的快捷方式";
                }
                if (item.ShortcutName.ToUpper() == myShortcutMode.ShortcutName.ToUpper() && item.AppGuid.ToLower() != myShortcutMode.AppGuid.ToLower())
                {
                    return "不允许添加同名的快捷方式";
                }
                // The program-name check runs only when both sides have an AppName; an empty one
                // skips just this last check.
                if (string.IsNullOrEmpty(item.AppName))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(myShortcutMode.AppName))
                {
                    continue;
                }
                if (item.AppName.ToUpper() == myShortcutMode.AppName.ToUpper() && item.AppGuid.ToLower() != myShortcutMode.AppGuid.ToLower())
                {
                    return "不允许添加同名或路径已经存在的程序";
                }
            }

            return "";
        }


        /// <summary>
        /// Picks the icon in a fixed order. A user-created web shortcut uses a cached .ico named
        /// after HostName in the folder built from nsrsbh and skpbh. A user-created app shortcut
        /// uses the icon tied to the file at ShortcutUrl. A built-in shortcut uses the resource
        /// named by ShortcutName. A user-created shortcut whose file is missing falls back to a
        /// generic resource for its run type. Any exception is logged with the serialized shortcut
        /// and leaves AppIcon as it was.
        /// </summary>
        public static void SetAppIcon(string nsrsbh, string skpbh, MyShortcutMode myShortcutMode)
        {
            try
            {
                if (myShortcutMode.AppRunConfig.OpenRunType == RunType.web && myShortcutMode.IsUserCreate)
                {
                    string appIcoFile = string.Format(Application.StartupPath + @"\PresonFolder\{0}\{1}\AppIco\{2}.ico", nsrsbh, skpbh, myShortcutMode.HostName);
                    if (File.Exists(appIcoFile))
                    {
                        myShortcutMode.AppIcon = ImageHelper.FromIconFile(appIcoFile);
                        return;
                    }
                }
                else if (myShortcutMode.AppRunConfig.OpenRunType == RunType.app && myShortcutMode.IsUserCreate)
                {
                    if (File.Exists(myShortcutMode.AppRunConfig.ShortcutUrl))
                    {
                        // The icon goes through an HBITMAP drawn on the given background colour
                        // and back into an Image, so transparent areas come out filled with that
                        // colour.
                        myShortcutMode.AppIcon = System.Drawing.Image.FromHbitmap(System.Drawing.Icon.ExtractAssociatedIcon(myShortcutMode.AppRunConfig.ShortcutUrl).ToBitmap().GetHbitmap(System.Drawing.Color.FromArgb(242, 249, 238)));
                        return;
                    }
                }
                // Reached for built-in shortcuts and for user-created ones whose icon file was not
                // found above.
                if (myShortcutMode.IsUserCreate == false)
                {
                    myShortcutMode.AppIcon = CszsResourceHelper.GetSysMyShortcut(myShortcutMode.ShortcutName);
                    return;
                }

                // A run type other than web or app leaves AppIcon unchanged.
                if (myShortcutMode.AppRunConfig.OpenRunType == RunType.web)
                {
                    myShortcutMode.AppIcon = CszsResourceHelper.GetSysMyShortcut("web未知");
                }
                else if (myShortcutMode.AppRunConfig.OpenRunType == RunType.app)
                {
                    myShortcutMode.AppIcon = CszsResourceHelper.GetSysMyShortcut("app未知");

                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Warn("加载快捷方式图片出错" + Newtonsoft.Json.JsonConvert.SerializeObject(myShortcutMode) + "\r\n" + ex.ToString());
            }
        }
    }
}
