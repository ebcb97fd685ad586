using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Common.Util.Mode
{
    /// <summary>
    /// A notice shown to the user.
    /// </summary>
    public class NotifactionMode : INotifyPropertyChanged
    {
        public NotifactionMode()
        {
            PublishTime = DateTime.Now;
            ModifyTime = DateTime.Now;
        }

        public NotifactionMode(string formAddress, string body) : this()
        {
            FormAddress = formAddress;
            Body = body;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// Sender (the service or person the notice comes from).
        /// </summary>
        public string FormAddress { get; set; }
        public bool IsFormHttp { get; set; }
        public string Url { get; set; }
        public bool IsUrl { get; set; }
        public bool IsPubClick { get; set; }
        public DateTime PublishTime { get; set; }
        public DateTime ModifyTime { get; set; }
        public string MsgPubType { get; set; }
        public string MessageTypeName { get; set; }

        /// <summary>
        /// Title for display: the subject, else the sender.
        /// </summary>
        public string GetDisTitle()
        {
            return string.IsNullOrEmpty(Subject) ? FormAddress : Subject;
        }

        public static NotifactionMode GetNotifactionMode(string json)
        {
            return JsonConvert.DeserializeObject<NotifactionMode>(json);
        }

        public void SaveFile(string path)
        {
            FileHelper.WriteAllText(path, JsonConvert.SerializeObject(this), Encoding.UTF8, true);
        }

        /// <summary>
        /// The notice saved at path, or null when there is none.
        /// </summary>
        public static NotifactionMode LoadFile(string path)
        {
            if (!File.Exists(path) && !File.Exists(path + FileHelper.BuckTempExtension)) return null;
            string json = FileHelper.ReadAllText(path, Encoding.UTF8);
            return string.IsNullOrEmpty(json) ? null : GetNotifactionMode(json);
        }
    }
}
