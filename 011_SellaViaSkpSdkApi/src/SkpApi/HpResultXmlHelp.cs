using System;
using System.IO;
using SellaVia.Common.Util.SequelMaxNet;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.SkpSdkApi.SkpApi
{
    /// <summary>
    /// Reads the result files kp.exe writes for an issue request; returncode "0" is success and
    /// "HYEx96" means the file holds no complete answer yet.
    /// </summary>
    public static class HpResultXmlHelp
    {
        /// <summary>
        /// 004/007 result: the lines of &lt;Kp&gt;&lt;Fplxdm/&gt;&lt;Fpdm/&gt;&lt;Fphm/&gt;&lt;Kprq/&gt;&lt;Returncode/&gt;&lt;Returnmsg/&gt;&lt;/Kp&gt;.
        /// </summary>
        public static FPKJReply Read007XmlResultXml(string[] lines)
        {
            FPKJReply reply = new FPKJReply();
            reply.returncode = "HYEx96";
            string xml = string.Join("", lines ?? new string[0]);
            if (xml.IndexOf("</Kp>", StringComparison.OrdinalIgnoreCase) < 0)
                return reply;
            Document doc = new Document();
            doc.RegisterEndElementDelegate("Kp|Fplxdm", text => reply.fplxdm = text);
            doc.RegisterEndElementDelegate("Kp|Fpdm", text => reply.fpdm = text);
            doc.RegisterEndElementDelegate("Kp|Fphm", text => reply.fphm = text);
            doc.RegisterEndElementDelegate("Kp|Kprq", text => reply.kprq = text);
            doc.RegisterEndElementDelegate("Kp|Returncode", text => reply.returncode = text);
            doc.RegisterEndElementDelegate("Kp|Returnmsg", text => reply.returnmsg = text);
            doc.Open(xml);
            return reply;
        }

        /// <summary>
        /// 026 result (RESPONSE_COMMON_FPKJ); its RETURNCODE "000" becomes "0".
        /// </summary>
        public static FPKJReply Read026XmlResultXml(string xml)
        {
            FPKJReply reply = new FPKJReply();
            reply.returncode = "HYEx96";
            if (string.IsNullOrEmpty(xml) || xml.IndexOf("</business>", StringComparison.Ordinal) < 0)
                return reply;
            RESPONSE_FPKJ response = new RESPONSE_FPKJ();
            response.Decode(xml);
            reply.fplxdm = "026";
            reply.fpdm = response.FP_DM;
            reply.fphm = response.FP_HM;
            reply.kprq = response.KPRQ;
            reply.skm = response.FP_MW;
            reply.jym = response.JYM;
            reply.returncode = response.RETURNCODE == "000" ? "0" : response.RETURNCODE;
            reply.returnmsg = response.RETURNMSG;
            return reply;
        }
    }

    public static class CheckOutPutKpResultHelper
    {
        /// <summary>
        /// True when the result file exists and was written at or after the given time.
        /// </summary>
        public static bool IsChangeResult(string path, DateTime since)
        {
            return File.Exists(path) && File.GetLastWriteTime(path) >= since;
        }
    }
}
