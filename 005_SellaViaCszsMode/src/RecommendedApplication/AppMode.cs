/*
 * Holds one application entry as six settable strings, id, name, appjs, ImgPanth, appxqurl and
 * imgPanthUrl, with no logic and all null until assigned.
 */
namespace SellaVia.Cszs.Mode.RecommendedApplication
{
    public class AppMode
    {
        public string id
        {
            get;
            set;
        }
        public string name
        {
            get;
            set;
        }
        public string appjs
        {
            get;
            set;
        }
        public string ImgPanth
        {
            get;
            set;
        }
        public string appxqurl
        {
            get;
            set;
        }
        public string imgPanthUrl
        {
            get;
            set;
        }
    }
}
