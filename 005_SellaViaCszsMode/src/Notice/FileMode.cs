/*
 * Holds one file's hash, path and name as settable strings, all null until assigned; T_Fjlb
 * carries the same three names.
 */
namespace SellaVia.Cszs.Mode.Notice
{
    public class FileMode
    {
        public string fileHash
        {
            get;
            set;
        }
        public string filePath
        {
            get;
            set;
        }
        public string fileName
        {
            get;
            set;
        }
    }
}
