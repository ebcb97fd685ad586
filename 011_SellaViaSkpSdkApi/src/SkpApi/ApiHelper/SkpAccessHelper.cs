using System;
using System.Globalization;
using System.Xml;
using SellaVia.Common.Util.SequelMaxNet;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    public class SkpAccessHelper : BaseSkpHelper
    {
        public const string SkpUsbName = "NISEC TCG-01 USB Device";

        /// <summary>
        /// Exactly one tax disk plugged in counts as connected (SetupAPI list first, WMI when that fails).
        /// </summary>
        public static bool CheckIsConnect()
        {
            string error = "";
            int count = DiscDetectionHelper.LoadNisecByEnjecCount(ref error, SkpUsbName);
            if (!string.IsNullOrEmpty(error))
            {
                count = DiscDetectionHelper.LoadNisecByManagement(ref error, SkpUsbName);
            }
            return count == 1;
        }

        /// <summary>
        /// Imports the registration code (xml) into the device service; on success dqsj is the
        /// expiry it answers. A code that is not xml fails with an empty returncode.
        /// </summary>
        public static bool ImportRegisterSkp(string zcsj, string productCode, string skpkl, ref string returncode, ref string returnmsg, ref DateTime dqsj)
        {
            try
            {
                new XmlDocument().LoadXml(zcsj);
            }
            catch (Exception)
            {
                returncode = "";
                returnmsg = "注册码格式非法，不是xml格式";
                return false;
            }
            string reply = OperateDisk(SkpXml.EnCode("注册码导入", "ZCMDR", "skpkl", skpkl, "cpdm", productCode, "zcsj", zcsj), 2048);
            string code = "", msg = "", date = "";
            Document doc = new Document();
            doc.RegisterEndElementDelegate("business|body|output|returncode", text => code = text);
            doc.RegisterEndElementDelegate("business|body|output|returnmsg", text => msg = text);
            doc.RegisterEndElementDelegate("business|body|output|dqsj", text => date = text);
            doc.Open(reply);
            returncode = code;
            returnmsg = msg;
            if (code != "00000000")
                return false;
            if (!string.IsNullOrEmpty(date))
                dqsj = DateTime.ParseExact(date, date.Length == 8 ? "yyyyMMdd" : "yyyyMMddHHmmss", CultureInfo.CurrentCulture);
            return true;
        }
    }
}
