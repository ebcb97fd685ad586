/*
 * Describes one download by DownType and DownUrl; the four local and remote name members are plain
 * fields that start as empty strings, not null.
 */
namespace SellaVia.Cszs.Mode.MyShortcut
{
    public class AppDownMode
    {
        public DownType UrlType
        {
            get;
            set;
        }
        public string DownUrl
        {
            get;
            set;
        }
        public string LocalDirectory = "";
        public string LocalFilename = "";
        public string RemoteDirectory = "";
        public string RemoteFilename = "";
    }
}
