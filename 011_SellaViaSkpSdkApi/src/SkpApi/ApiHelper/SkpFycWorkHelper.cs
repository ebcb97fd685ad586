/*
 * Passes request XML to the native OperateDisk export of SkpFycWork.dll and returns its reply as a
 * string. MyOperateDisk serializes calls through one static lock and raises RaiseSkpAccessEvent
 * with true before each call and false after it, and the false event runs even on failure. If the
 * native call throws, EnErrorCode wraps the message in a business/body/output reply carrying code
 * SdkEx99, so callers receive a reply-shaped string instead of an exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using SellaVia.Common.Util.SequelMaxNet;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
	/// <summary>
	/// 税控库包装
	/// </summary>
	public class SkpFycWorkHelper
	{
        /// <summary>
        /// Return code placed in the synthesized reply when the native call throws.
        /// </summary>
        public const string AccessSkpExCode = "SdkEx99";
		/// <summary>
		/// 防伪税控服务器开票明文传输接口
		/// </summary>
		/// <param name="sInputInfo"></param>
		/// <param name="sOutputInfo"></param>
        [DllImport(@"\SkpFycWork\SkpFycWork.dll", EntryPoint = "OperateDisk")]
		private static extern void OperateDisk(
            [In, MarshalAs(UnmanagedType.LPStr)]string sInputInfo,
            [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder sOutputInfo);
		/// <summary>
		/// 设备状态锁
		/// </summary>
		public static object apiLockHelper = new object();

        public delegate void SkpAccessEventHandler(object sender, SellaVia.SkpSdkApi.SkpApi.SkpMode.SkpAccessEvent  e);
        public static event SkpAccessEventHandler RaiseSkpAccessEvent;

        public static string MyOperateDisk(string reqestXml,int maxRequestLenght) 
        {
            // The capacity is the room the native function can write its reply into, so the caller
            // must pass enough for the whole reply. LPStr marshals the text as ANSI bytes.
            StringBuilder responseXml = new StringBuilder(maxRequestLenght);
            //如果并发需要加锁,行水无所谓并发抢设备
            lock (apiLockHelper)
            {
                if (RaiseSkpAccessEvent != null)
                {
                    // Handlers receive a null sender, with true marking entry into the native
                    // call.
                    RaiseSkpAccessEvent(null,new SkpAccessEvent(true));
                }
                try
                {
                    OperateDisk(reqestXml, responseXml);
                }
                catch (Exception ee)
                {
                    string retCode = AccessSkpExCode;
                    string retMsg = "访问税控盘接口异常："+ ee.Message + ",您可以尝试重试。";
                    // The finally block still runs before this value is returned.
                    return EnErrorCode(retCode, retMsg);
                }
                finally
                {
                    // Runs on both normal and error exits, so every true event is paired with a
                    // false one.
                    if(RaiseSkpAccessEvent!=null)
                    {
                        RaiseSkpAccessEvent(null, new SkpAccessEvent(false));
                    }
                }
            }
            return responseXml.ToString();
        }

        /// <summary>
        /// Builds a business/body/output document with returncode and returnmsg children, body
        /// yylxdm "1", and a gbk declaration.
        /// </summary>
        private static string EnErrorCode(string returncode,string returnmsg)
        {
            XmlDocument xmlResponse = new XmlDocument();
            //创建XML的声明段
            XmlDeclaration xmldecl = xmlResponse.CreateXmlDeclaration("1.0", "gbk", null);
            // DocumentElement is null on the empty document, so InsertBefore with a null reference
            // appends the declaration as the first node.
            XmlElement root = xmlResponse.DocumentElement;
            xmlResponse.InsertBefore(xmldecl, root);
            //创建业务根节点
            XmlElement p = null;
            p = xmlResponse.CreateElement("business");
            xmlResponse.AppendChild(p);
            p.SetAttribute("comment", "");
            p.SetAttribute("id", "");

            //组织body节点
            XmlElement yywrapper = xmlResponse.CreateElement("body");
            yywrapper.SetAttribute("yylxdm", "1");
            p.AppendChild(yywrapper);
            //组织output节点
            XmlElement outputwrapper = xmlResponse.CreateElement("output");
            yywrapper.AppendChild(outputwrapper);

            #region 单张发票开具接口回传值
            XmlElement item = xmlResponse.CreateElement("returncode");
            item.InnerText = returncode;
            outputwrapper.AppendChild(item);

            item = xmlResponse.CreateElement("returnmsg");
            item.InnerText = returnmsg;
            outputwrapper.AppendChild(item);
            #endregion
            // OuterXml returns a .NET string, so the gbk in the declaration is only text here.
            return xmlResponse.OuterXml;
        }
	}
}
