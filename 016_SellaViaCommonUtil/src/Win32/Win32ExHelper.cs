/*
 * Wraps user32 calls to build a WindowInfoMode snapshot of a window, and creates STATIC label
 * child windows on a given parent.
 */
using System;
using System.Text;
using SellaVia.Common.Util.Mode;

namespace SellaVia.Common.Util.Win32
{
    public static class Win32ExHelper
    {
        private const int WS_CHILD = 0x40000000, WS_VISIBLE = 0x10000000;

        public static WindowInfoMode GetWindowInfo(IntPtr hwnd)
        {
            WindowInfoMode info = new WindowInfoMode { Hwnd = hwnd };
            StringBuilder sb = new StringBuilder(256);
            // If a call fails, the class name or title comes back empty; class names are cut at
            // 255 characters and titles at 511.
            Win32API.GetClassName(hwnd, sb, sb.Capacity);
            info.ClassName = sb.ToString();
            sb = new StringBuilder(512);
            Win32API.GetWindowText(hwnd, sb, sb.Capacity);
            info.WindowText = sb.ToString();
            Win32API.WINDOWINFO wi = new Win32API.WINDOWINFO();
            // GetWindowInfo needs cbSize set to the structure size before the call.
            wi.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(wi);
            Win32API.GetWindowInfo(hwnd, ref wi);
            info.WndInfo = wi;
            return info;
        }

        /// <summary>
        /// Puts a text label (a STATIC child window) on a window of another program; returns its handle.
        /// </summary>
        public static IntPtr CreateLable(IntPtr parentHwnd, IntPtr instance, int x, int y, int width, int height, string text)
        {
            // No control id is given, and WS_VISIBLE shows the label as soon as it is created.
            return Win32API.CreateWindowEx(0, "STATIC", text, WS_CHILD | WS_VISIBLE, x, y, width, height, parentHwnd, IntPtr.Zero, instance, IntPtr.Zero);
        }
    }
}
