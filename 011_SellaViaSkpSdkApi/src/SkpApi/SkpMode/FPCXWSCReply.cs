/*
 * Fills a reply object from response XML by reflection. Decode registers one handler per public
 * property on the path business|body|output|<property name>, and only then hands the XML to
 * Document.Open.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.SequelMaxNet;
using System;
using System.Reflection;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 电票未上传发票数量响应实体类
    /// </summary>
    public class FPCXWSCReply
    {

        public string fplxdm { get; set; }
        public int wscfpzs { get; set; }
        public int wsczffpzs { get; set; }
        public string returncode { get; set; }
        public string returnmsg { get; set; }
        
      

        public void Decode(string xml)
        {
            var doc = new Document();
            var pis = this.GetType().GetProperties();
            for (int i = 0; i < pis.Length; i++)
            {
                PropertyInfo pi = pis[i];
                var propName = pi.Name;
                doc.RegisterEndElementDelegate("business|body|output|" + propName, text =>
                {
                    // pi is declared inside the loop, so each closure sets its own property. Empty
                    // text leaves the prior value in place. Otherwise ChangeType converts the
                    // text, so a wscfpzs of "3" becomes the int 3, while non-numeric text throws
                    // FormatException.
                    if (!string.IsNullOrEmpty(text))
                        pi.SetValue(this, Convert.ChangeType(text, pi.PropertyType), null);
                });
            }

            doc.Open(xml);
        }
    }
}
