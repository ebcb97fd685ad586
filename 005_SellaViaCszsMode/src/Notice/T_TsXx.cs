/*
 * Holds one message record as plain properties: ids, subject and body, the MsgShowStyle,
 * MsgPubType and MsgType codes, addresses, an Attachments string, read and link flags, publish and
 * modify times, and the sftb, tbsj and VersionCode values. It has no constructor, so strings stay
 * null, booleans start false and every DateTime starts at DateTime.MinValue until a caller fills
 * them.
 */
using System;

namespace SellaVia.Cszs.Mode.Notice
{
    public class T_TsXx
    {
        public string Id
        {
            get;
            set;
        }
        public string UserId
        {
            get;
            set;
        }
        public string Subject
        {
            get;
            set;
        }
        public string Body
        {
            get;
            set;
        }
        public string MsgShowStyle
        {
            get;
            set;
        }
        public System.DateTime PublishTime
        {
            get;
            set;
        }
        public System.DateTime ModifyTime
        {
            get;
            set;
        }
        public string MsgPubType
        {
            get;
            set;
        }
        public string MsgType
        {
            get;
            set;
        }
        public string MsgTypeName
        {
            get;
            set;
        }
        public string FormAddress
        {
            get;
            set;
        }
        public string ToAddress
        {
            get;
            set;
        }
        /// <summary>
        /// Attachments is a single string here, where InformationMode uses string arrays for files.
        /// </summary>
        public string Attachments
        {
            get;
            set;
        }
        public bool IsRead
        {
            get;
            set;
        }
        public string Url
        {
            get;
            set;
        }
        /// <summary>
        /// Nothing in this class links IsUrl to whether Url is set; callers set both.
        /// </summary>
        public bool IsUrl
        {
            get;
            set;
        }
        /// <summary>
        /// 是否是服务器获取的数据
        /// </summary>
        public bool IsFormHttp
        {
            get;
            set;
        }

        public bool sftb
        {
            get;
            set;
        }
        public System.DateTime tbsj
        {
            get;
            set;
        }
        public System.DateTime VersionCode
        {
            get;
            set;
        }
    }
}
