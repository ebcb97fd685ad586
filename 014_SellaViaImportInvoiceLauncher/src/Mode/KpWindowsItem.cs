/*
 * Bundles seven public WindowInfoMode fields, one per window or area; nothing here assigns them,
 * so each starts null.
 */
using SellaVia.Common.Util.Mode;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public class KpWindowsItem
    {
        public	WindowInfoMode kpWindowInfo;
        public  WindowInfoMode keToolPanleInfor;
        
        public  WindowInfoMode PrintInfor;
        public	WindowInfoMode NameInfor;
        public	WindowInfoMode NsrsbhInfor;
        public	WindowInfoMode AddressTelInfor;
        public	WindowInfoMode BackInfor;
    }
}
