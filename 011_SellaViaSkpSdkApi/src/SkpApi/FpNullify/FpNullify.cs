/*
 * Builds the XML request for the FPZF invoice-voiding business call, declared as gbk, and reads
 * the reply back into an object. FpNullifyMode.NewXml combines the device credentials from a
 * T_RegSkpxx with the voiding fields set on the instance and writes them under
 * business/body/input. FpNullifyReply.Decode runs the reply through the Document parser and copies
 * each element under business/body/output into the public property with the same name.
 */
using System;
using System.Xml;
using SellaVia.Common.Util;
using SellaVia.Common.Util.SequelMaxNet;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.SkpSdkApi.SkpApi.FpNullify
{
    /// <summary>
    /// 发票作废
    /// </summary>
    public class FpNullifyMode
    {
        public string fplxdm { get; set; }
        public string zflx { get; set; }
        public string fpdm { get; set; }
        public string fphm { get; set; }
        public string hjje { get; set; }
        public string zfr { get; set; }
        public string qmcs { get; set; }

        /// <summary>
        /// Element order under input follows the append order: the four T_RegSkpxx values first,
        /// then the seven instance fields.
        /// </summary>
        public string NewXml(T_RegSkpxx RegSkpxx)
        {
            XmlDocument doc = new XmlDocument();

            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "gbk", null);
            doc.AppendChild(dec);

            XmlElement elmRoot = doc.CreateElement("business");
            elmRoot.SetAttribute("comment", "发票作废");
            elmRoot.SetAttribute("id", "FPZF");
            doc.AppendChild(elmRoot);

            XmlElement elmBody = doc.CreateElement("body");
            elmBody.SetAttribute("yylxdm", "1");
            elmRoot.AppendChild(elmBody);

            XmlElement elmInput = doc.CreateElement("input");
            elmBody.AppendChild(elmInput);

            XmlElement elmNsrsbh = doc.CreateElement("nsrsbh");
            elmNsrsbh.InnerText = RegSkpxx.nsrsbh;
            elmInput.AppendChild(elmNsrsbh);

            XmlElement elmSkpbh = doc.CreateElement("skpbh");
            elmSkpbh.InnerText = RegSkpxx.skpbh;
            elmInput.AppendChild(elmSkpbh);

            XmlElement elmSkpkl = doc.CreateElement("skpkl");
            elmSkpkl.InnerText = RegSkpxx.skpkl;
            elmInput.AppendChild(elmSkpkl);

            XmlElement elmkeypwd = doc.CreateElement("keypwd");
            elmkeypwd.InnerText = RegSkpxx.keypwd;
            elmInput.AppendChild(elmkeypwd);

            XmlElement elmfplxdm = doc.CreateElement("fplxdm");
            elmfplxdm.InnerText = this.fplxdm;
            elmInput.AppendChild(elmfplxdm);

            XmlElement elmzflx = doc.CreateElement("zflx");
            elmzflx.InnerText = this.zflx;
            elmInput.AppendChild(elmzflx);

            XmlElement elmfpdm = doc.CreateElement("fpdm");
            elmfpdm.InnerText = this.fpdm;
            elmInput.AppendChild(elmfpdm);

            XmlElement elmfphm = doc.CreateElement("fphm");
            elmfphm.InnerText = this.fphm;
            elmInput.AppendChild(elmfphm);

            XmlElement elmhjje = doc.CreateElement("hjje");
            elmhjje.InnerText = this.hjje;
            elmInput.AppendChild(elmhjje);

            XmlElement elmzfr = doc.CreateElement("zfr");
            elmzfr.InnerText = this.zfr;
            elmInput.AppendChild(elmzfr);

            XmlElement elmqmcs = doc.CreateElement("qmcs");
            elmqmcs.InnerText = this.qmcs;
            elmInput.AppendChild(elmqmcs);

            // OuterXml includes the declaration and adds no indentation, so the result is one line
            // that starts with the gbk declaration.
            return doc.OuterXml;
        }
    }

    public class FpNullifyReply
    {
        public string fplxdm { get; set; }
        /// <summary>
        /// returncode and returnmsg stay null unless the reply supplies a non-empty value for them.
        /// </summary>
        private string _returncode = null;
        public string returncode
        {
            get { return _returncode; }
            set { _returncode = value; }
        }

        private string _returnmsg = null;
        public string returnmsg
        {
            get { return _returnmsg; }
            set { _returnmsg = value; }
        }


        /// <summary>
        /// Each public property (fplxdm, returncode, returnmsg) gets a handler registered under the
        /// path business|body|output| followed by its own name, and all handlers are registered
        /// before doc.Open is called.
        /// </summary>
        public void Decode(string xml)
        {
            //构建XML对象
            string basePath = "business|body|output|";
            Document doc = new Document();
            //反向获得类属性
            System.Reflection.PropertyInfo[] props = this.GetType().GetProperties();
            // pi is declared inside the loop body, so each anonymous delegate captures its own
            // property rather than the last one.
            for (int i = 0; i < props.Length; i++)
            {
                System.Reflection.PropertyInfo pi = props[i];
                string name = pi.Name;
                doc.RegisterEndElementDelegate(basePath + name, delegate(string text)
                {
                    // Empty text is skipped, leaving the property at its earlier value, which is
                    // null on a new instance.
                    if (!(string.IsNullOrEmpty(text)))
                    {
                        // All three properties are strings, so ChangeType passes the text through
                        // unchanged; a property of another type would need convertible text or the
                        // call throws.
                        pi.SetValue(this, Convert.ChangeType(text, pi.PropertyType), null);
                    }
                }
                 );
            }

            //将XMl文档加载到doc
            doc.Open(xml);
        }
    }
}
