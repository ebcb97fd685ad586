/*
 * Holds user32 P/Invoke declarations and matching structure layouts for finding windows, reading
 * their class, title and state, sending messages and creating child windows. GetWindowsEx combines
 * FindWindow, FindWindowEx, GetWindowText and IsWindowVisible to find a window by partial title.
 * WinXinXi gives the message codes used with the SendMessage overloads.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SellaVia.Common.Util.Win32
{
    public static class Win32API
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        /// <summary>
        /// Field order and sizes must match the native WINDOWINFO, and callers set cbSize before
        /// calling GetWindowInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWINFO
        {
            public uint cbSize;
            public RECT rcWindow;
            public RECT rcClient;
            public uint dwStyle;
            public uint dwExStyle;
            public uint dwWindowStatus;
            public uint cxWindowBorders;
            public uint cyWindowBorders;
            public ushort atomWindowType;
            public ushort wCreatorVersion;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll")]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, ref int lpdwProcessId);

        /// <summary>
        /// String overload for messages such as WM_SETTEXT, whose lParam is a text pointer.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, string lParam);

        /// <summary>
        /// Overload for WM_COPYDATA; the structure is passed by reference, so the receiver reads it
        /// during the synchronous call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        public static extern bool GetWindowInfo(IntPtr hwnd, ref WINDOWINFO pwi);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateWindowEx(int dwExStyle, string lpClassName, string lpWindowName, int dwStyle, int x, int y,
            int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            /// <summary>
            /// Marshaled as a pointer to an ANSI copy of the string; FormMsgProtocol has the same
            /// layout.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        /// <summary>
        /// The visible top-level window with this class whose title is or contains windowText.
        /// </summary>
        public static IntPtr GetWindowsEx(string className, string windowText)
        {
            // An exact class and title match wins and is returned without a visibility check.
            IntPtr hwnd = FindWindow(className, windowText);
            if (hwnd != IntPtr.Zero) return hwnd;
            // Passing the previous handle as hwndChildAfter walks the top-level windows of the
            // class one by one until FindWindowEx returns zero.
            while ((hwnd = FindWindowEx(IntPtr.Zero, hwnd, className, null)) != IntPtr.Zero)
            {
                StringBuilder sb = new StringBuilder(256);
                // Titles are read up to 255 characters, so only that prefix is searched.
                GetWindowText(hwnd, sb, sb.Capacity);
                if (IsWindowVisible(hwnd) && sb.ToString().Contains(windowText)) return hwnd;
            }
            return IntPtr.Zero;
        }
    }

    /// <summary>
    /// Window message codes.
    /// </summary>
    public static class WinXinXi
    {
        public const int WM_SETTEXT = 0x000C;
        public const int WM_COPYDATA = 0x004A;
    }
}
