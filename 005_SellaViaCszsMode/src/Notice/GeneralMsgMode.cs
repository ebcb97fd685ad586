/*
 * Holds one general message for display, with an IsRead flag that raises PropertyChanged for its
 * read-state text so that bound views refresh. A message is filled by hand, copied from another
 * message through Clone, or built from a payment request by GetNotice. GetMsgTypeName turns the
 * MsgType code into its display name.
 */
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Common.Util.Mode;
using System;
using System.Collections.Generic;

namespace SellaVia.Cszs.Mode.Notice
{
   public class GeneralMsgMode : NotifactionMode, System.ComponentModel.INotifyPropertyChanged
   {

       public GeneralMsgMode()
       {

           // Files starts as an empty list, so a new message can be read without a null check.
           Files = new List<FileMode>();
       }

       public string Id { get; set; }
       // 用户Id
       public string UserId { get; set; }
       /// <summary>
       /// 消息类型[1公告,2资讯,3通知,4资料,0系统消息]
       /// </summary>
       public string MsgType { get; set; }

       /// <summary>
       /// 收件人(可以多个,隔开[人员编码])
       /// </summary>
       public string ToAddress { get; set; }

       /// <summary>
       /// 附件ID(多个服务器附件ID逗号分隔)
       /// </summary>
       public string Attachments { get; set; }

       /// <summary>
       /// 获取附件信息
       /// </summary>
       public List<FileMode> Files { get; set; }

       public string MsgShowStyle { get; set; }

       /// <summary>
       /// Copies the content fields only: Id, UserId and MsgType keep their current values. Files
       /// is assigned by reference, so both messages share one list. IsRead is reset to false,
       /// which also raises the change event for IsReadChs.
       /// </summary>
       public void Clone(GeneralMsgMode generalMsg)
       {
           this.MsgShowStyle = generalMsg.MsgShowStyle;
           this.Url = generalMsg.Url;
           this.IsUrl = generalMsg.IsUrl;
           this.Files = generalMsg.Files;
           this.Attachments = generalMsg.Attachments;
           this.ToAddress = generalMsg.ToAddress;
           this.Subject = generalMsg.Subject;
           this.Body = generalMsg.Body;
           this.IsFormHttp = generalMsg.IsFormHttp;
           this.FormAddress = generalMsg.FormAddress;
           this.ModifyTime = generalMsg.ModifyTime;
           this.PublishTime = generalMsg.PublishTime;
           this.IsRead = false;
       }
           #region =============== 信息表 ==================

       /// <summary>
       /// Starting with an empty handler means the raise in ChangeViewFilde works even when no one
       /// has subscribed.
       /// </summary>
       public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = (m, n) => { };
       private bool _isRead;
       public bool IsRead
       {
           get
           {
               return _isRead;
           }
           set
           {
               _isRead = value;
               // The event names only IsReadChs, not IsRead, so views bound to the text refresh.
               ChangeViewFilde("IsReadChs");
           }
       }
       public string IsReadChs
       {
           get
           {
               if (this.IsRead)
               {
                   return "已读";
               }
               else
               {
                   return "未读";
               }
           }
       }

       public void ChangeViewFilde(string field)
       {
           // Any exception thrown by a subscriber is swallowed here, so setting IsRead never fails
           // because of a view.
           try
           {
               PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(field));
           }
           catch (Exception)
           {

           }

       }

           #endregion

       #region ================== 一些操作函数 ==================

       /// <summary>
       /// 获取缴费通知的GeneralMsgMode对象
       /// </summary>
       /// <param name="rushPayDataRequest"></param>
       public static GeneralMsgMode GetNotice(RushPayDataRequestMode rushPayDataRequest)
       {
           GeneralMsgMode gMode = new GeneralMsgMode();
           gMode.Id = rushPayDataRequest.Id;
           gMode.PublishTime = rushPayDataRequest.PublishTime;
           gMode.Subject = rushPayDataRequest.Subject;
           gMode.Body = rushPayDataRequest.Body;
           gMode.FormAddress = "缴费通知服务";
           // Code "3" makes GetMsgTypeName return 通知 for these notices.
           gMode.MsgType = "3";
           gMode.IsFormHttp = false;
           return gMode;
       }

       public static string GetMsgTypeName(string msgType)
       {
           // Any other code, including "0", null or an unknown value, falls through to 系统消息.
           if (msgType == "1")
               return "公告";
           else if (msgType == "2")
               return "资讯";
           else if (msgType == "3")
               return "通知";
           else if (msgType == "4")
               return "资料";
           else return "系统消息";
       }

       #endregion

   }
}
