/*
 * Populates fplxdm, fpzs, returncode and returnmsg from response XML. Decode loops over the public
 * properties and registers a handler for each on business|body|output|<name>. It then gives the
 * XML to Document.Open.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.SequelMaxNet;
using System;
using System.Reflection;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 电票上传响应实体类
    /// </summary>
    public class FPSCReply
    {
        public string fplxdm { get; set; }

        public string fpzs { get; set; }
        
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
                // fpzs is a string here, so no numeric conversion happens, and empty text is
                // skipped.
                doc.RegisterEndElementDelegate("business|body|output|" + propName, text =>
                {
                    if (!string.IsNullOrEmpty(text))
                        pi.SetValue(this, Convert.ChangeType(text, pi.PropertyType), null);
                });
            }

            doc.Open(xml);
        }
    }
}
