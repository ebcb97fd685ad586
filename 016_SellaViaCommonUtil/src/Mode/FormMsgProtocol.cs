using System;
using System.Runtime.InteropServices;

namespace SellaVia.Common.Util.Mode
{
    /// <summary>
    /// Command between the programs; laid out like COPYDATASTRUCT so it travels in WM_COPYDATA.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FormMsgProtocol
    {
        public IntPtr Cmd;
        public int DataLen;
        [MarshalAs(UnmanagedType.LPStr)]
        public string Data;
    }
}
