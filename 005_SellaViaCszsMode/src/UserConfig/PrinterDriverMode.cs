/*
 * Describes one printer driver download on top of SingleFileDownMode, adding enable and
 * printer-kind flags, FTP file name, manufacturer, driver type, Md5 and Ftp strings.
 */
using SellaVia.NetSocket.Util.DownMode;

namespace SellaVia.Cszs.Mode.UserConfig
{
    public class PrinterDriverMode : SingleFileDownMode
    {
        /// <summary>
        /// Each instance starts with a fixed BllType label and UrlType.Ftp, so it is set up as an
        /// FTP download unless a caller changes UrlType.
        /// </summary>
        public PrinterDriverMode()
        {
            this.BllType = "打印机驱动";
            this.UrlType = UrlType.Ftp;
        }
        public bool IsJuanShiPrinter
        {
            get;
            set;
        }
        public bool IsEnable
        {
            get;
            set;
        }
        public string FtpFileName
        {
            get;
            set;
        }
        public string Manufacturer
        {
            get;
            set;
        }
        public string DriverType
        {
            get;
            set;
        }
        public string Md5
        {
            get;
            set;
        }
        public string Ftp
        {
            get;
            set;
        }
    }
}
