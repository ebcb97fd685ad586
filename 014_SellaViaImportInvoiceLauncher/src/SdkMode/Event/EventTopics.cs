/*
 * Defines the string topic identifiers that publishers and subscribers on the event broker share,
 * covering form display, login, invoice import and push, file download and notification messages.
 * A publisher and a subscriber meet only when both use exactly the same string, so the constant's
 * value matters, not its name. Because these are const fields, C# copies their values into every
 * assembly that references them at compile time, so changing a value requires rebuilding each of
 * those assemblies.
 */
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.Event
{
    /// <summary>
    /// 事件主题
    /// </summary>
    public class EventTopics : AbstractEventTopics
    {
        public const string ShowFp026InportForm = "topic://EventTopics.ShowFp026InportForm";
        public const string ShowDeliverFp026Form = "topic://EventTopics.ShowDeliverFp026Form";
        public const string ShowQueryFp026Form = "topic://EventTopics.ShowQueryFp026Form";
        public const string MouseDown = "topic://EventTopics.MouseDown";
        public const string Kp026Windows = "topic://EventTopics.Kp026Windows";
        public const string GlobalHook = "topic://EventTopics.GlobalHook";
        public const string Get026PdfUrl = "topic://EventTopics.Get026PdfUrl";
        public const string Kp026SureWindows = "topic://EventTopics.Kp026SureWindows";
        public const string FaxDiscConnectState = "topic://EventTopics.FaxDiscConnectState";
        public const string RequestUserLogin = "topic://EventTopics.RequestUserLogin";
        public const string RequestSkpLogin = "topic://EventTopics.RequestSkpLogin";
        /// <summary>
        /// Request and reply topics are distinct strings, so subscribing to the request topic does
        /// not deliver events published on this reply topic, and the reverse also holds.
        /// </summary>
        public const string ReplySkpLogin = "topic://EventTopics.ReplySkpLogin";
        public const string CheckExcleEx = "topic://EventTopics.CheckExcleEx";
        public const string RequestPush026Fp = "topic://EventTopics.RequestPush026Fp";
        public const string ReplyPush026Fp = "topic://EventTopics.ReplyPush026Fp";
        public const string PushStepInfor = "topic://EventTopics.PushStepInfor";
        public const string UserLoadData = "topic://EventTopics.UserLoadData";
        public const string DownCreateDzfp = "topic://EventTopics.DownCreateDzfp";
        public const string FormMsgProtocol = "topic://EventTopics.FormMsgProtocol";
        public const string SetSkpkl = "topic://EventTopics.SetSkpkl";
        public const string AuthorSetSkpkl = "topic://EventTopics.AuthorSetSkpkl";
        public const string ReadyImportKp = "topic://EventTopics.ReadyImportKp";
        /// <summary>
        /// 自动将查询发票
        /// </summary>
        public const string PushQueryFp= "topic://EventTopics.PushQueryFp";
        public const string StartImportKp= "topic://EventTopics.StartImportKp";
        public const string RestartServer= "topic://EventTopics.RestartServer";
        public const string RequestDownFile= "topic://EventTopics.RequestDownFile";
        public const string DownFinish= "topic://EventTopics.DownFinish";
        public const string DownStateChange = "topic://EventTopics.DownStateChange";
        public const string RequestDownFileSize= "topic://EventTopics.RequestDownFileSize";
        public const string ReplyDownFileSize= "topic://EventTopics.ReplyDownFileSize";
        public const string RequestContinueDownFile= "topic://EventTopics.RequestContinueDownFile";
        public const string RequestAgainDownFileDownFile= "topic://EventTopics.RequestAgainDownFileDownFile";
        public const string RequestRemoveDownFile= "topic://EventTopics.RequestRemoveDownFile";
        public const string DownFilePercentage= "topic://EventTopics.DownFilePercentage";
        public const string Notification = "topic://EventTopics.Notification";

        /// <summary>
        /// The value ends in ReplySkpKpReslut rather than the constant's name, so any code that
        /// matches on the raw string must use that text.
        /// </summary>
        public const string ReplySkpKp = "topic://EventTopics.ReplySkpKpReslut";
        /// <summary>
        /// Here too the value names RequestSubmitSkpKp, not RequestSkpKp.
        /// </summary>
        public const string RequestSkpKp = "topic://EventTopics.RequestSubmitSkpKp";
        public const string RequestSkpKpEx = "topic://EventTopics.RequestSkpKpEx";
        public const string ShowNotifacion = "topic://EventTopics.ShowNotifacion";
        public const string SystemMessage = "topic://EventTopics.SystemMessage";
        public const string RequestSwithUser = "topic://EventTopics.RequestSwithUser";

    }
}
