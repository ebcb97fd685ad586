/*
 * Reads the invoice-print reply: handlers for business/body/returncode and returnmsg are
 * registered first, then Open parses the XML and stores each element's text in the matching
 * property.
 */
using SellaVia.Common.Util.SequelMaxNet;

namespace SellaVia.SkpSdkApi.SkpServerApi.SkpServerMode
{
    /// <summary>
    /// 发票打印返回
    /// </summary>
    public class FPDYReply
    {
        public string returncode { get; set; }
        public string returnmsg { get; set; }
        public void Decode(string xml)
        {
            Document doc = new Document();
            doc.RegisterEndElementDelegate("business|body|returncode",
                delegate(string text)
                {
                    this.returncode = text;
                });
            doc.RegisterEndElementDelegate("business|body|returnmsg",
               delegate(string text)
               {
                   this.returnmsg = text;
               });
            doc.Open(xml);
        }
    }
}
