using System;
using System.Diagnostics;
using System.Text;
using Newtonsoft.Json;
using SellaVia.Common.Util.Mode;
using SellaVia.Common.Util.Win32;

namespace SellaVia.Common.Util.Helpers
{
    /// <summary>
    /// Commands between the programs: upper-case hex of the UTF-8 JSON of a FormMsgProtocol, passed as start
    /// argument or in WM_COPYDATA.
    /// </summary>
    public static class ProcesFormMsgHelper
    {
        private static string EnCodeData(FormMsgProtocol protocol)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(protocol));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes) sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        public static FormMsgProtocol DeCodeData(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return JsonConvert.DeserializeObject<FormMsgProtocol>(Encoding.UTF8.GetString(bytes));
        }

        /// <summary>
        /// The window's handle; IntPtr.Zero when there is none or the system has no user32 (Mono).
        /// </summary>
        public static IntPtr FindWindow(string className, string windowName)
        {
            try
            {
                return Win32API.FindWindow(className, windowName);
            }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
            {
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Sends the command to the window hwnd; when there is no window and isRun, starts exePath with the command as argument.
        /// </summary>
        public static void SendMessage(FormMsgProtocol protocol, bool isRun, string exePath, IntPtr hwnd)
        {
            string data = EnCodeData(protocol);
            if (hwnd != IntPtr.Zero)
            {
                Win32API.COPYDATASTRUCT cds = new Win32API.COPYDATASTRUCT { dwData = protocol.Cmd, cbData = data.Length + 1, lpData = data };
                Win32API.SendMessage(hwnd, WinXinXi.WM_COPYDATA, IntPtr.Zero, ref cds);
            }
            else if (isRun)
            {
                ProcessHelper.StartExtApp(exePath, data);
            }
        }

        public static IntPtr ToIntPtr(this int value)
        {
            return new IntPtr(value);
        }
    }
}
