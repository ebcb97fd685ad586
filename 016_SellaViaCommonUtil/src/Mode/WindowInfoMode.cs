using System;
using System.Collections.Generic;
using SellaVia.Common.Util.Win32;

namespace SellaVia.Common.Util.Mode
{
    /// <summary>
    /// What is known of a window of another program.
    /// </summary>
    public class WindowInfoMode
    {
        public IntPtr Hwnd { get; set; }
        public string ClassName { get; set; }
        public string WindowText { get; set; }
        public Win32API.WINDOWINFO WndInfo;
        public WindowInfoMode ParentWindowsInfo { get; set; }
    }

    /// <summary>
    /// A named node of a window tree.
    /// </summary>
    public class WindowsNode
    {
        public string name;

        public WindowsNode(string name)
        {
            this.name = name;
        }
    }
}
