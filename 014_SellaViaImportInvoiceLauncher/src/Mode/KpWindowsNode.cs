/*
 * Extends WindowsNode with a tool panel field and a button list; the constructor only sets name,
 * leaving both null.
 */
using System.Collections.Generic;
using SellaVia.Common.Util.Mode;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public class KpWindowsNode : WindowsNode
    {
        public WindowInfoMode ToolPanleInfor;
        public List<WindowInfoMode> BtnInfos;

        public KpWindowsNode(string name):base(name)
        {
            this.name = name;
        }

 
    }
}
