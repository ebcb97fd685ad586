/*
 * Reports the install state of this PC to the install1.do endpoint. The constructor keeps the app
 * version, the worker number and the PC GUID. CreateRequestWarper builds a fresh
 * InstallStateRequestMode from them plus the disk serial, which is read at call time. SendRequest
 * posts the payload with a new request GUID and parses the body as a plain ReplyWarper. An empty
 * PC GUID stops the request before anything is sent.
 */
#region using

using SellaVia.Cszs.Mode.HttpSysData;
using Newtonsoft.Json;
using System;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Mode.KpPlugin;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Business.Config;
using Newtonsoft.Json.Converters;
using NLog;

#endregion using

namespace SellaVia.Cszs.Business.HttpSysData
{
    /// <summary>
    /// 发送安装状态
    /// </summary>
    public class DoSysInstallState : BaseHttpSys
    {
        private string _pcGuid;
        private string _appVesion = "";
        private string _serverWorkNum = "";

        /// <summary>
        /// Holds the request last built by CreateRequestWarper. It stays null until the first build
        /// and is replaced on each call.
        /// </summary>
        public InstallStateRequestMode InstallStateRequest = null;

        public DoSysInstallState(string appVesion, string serverWorkNum, string pcGuid)
        {
            _appVesion = appVesion;
            _serverWorkNum = serverWorkNum;
            _pcGuid = pcGuid;
        }

        public override string CreateRequestWarper()
        {
            InstallStateRequest = new InstallStateRequestMode();
            InstallStateRequest.yggh = _serverWorkNum;
            InstallStateRequest.pcGuid = _pcGuid;
            InstallStateRequest.ypph = DriverIniforHelper.GetHardDiskNumber();
            // The check runs after yggh, pcGuid and ypph are set, so an early return leaves a
            // partly filled InstallStateRequest without soft_version.
            if (string.IsNullOrEmpty(InstallStateRequest.pcGuid))
            {
                LogManager.GetCurrentClassLogger().Warn("上传安装状态异常，pc编码为空");
                return null;
            }

            InstallStateRequest.soft_version = _appVesion;
            var json = JsonConvert.SerializeObject(InstallStateRequest);
            return json;
        }

        public override ReplyWarper SendRequest()
        {
            ReplyWarper replyWarper = null;
            var json = CreateRequestWarper();
            // A null payload only comes from the empty PC GUID path, hence the fixed message
            // instead of a network error.
            if (json == null)
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = "pc编码为空";
                return replyWarper;
            }

            var requestGuid = Guid.NewGuid().ToString();
            string msg = "";
            var response = PostRequest(json, requestGuid,ref msg);
            if (string.IsNullOrEmpty(response))
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = msg;
                return replyWarper;
            }
            // A message from PostRequest counts as failure even when a body was also returned.
            if (!string.IsNullOrEmpty(msg))
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = msg;
                return replyWarper;
            }
            try
            {
                replyWarper = JsonConvert.DeserializeObject<ReplyWarper>(response);
                CheckIsRightReply(requestGuid, replyWarper);
                return replyWarper;
            }
            catch (Exception ex)
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = "解码异常" + ex.Message;
                return replyWarper;
            }
        }

        public override string GetRequestUrl()
        {
            return @"http://" + Host + @"/invoice_cloud/icszs/install1.do";
        }
    }
}
