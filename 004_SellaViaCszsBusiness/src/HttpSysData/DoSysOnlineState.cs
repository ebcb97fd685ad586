/*
 * Sends the online-state report for a T_RegSkpxx record to the activate1.do endpoint. The
 * constructor keeps the record, the app and db versions and the worker number. It reads the disk
 * serial once, so every request from one instance carries the same ypph. CreateRequestWarper
 * copies the record fields into a new OnlineStatusRequestMode, adds the cached PC GUID, a Unix
 * timestamp and, when known, the kp software version, then serializes it as indented JSON.
 * SendRequest logs the request GUID and payload before posting and parses the reply as a plain
 * ReplyWarper.
 */
using System;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Mode.HttpSysData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Business.Config;
using NLog;

namespace SellaVia.Cszs.Business.HttpSysData
{
    /// <summary>
    /// 上线下线发送接口
    /// </summary>
    public class DoSysOnlineState : BaseHttpSys
    {
        /// <summary>
        /// Must be non-null before CreateRequestWarper runs, because its fields are read there
        /// without a check.
        /// </summary>
        private T_RegSkpxx _skpxx;
        private string _appVersion;
        private string _dbVersion;
        private string _serverWorkNum;
        private string ypph;

        public OnlineStatusRequestMode OnlineStatusRequest = null;

        public DoSysOnlineState(T_RegSkpxx skpxx, string appVesion, string dbVersion, string serverWorkNum)
        {
            _skpxx = skpxx;
            _serverWorkNum = serverWorkNum;
            _dbVersion = dbVersion;
            _appVersion = appVesion;
            ypph = DriverIniforHelper.GetHardDiskNumber();
        }

        public override string CreateRequestWarper()
        {
            OnlineStatusRequest = new OnlineStatusRequestMode();
            OnlineStatusRequest.yggh = _serverWorkNum;
            // Both type fields are sent as 0 by this class.
            OnlineStatusRequest.nsrsblx = 0;
            OnlineStatusRequest.nsrlx = 0;
            OnlineStatusRequest.soft_version = _appVersion;
            OnlineStatusRequest.db_version = _dbVersion;
            OnlineStatusRequest.ypph = ypph;
            // Comes from ConfigBusiness.GetPcGuidParam, which caches the registry value after its
            // first non-empty read. An unset GUID is sent as an empty string.
            OnlineStatusRequest.pcGuid = ConfigBusiness.GetPcGuidParam();
            OnlineStatusRequest.skpbh = _skpxx.skpbh;
            OnlineStatusRequest.nsrsbh = _skpxx.nsrsbh;
            OnlineStatusRequest.nsrmc = _skpxx.nsrmc;
            OnlineStatusRequest.swjgdm = _skpxx.swjgdm;
            OnlineStatusRequest.swjgmc = _skpxx.swjgmc;
            OnlineStatusRequest.fplxdm = _skpxx.fplxdm;
            OnlineStatusRequest.dqsz = _skpxx.dqsz;
            OnlineStatusRequest.qysj = _skpxx.qysj;
            OnlineStatusRequest.bbh = _skpxx.bbh;
            OnlineStatusRequest.kpjh = _skpxx.kpjh;
            OnlineStatusRequest.qylx = _skpxx.qylx;
            OnlineStatusRequest.blxx = _skpxx.blxx;
            OnlineStatusRequest.qtkzxx = _skpxx.qtkzxx;
            // The current moment is converted by DateTimeHelper to a Unix timestamp and sent as
            // its decimal string.
            OnlineStatusRequest.time = DateTimeHelper.DateTimeToUnixTimestamp(DateTime.Now).ToString();
            var kpFileVersionMode = KpAppBussiness.CurrentKpVersion;
            // Both kp fields stay unset unless a current version with a non-empty file version is
            // known. kprj_sj is then formatted as year-month-day with 24-hour time.
            if (kpFileVersionMode != null && !string.IsNullOrEmpty(kpFileVersionMode.KpFileVersion))
            {
                OnlineStatusRequest.kprj_version = kpFileVersionMode.KpFileVersion;
                OnlineStatusRequest.kprj_sj = kpFileVersionMode.LogerFileTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // The converter makes any DateTime property of the request serialize as yyyy-MM-dd
            // HH:mm:ss instead of the default ISO 8601 form with a T separator.
            IsoDateTimeConverter isoDateTimeConverter = new IsoDateTimeConverter();
            isoDateTimeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.Converters.Add(isoDateTimeConverter);

            var json = JsonConvert.SerializeObject(OnlineStatusRequest, Newtonsoft.Json.Formatting.Indented, settings);
            return json;
        }

        public override ReplyWarper SendRequest()
        {
            var json = CreateRequestWarper();
            // The payload is not checked for null here, because CreateRequestWarper in this class
            // always returns a JSON string.
            var requestGuid = Guid.NewGuid().ToString();
            LogManager.GetCurrentClassLogger().Info("上线：" + requestGuid + "," + json);
            ReplyWarper replyWarper = null;
            string msg = "";
            var response = PostRequest(json, requestGuid, ref msg);
            if (string.IsNullOrEmpty(response))
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = msg;
                return replyWarper;
            }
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
            return @"http://" + Host + @"/invoice_cloud/icszs/activate1.do";
        }
    }
}
