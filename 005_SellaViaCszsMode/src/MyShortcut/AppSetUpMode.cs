/*
 * Holds setup details for a shortcut entry. The constructor defaults AppDirType to UserSeting and
 * SetUpDesMessage to an empty string; the other members keep their type defaults of null, false or
 * 0.
 */
namespace SellaVia.Cszs.Mode.MyShortcut
{
    public class AppSetUpMode
    {
        public AppSetUpMode()
        {
            AppDirType = AppDirType.UserSeting;
            SetUpDesMessage = "";
        }

        public AppDirType AppDirType
        {
            get; set;
        }
        public string AppRelativePath
        {
            get; set;
        }
        public string AppSetUpName
        {
            get; set;
        }
        public string SetUpType
        {
            get; set;
        }
        public string SetUpDesMessage
        {
            get; set;
        }
        public string SetUpTime
        {
            get; set;
        }
        public bool IsSetUpFinish
        {
            get; set;
        }
        public int SetUpFileSize
        {
            get; set;
        }
    }
}
