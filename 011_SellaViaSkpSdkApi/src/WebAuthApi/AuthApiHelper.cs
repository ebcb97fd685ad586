/*
 * Requests an access activation code from a web authorisation service. ConfigSetUrl picks one of
 * two fixed endpoints and must run before GetRegCode; otherwise GetRegCode finds AuthUrl empty and
 * returns a reply that holds only a message. GetRegCode posts the request as JSON and reads the
 * JSON reply. On success it wraps the key in a small XML document through EncodeKeyToXml.
 */
using System;
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;
using System.Xml;
using System.Windows.Forms;

namespace SellaVia.SkpSdkApi.WebAuthApi
{
    public class AuthApiHelper
    {
        public static string AuthUrl = "";

        /// <summary>
        /// 获取接入激活码
        /// </summary>
        /// <param name="authRequest"></param>
        /// <returns></returns>
        public static AuthReplyData GetRegCode(AuthRequestData authRequest)
        {
            AuthReplyData authReply = null;
            try
            {
                if (string.IsNullOrEmpty(AuthUrl))
                {
                    authReply = new AuthReplyData();
                    authReply.msg = "暂未开通该功能！";
                    return authReply;
                }
                string postData = JsonConvert.SerializeObject(authRequest);
                string replyJson = PostHelper.PostJsonUtf8(AuthUrl, postData, 100000);
                authReply = JsonConvert.DeserializeObject<AuthReplyData>(replyJson);

                // The match on SUCCESS is exact and case-sensitive; any other result keeps the key
                // as received.
                if (authReply.result == "SUCCESS" && !string.IsNullOrEmpty(authReply.key))
                {
                    authReply.key = EncodeKeyToXml(authReply.key);
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here, including a reply that deserializes to null; the returned
                // object then carries only the message, with result and key null.
                authReply = new AuthReplyData();
                authReply.msg = "调用接口异常：" + ex.Message;
            }
            return authReply;
        }
        public static void ConfigSetUrl(bool isZs)
        { 
            if (isZs)
            {
                AuthUrl = "http://203.0.113.10:8280/authplatform/API/usu.do";
            
            }
            else
            {
                AuthUrl = "http://192.168.0.247:8580/authplatform/API/usu.do";
            }
        }
        /// <summary>
        /// Wraps the key as the text of a single des element, which carries the attribute
        /// des=DESINFO and follows a utf-8 declaration.
        /// </summary>
        public static string EncodeKeyToXml(string key)
        {
            // 创建xml 对象
            XmlDocument doc = new XmlDocument();
            XmlDeclaration decL = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(decL, root);
            //创建节点并添加到父节点中
            XmlElement xmlkey = null;
            xmlkey = doc.CreateElement("des");
            doc.AppendChild(xmlkey);
            xmlkey.SetAttribute("des", "DESINFO");                      
            xmlkey.InnerText = key;
            //返回xml字符串
            return doc.OuterXml;
        }
    }
}
