/*
 * Holds one set of printer settings as strings: Fplxdm, PrinterType, Manufacturer, the two
 * margins, PH and dbjl. Margins are text, so any numeric use requires parsing by the caller.
 */
namespace SellaVia.Cszs.Mode.UserConfig
{
    public class CommonPrinterParameterMode
    {
        public string Fplxdm
        {
            get;
            set;
        }
        public string PrinterType
        {
            get;
            set;
        }
        public string Manufacturer
        {
            get;
            set;
        }
        public string LeftMargin
        {
            get;
            set;
        }
        public string TopMargin
        {
            get;
            set;
        }
        public string PH
        {
            get;
            set;
        }
        public string dbjl
        {
            get;
            set;
        }
    }
}
