/*
 * Carries a file path, a view flag and a Pzxh value, all set by the only constructor, plus a
 * Result string that stays null until assigned.
 */
namespace SellaVia.Cszs.Mode.RushServerPay
{
    public class DownServerPayPdf
    {
        public DownServerPayPdf(string filePath, bool isView, string pzxh)
        {
            this.FilePath = filePath;
            this.IsView = isView;
            this.Pzxh = pzxh;
        }
        public string FilePath
        {
            get;
            set;
        }

        public bool IsView
        {
            get;
            set;
        }
        public string Pzxh
        {
            get;
            set;
        }
        public string Result
        {
            get;
            set;
        }
    }
}
