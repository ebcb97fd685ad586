/*
 * Reads the business element's id and comment attributes, plus one fplxdm value, out of reply XML
 * into three strings. Both handlers are registered before Open parses the text.
 */
using System.Text;
using SellaVia.Common.Util.SequelMaxNet;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    public class BaseSkpHeadRequest
    {
        public string id { get; set; }
        public string comment { get; set; }
        public string fplxdm { get; set; }


        public void Decode(string xml)
        {
            var doc = new Document();
            doc.RegisterStartElementDelegate("business", text =>
            {
                // GetString("") means a missing attribute leaves an empty string, not null.
                id = text.Attr("id").GetString("");
                comment = text.Attr("comment").GetString("");
            });
            doc.RegisterEndElementDelegate(FpKjConst.GetInputXmlDecodeStr() + "|fplxdm", p =>
            {
                fplxdm = p;
            });

            doc.Open(xml);
        }
    }
}
