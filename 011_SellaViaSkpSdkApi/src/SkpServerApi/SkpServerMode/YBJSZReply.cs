/*
 * Copies the returncode and returnmsg texts under business|body into two strings; other elements
 * are ignored, and missing ones leave the properties unchanged.
 */
using SellaVia.Common.Util.SequelMaxNet;

namespace SellaVia.SkpSdkApi.SkpServerApi.SkpServerMode
{
    /// <summary>
    /// 页边距设置返回
    /// </summary>
    public class YBJSZReply
    {
        public string returncode { get; set; }
        public string returnmsg { get; set; }
        /// <summary>
        /// Both handlers are registered before Open, which parses the whole text in one pass.
        /// </summary>
        public void Decode(string xml)
        {
            Document doc = new Document();
            doc.RegisterEndElementDelegate("business|body|returncode", p =>
            {
                returncode = p;
            });
            doc.RegisterEndElementDelegate("business|body|returnmsg", p =>
            {
                returnmsg = p;
            });
            doc.Open(xml);
        }
    }
}
