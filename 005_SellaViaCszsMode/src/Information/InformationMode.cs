/*
 * Carries one message as settable properties: FormAddress and ToAddress, Subject and Body, the
 * string arrays File and FilePath, and the LookTime, PublishTime and ReceiveTime stamps. There is
 * no constructor or logic, so strings and arrays start null and each DateTime starts at
 * DateTime.MinValue until assigned.
 */
using System;

namespace SellaVia.Cszs.Mode.Information
{
    public class InformationMode
    {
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
        public string[] File
        {
            get;
            set;
        }
        public string[] FilePath
        {
            get;
            set;
        }
        /// <summary>
        /// 查看时间
        /// </summary>
        public System.DateTime LookTime
        {
            get;
            set;
        }
        /// <summary>
        /// 发布时间
        /// </summary>
        public System.DateTime PublishTime
        {
            get;
            set;
        }

        public System.DateTime ReceiveTime
        {
            get;
            set;
        }
    }
}
