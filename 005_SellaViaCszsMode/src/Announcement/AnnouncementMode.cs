/*
 * Carries one announcement for data-contract serialization: FormAddress, ToAddress, region,
 * subject, body, type name and timestamps. Only [DataMember] properties are serialized, so IsLook
 * is left out and reads false after a round trip. PublishTime is kept as text, while LookTime and
 * ReceiveTime are DateTime.
 */
using System;
using System.Runtime.Serialization;

namespace SellaVia.Cszs.Mode.Announcement
{
    /// <summary>
    /// 公告数据模型
    /// </summary>
    [DataContract]
    public class AnnouncementMode
    {
        [DataMember]
        public string FormAddress { get; set; }
        [DataMember]
        public string ToAddress { get; set; }

        [DataMember]
        public string RegionName { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Body { get; set; }
        /// <summary>
        /// 第一次浏览公告的时间
        /// </summary>
        [DataMember]
        public DateTime LookTime { get; set; }
        /// <summary>
        /// 公告发布时间
        /// </summary>
        [DataMember]
        public string PublishTime { get; set; }
        
        /// <summary>
        /// 接受时间
        /// </summary>
        [DataMember]
        public DateTime ReceiveTime { get; set; }

        /// <summary>
        /// 消息是否已经查看
        /// </summary>
        public bool IsLook { get; set; }

        [DataMember]
        public string MessageTypeName { get; set; }
    }
}
