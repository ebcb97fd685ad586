/*
 * Drives the shell's link object through COM interop. A ShellLink instance is created, cast to
 * IShellLinkW to read or set its fields, and cast to IPersistFile to load or save the .lnk file.
 * Reading needs Load before GetPath, and writing sets every field before Save. The interfaces are
 * declared by hand, so their methods must stay in the exact slot order of the native interfaces.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace SellaVia.Common.Util.Helpers
{
    /// <summary>
    /// Reads and writes shortcut (.lnk) files through the Windows shell.
    /// </summary>
    public static class ShellLinkHelper
    {
        /// <summary>
        /// ComImport on a class with this GUID makes new ShellLink() create the COM object instead
        /// of a managed one.
        /// </summary>
        [ComImport, Guid("00021401-0000-0000-C000-000000000046")]
        private class ShellLink
        {
        }

        /// <summary>
        /// For IUnknown-based interfaces, methods map to vtable slots in declaration order, so
        /// reordering, removing or inserting a member calls the wrong native method.
        /// </summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F9-0000-0000-C000-000000000046")]
        private interface IShellLinkW
        {
            void GetPath([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cchMaxPath, IntPtr pfd, int fFlags);
            void GetIDList(out IntPtr ppidl);
            void SetIDList(IntPtr pidl);
            void GetDescription([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszName, int cchMaxName);
            void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);
            void GetWorkingDirectory([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszDir, int cchMaxPath);
            void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);
            void GetArguments([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, int cchMaxPath);
            void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);
            void GetHotkey(out short pwHotkey);
            void SetHotkey(short wHotkey);
            void GetShowCmd(out int piShowCmd);
            void SetShowCmd(int iShowCmd);
            void GetIconLocation([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszIconPath, int cchIconPath, out int piIcon);
            void SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string pszIconPath, int iIcon);
            void SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string pszPathRel, int dwReserved);
            void Resolve(IntPtr hwnd, int fFlags);
            void SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);
        }

        /// <summary>
        /// The target file of a shortcut.
        /// </summary>
        public static string GetShellLinkFilePath(string lnkPath)
        {
            // The cast performs a QueryInterface on the COM object; Load with mode 0 opens the
            // shortcut for reading.
            IShellLinkW link = (IShellLinkW)new ShellLink();
            ((IPersistFile)link).Load(lnkPath, 0);
            // The path stored in the link is copied into a buffer of up to 260 characters; Resolve
            // is not called, so the target is not searched for if it has moved.
            StringBuilder sb = new StringBuilder(260);
            link.GetPath(sb, sb.Capacity, IntPtr.Zero, 0);
            return sb.ToString();
        }

        /// <summary>
        /// Creates "name.lnk" on the user's desktop pointing at targetPath.
        /// </summary>
        public static void CreateShortcutOnDesktop(string name, string targetPath, string arguments, string iconPath)
        {
            IShellLinkW link = (IShellLinkW)new ShellLink();
            link.SetPath(targetPath);
            // The working directory is the target's folder; null arguments become empty.
            link.SetWorkingDirectory(Path.GetDirectoryName(targetPath));
            link.SetArguments(arguments ?? "");
            link.SetDescription(name);
            // Uses icon index 0 of iconPath, or of the target itself when no icon is given.
            link.SetIconLocation(string.IsNullOrEmpty(iconPath) ? targetPath : iconPath, 0);
            // The file goes to the current user's desktop folder, and name is used unchanged in
            // the file name, so it must be valid there.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            ((IPersistFile)link).Save(Path.Combine(desktop, name + ".lnk"), true);
        }

        /// <summary>
        /// The cast queries this interface from the same object; IsDirty keeps its HRESULT through
        /// PreserveSig, because S_FALSE is a normal answer.
        /// </summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0000010b-0000-0000-C000-000000000046")]
        private interface IPersistFile
        {
            void GetClassID(out Guid pClassID);
            [PreserveSig]
            int IsDirty();
            void Load([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, int dwMode);
            void Save([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, [MarshalAs(UnmanagedType.Bool)] bool fRemember);
            void SaveCompleted([MarshalAs(UnmanagedType.LPWStr)] string pszFileName);
            void GetCurFile([MarshalAs(UnmanagedType.LPWStr)] out string ppszFileName);
        }
    }
}
