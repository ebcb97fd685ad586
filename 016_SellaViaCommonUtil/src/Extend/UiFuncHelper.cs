using System;
using System.Windows.Forms;

namespace SellaVia.Common.Util.Extend
{
    /// <summary>
    /// Lets a UI library give this library its message box: the box passed last is kept in MessageBoxFunc.
    /// </summary>
    public class UiFuncHelper
    {
        public static Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> MessageBoxFunc { get; private set; }

        public UiFuncHelper(Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> messageBoxFunc)
        {
            MessageBoxFunc = messageBoxFunc;
        }
    }
}
