/*
 * Static wrappers each fill one request object from tax-disk credentials (nsrsbh, skpbh, skpkl,
 * keypwd), encode it to XML and send it through the inherited OperateDisk with a per-call integer.
 * Each then returns either the raw response XML or a decoded reply object. Several wrappers chain
 * together: DoUpdateFp walks every invoice type through UpdateFp, which queries the not-uploaded
 * count, uploads that many, then asks for the upload result. Fpyq likewise sends an FPBQ request
 * for each invoice listed by a signature query. The instance members at the end print plain text
 * line by line, and print and its page handler share the reader and fonts through fields.
 */
using System;
using System.Collections.Generic;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using NLog;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using SellaVia.SkpSdkApi.SkpApi.FpNullify;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    /// <summary>
    /// OperateDisk and EnErrorCode come from BaseSkpHelper, and the static members keep no state of
    /// their own. The printing members share instance fields, so a second print call on the same
    /// instance replaces streamToPrint for any job still reading it.
    /// </summary>
    public class AccessSkpHelper:BaseSkpHelper
    {
        /// <summary>
        /// Date-range invoice query with cxfs "1". len is passed unchanged to OperateDisk, and the
        /// raw response XML is returned without decoding. Unlike GetFpxx2, this version leaves
        /// keypwd unset.
        /// </summary>
        public static string GetFpxx(string nsrsbh, string skpbh, string fplxdm,
            DateTime startTime, DateTime endTime, string skpkl, int len)
        {
            FPCXRequest fpcxReqeut = new FPCXRequest();
            fpcxReqeut.nsrsbh = nsrsbh;
            fpcxReqeut.skpbh = skpbh;
            fpcxReqeut.skpkl = skpkl;
            fpcxReqeut.fplxdm = fplxdm;
            fpcxReqeut.cxfs = (1).ToString();
            fpcxReqeut.cxlx = "0";
            // Both dates are formatted as yyyyMMdd and joined, so the condition is 16 digits with
            // the start date first, and any time of day is dropped.
            fpcxReqeut.cxtj = startTime.ToString("yyyyMMdd") + endTime.ToString("yyyyMMdd");
            string reqeuestXml = fpcxReqeut.EnCodeRequest();
            string msg = OperateDisk(reqeuestXml, len);
            return msg;
        }


        /// <summary>
        /// Same date-range query as GetFpxx, but it also sends keypwd.
        /// </summary>
        public static string GetFpxx2(string nsrsbh, string skpbh, string fplxdm,
            DateTime startTime, DateTime endTime, string skpkl, string keypwd, int len)
        {
            FPCXRequest fpcxReqeut = new FPCXRequest();
            fpcxReqeut.nsrsbh = nsrsbh;
            fpcxReqeut.skpbh = skpbh;
            fpcxReqeut.skpkl = skpkl;
            fpcxReqeut.keypwd = keypwd;
            fpcxReqeut.fplxdm = fplxdm;
            fpcxReqeut.cxlx = "0";
            fpcxReqeut.cxfs = (1).ToString();
            fpcxReqeut.cxtj = startTime.ToString("yyyyMMdd") + endTime.ToString("yyyyMMdd");
            string reqeuestXml = fpcxReqeut.EnCodeRequest();
            string msg = OperateDisk(reqeuestXml, len);
            return msg;
        }

        /// <summary>
        /// Query with cxfs "0", so cxtj is taken verbatim from the caller instead of being built
        /// from dates. The integer given to OperateDisk is fixed at 10485760.
        /// </summary>
        public static string GetFpxxByCode(string nsrsbh, string skpbh, string fplxdm, string cxtj, string skpkl,string keypwd)
        {

            FPCXRequest fpcxReqeut = new FPCXRequest();
            fpcxReqeut.nsrsbh = nsrsbh;
            fpcxReqeut.skpbh = skpbh;
            fpcxReqeut.skpkl = skpkl;
            fpcxReqeut.fplxdm = fplxdm;

            fpcxReqeut.keypwd= keypwd;
            fpcxReqeut.cxfs =  (0).ToString();
            fpcxReqeut.cxtj = cxtj;
            fpcxReqeut.cxlx = "0";

            string reqeuestXml = fpcxReqeut.EnCodeRequest();
            string respXml = OperateDisk(reqeuestXml,10485760);

            // Only for fplxdm "026", any <ewm> element is cut out of the response. If that element
            // held text, the text is wrapped as an HYEx97 error for FPCX and returned instead of
            // the invoice XML; otherwise the stripped XML is returned.
            if (fplxdm == "026")
            {
                var ewmstr = "";
                respXml = SellaVia.Common.Util.Helpers.XmlHelper.RemoveAllTag(respXml, "<ewm>", "/ewm>", out ewmstr);
                if (!string.IsNullOrEmpty(ewmstr))
                {
                    return EnErrorCode(Common.Util.Controls.ErrorCommand.HYEx97, ewmstr, "发票查询", "FPCX");
                }
            }
            return respXml;
        }

        /// <summary>
        /// Writes the decoded tax-disk info into the caller's skpxx in place rather than returning
        /// it. returncode and returnmsg are copied as well, so callers read the outcome from those
        /// fields.
        /// </summary>
        public static void GetSkpxxReply(BaseSkp skpxx, string defSkpkl)
        {
            SKPXXCXReply skpxxReply = new SKPXXCXReply();
            SKPXXCXRequest skpxxCxReq = null;

            // defSkpkl is the only value given to this request; nsrsbh, skpbh and the other
            // details come back in the reply.
            skpxxCxReq = new SKPXXCXRequest(defSkpkl);

            string reqeustXml = skpxxCxReq.EnCodeRequest();
            string msg = OperateDisk(reqeustXml, 1296);
            skpxxReply.Decode(msg);
            skpxx.skpbh = skpxxReply.skpbh;
            skpxx.nsrsbh = skpxxReply.nsrsbh;
            skpxx.nsrmc = skpxxReply.nsrmc;
            skpxx.swjgdm = skpxxReply.swjgdm;
            skpxx.swjgmc = skpxxReply.swjgmc;
            skpxx.fplxdm = skpxxReply.fplxdm;
            // Dates arrive as 14-digit yyyyMMddHHmmss strings. An empty value leaves the existing
            // dqsz untouched, while any other shape makes ParseExact throw FormatException out of
            // this method. qysj below follows the same rule.
            if (!string.IsNullOrEmpty(skpxxReply.dqsz))
            {
                skpxx.dqsz = DateTime.ParseExact(skpxxReply.dqsz, "yyyyMMddHHmmss",
                     System.Globalization.CultureInfo.CurrentCulture);
            }

            if (!string.IsNullOrEmpty(skpxxReply.qysj))
            {
                skpxx.qysj = DateTime.ParseExact(skpxxReply.qysj, "yyyyMMddHHmmss",
                     System.Globalization.CultureInfo.CurrentCulture);
            }
            skpxx.bbh = skpxxReply.bbh;
            skpxx.kpjh = skpxxReply.kpjh;
            skpxx.qylx = skpxxReply.qylx;
            skpxx.blxx = skpxxReply.blxx;
            skpxx.qtkzxx = skpxxReply.qtkzxx;
            skpxx.returncode = skpxxReply.returncode;
            skpxx.returnmsg = skpxxReply.returnmsg;
        }

        /// <summary>
        /// Builds a JKSJCX request from explicit credentials and returns the reply decoded by
        /// JKSJCXReply.DecodeReply. The overload further down reads nsrsbh and skpbh from a
        /// T_RegSkpxx but still takes skpkl and keypwd as arguments.
        /// </summary>
        public static JKSJCXReply GetJKSJCXReply(string nsrsbh, string skpbh
                       , string fplxdm, string skpkl, string keypwd)
        {
            JKSJCXRequest rep = new JKSJCXRequest();
            rep.nsrsbh = nsrsbh;
            rep.skpbh = skpbh;
            rep.skpkl = skpkl;
            rep.keypwd = keypwd;
            rep.fplxdm = fplxdm;
            string reqeuestXml = rep.EnCodeRequest();
            string msg = OperateDisk(reqeuestXml, 1296);
            JKSJCXReply fpdyReply = JKSJCXReply.DecodeReply(msg);

           

            return fpdyReply;
        }

       

        


        /// <summary>
        /// Puts sjkczlx and wjlj into an SPBMDR request without any credentials and returns the raw
        /// response XML.
        /// </summary>
        public static string SPBMDR(string sjkczlx, string wjlj)
        {

            SPBMDRRequest sPBMDRRequest = new SPBMDRRequest();
            sPBMDRRequest.sjkczlx = sjkczlx;
            sPBMDRRequest.wjlj = wjlj;

            string reqXml = sPBMDRRequest.EnCodeRequest();
            string respXml = OperateDisk(reqXml, 10485760);
            return respXml;
        }

        /// <summary>
        /// Variant of GetFpxxByCode that reads every credential from regSkpxx. It returns the raw
        /// XML without the "026" &lt;ewm&gt; handling.
        /// </summary>
        public static string GetFpxx(T_RegSkpxx regSkpxx, string fplxdm, string cxtj)
        {

            FPCXRequest fpcxReqeut = new FPCXRequest();
            fpcxReqeut.nsrsbh = regSkpxx.nsrsbh;
            fpcxReqeut.skpbh = regSkpxx.skpbh;
            fpcxReqeut.skpkl = regSkpxx.skpkl;

            fpcxReqeut.fplxdm = fplxdm;
            fpcxReqeut.keypwd = regSkpxx.keypwd;
            fpcxReqeut.cxfs = (0).ToString();
            fpcxReqeut.cxtj = cxtj;
            fpcxReqeut.cxlx = "0";

            string reqeuestXml = fpcxReqeut.EnCodeRequest();
            string respXml = OperateDisk(reqeuestXml, 10485760);
            return respXml;
        }

        ///发票查询（未上传成功发票）
        /// <param name="regSkpxx"></param>
        public static FPCXWSCReply QueryFpcxwsc(T_RegSkpxx regSkpxx, string fplxdm)
        {
            // Returns the decoded not-uploaded query. UpdateFp and GetUnUpLoadFpCount add its
            // wscfpzs and wsczffpzs together to get the number of invoices still to upload.
            FPCXWSCRequest fpcxwscRequest = new FPCXWSCRequest();
            fpcxwscRequest.nsrsbh = regSkpxx.nsrsbh;
            fpcxwscRequest.skpbh = regSkpxx.skpbh;
            fpcxwscRequest.skpkl = regSkpxx.skpkl;

            fpcxwscRequest.fplxdm = fplxdm;
            fpcxwscRequest.keypwd = regSkpxx.keypwd;
            string reqeuestXml = fpcxwscRequest.EnCode();
            string respxml = OperateDisk(reqeuestXml, 1048576);
            FPCXWSCReply fpcxwscReply = new FPCXWSCReply();
            fpcxwscReply.Decode(respxml);
            return fpcxwscReply;
        }

        ///发票上传
        /// <param name="regSkpxx"></param>
        public static FPSCReply UploadFp(T_RegSkpxx regSkpxx, string fplxdm, string svrIp, string svrPort, string fpzs, string czlx)
        {
            // fpzs and czlx come from the caller; UpdateFp passes the not-uploaded total as a
            // string and an empty czlx. The server address here is taken from the arguments, not
            // from regSkpxx.
            FPSCRequest fpscRequest = new FPSCRequest();
            fpscRequest.nsrsbh = regSkpxx.nsrsbh;
            fpscRequest.skpbh = regSkpxx.skpbh;
            fpscRequest.skpkl = regSkpxx.skpkl;
            fpscRequest.keypwd = regSkpxx.keypwd;

            fpscRequest.svrIp = svrIp;
            fpscRequest.svrPort = svrPort;
            fpscRequest.fplxdm = fplxdm;
            fpscRequest.fpzs = fpzs;
            fpscRequest.czlx = czlx;
            string reqeuestXml = fpscRequest.EnCode();
            string respxml = OperateDisk(reqeuestXml, 1048576);
            FPSCReply fpscReply = new FPSCReply();
            fpscReply.Decode(respxml);
            return fpscReply;

        }
        ///发票上传结果
        /// <param name="regSkpxx"></param>
        public static FPSCJGReply UpdateUpLoadFpResult(T_RegSkpxx regSkpxx, string fplxdm)
        {
            // Unlike UploadFp, this reads the server address from regSkpxx.svrIp and svrPort.
            // UpdateFp calls it only after an upload reply of "00000000".
            FPSCJGRequest fpscJgRequest = new FPSCJGRequest();

            fpscJgRequest.nsrsbh = regSkpxx.nsrsbh;
            fpscJgRequest.skpbh = regSkpxx.skpbh;
            fpscJgRequest.skpkl = regSkpxx.skpkl;
            fpscJgRequest.keypwd = regSkpxx.keypwd;
            fpscJgRequest.fplxdm = fplxdm;
            fpscJgRequest.svrIp = regSkpxx.svrIp;
            fpscJgRequest.svrPort = regSkpxx.svrPort;
            string reqeuestXml = fpscJgRequest.EnCode();
            string respxml = OperateDisk(reqeuestXml, 1048576);
            FPSCJGReply fpscJgReply = new FPSCJGReply();
            fpscJgReply.Decode(respxml);
            return fpscJgReply;
        }

        public static JKSJCXReply GetJKSJCXReply(T_RegSkpxx regSkpxx, string fplxdm,string skpkl,string keypwd)
        {
            JKSJCXRequest rep = new JKSJCXRequest();
            rep.nsrsbh = regSkpxx.nsrsbh;
            rep.skpbh = regSkpxx.skpbh;
            rep.skpkl = skpkl;
            rep.keypwd = keypwd;
            rep.fplxdm = fplxdm;
            string reqeuestXml = rep.EnCodeRequest();
            string msg = OperateDisk(reqeuestXml, 1296);
            JKSJCXReply fpdyReply = JKSJCXReply.DecodeReply(msg);
            return fpdyReply;
        }
        public static FpGpxx GetGpxxcxReply(string nsrsbh, string skpbh
            , string fplxdm, string skpkl,string keypwd)
        {
            // Any of the three listed return codes is treated as success and collapsed to
            // "00000000" before the roll data is copied. Any other code is returned as-is, with
            // only returnmsg set and GpxcItems left as constructed.
            FpGpxx fpgpxxlist = new FpGpxx();
            GPXXCXRequest fpdyReq = new GPXXCXRequest();
            fpdyReq.nsrsbh = nsrsbh;
            fpdyReq.skpbh = skpbh;
            fpdyReq.skpkl = skpkl;
            fpdyReq.keypwd = keypwd;
            fpdyReq.fplxdm = fplxdm;
            string reqeuestXml = fpdyReq.EnCodeRequest();
            string msg = OperateDisk(reqeuestXml, 8192);
            GPXXCXReply fpdyReply = new GPXXCXReply();
            fpdyReply.DecodeReply(msg);
            fpgpxxlist.returnmsg = fpdyReply.returnmsg;
            if (fpdyReply.returncode == "00000000" || fpdyReply.returncode == "00000002" || fpdyReply.returncode == "00000016")
            {
                fpgpxxlist.returncode = "00000000";
                fpgpxxlist.fplxdm = fplxdm;
                fpgpxxlist.fplgbw = fpdyReply.fplgbw;
                fpgpxxlist.dqfpdm = fpdyReply.dqfpdm;
                fpgpxxlist.dqfphm = fpdyReply.dqfphm;
                // An empty zsyfs becomes 0; a non-numeric value makes Convert.ToInt32 throw
                // FormatException.
                if (!string.IsNullOrEmpty(fpdyReply.zsyfs))
                {
                    fpgpxxlist.zsyfs = Convert.ToInt32(fpdyReply.zsyfs);
                }
                else
                {
                    fpgpxxlist.zsyfs = 0;
                }

                // Adds one GpxcItem per entry in fpdxxCollection, copied field by field in reply
                // order.
                foreach (var fpdxx in fpdyReply.fpdxxCollection)
                {
                    GpxcItem gpxcItem = new GpxcItem();
                    gpxcItem.fpdm = fpdxx.fpdm;
                    gpxcItem.qshm = fpdxx.qshm;
                    gpxcItem.zzhm = fpdxx.zzhm;
                    gpxcItem.fpfs = fpdxx.fpfs;
                    gpxcItem.syfs = fpdxx.syfs;
                    gpxcItem.lgrq = fpdxx.lgrq;
                    gpxcItem.lgry = fpdxx.lgry;
                    fpgpxxlist.GpxcItems.Add(gpxcItem);
                }


                return fpgpxxlist; ;
            }
            else
            {
                fpgpxxlist.returncode = fpdyReply.returncode;
                return fpgpxxlist;
            }
        }


        /// <summary>
        /// 发票打印服务
        /// </summary>
        /// <param name="fpdyRequest"></param>
        public static FPDYReply GetFpdyReply(FPDYRequest fpdyRequest)
        {
           
            // The caller builds the complete FPDYRequest; this method only encodes it, sends it
            // with 2048 and decodes the reply.
            String reqeuestXml = fpdyRequest.EnCodeRequest();

            String msg = OperateDisk(reqeuestXml, 2048);
            FPDYReply fpdyReply = new FPDYReply();
            fpdyReply.Decode(msg);

            return fpdyReply;
        }
        /// <summary>
        /// Runs UpdateFp for each invoice type from GetFplxdms(0) in list order. A non-success
        /// upload reply for one type is only logged, so the later types are still tried.
        /// </summary>
        public static void DoUpdateFp(T_RegSkpxx regSkpxx)
        {
            List<string> lstFplxdm =regSkpxx.GetFplxdms(0);
            for (int i = 0; i < lstFplxdm.Count; i++)
            {
                UpdateFp(regSkpxx,lstFplxdm[i]);
            }
        }

        /// <summary>
        /// 获取未上传的发票
        /// </summary>
        /// <param name="regSkpxx"></param>
        /// <param name="returnmsg"></param>
        /// <param name="returncode"></param>
        /// <returns></returns>
        public static List<FpUpLoadStateMode> GetUnUpLoadFpCount(T_RegSkpxx regSkpxx ,ref string returnmsg,ref string  returncode)
        {
            List<FpUpLoadStateMode> lst = new List<FPQueryMode.FpUpLoadStateMode>();
            List<string> lstFplxdm =regSkpxx.GetFplxdms(0);
            for (int i = 0; i < lstFplxdm.Count; i++)
            {
                if (lstFplxdm[i] == "005")//卷票暂时不支持上传
                {
                    continue;
                }
                FpUpLoadStateMode fpUpLoadState = new FpUpLoadStateMode();
                fpUpLoadState.Fplxdm = lstFplxdm[i];
                fpUpLoadState.Fplxmc = BaseMode.Fplxdm.GetFplxmc(lstFplxdm[i]);
                FPCXWSCReply wscReply= QueryFpcxwsc(regSkpxx, lstFplxdm[i]);

                // The first type whose query fails stops the loop. returnmsg and returncode then
                // carry that failure, and null is returned, dropping the counts already gathered.
                if (wscReply.returncode != "00000000")
                {
                    returnmsg = wscReply.returnmsg;
                    returncode = wscReply.returncode;
                    return null;
                }
                // For example, wscfpzs 3 and wsczffpzs 1 give an UnUpLoadCount of 4.
                fpUpLoadState.UnUpLoadCount = wscReply.wscfpzs + wscReply.wsczffpzs;
                lst.Add(fpUpLoadState);
            }
            // Also reached when GetFplxdms(0) is empty or holds only "005", which gives an empty
            // list with the success codes.
            returncode = "00000000";
            returnmsg = "成功";
            return lst;
        }


        public static void UpdateFp(T_RegSkpxx regSkpxx, string fplxdm)
        {
         // The calls must run in this order. The total from QueryFpcxwsc becomes fpzs for
         // UploadFp, and UpdateUpLoadFpResult follows only a "00000000" upload. A total of zero
         // sends nothing at all.
         FPCXWSCReply    fpcxwscReply = QueryFpcxwsc(regSkpxx, fplxdm);
            int fpzs = fpcxwscReply.wscfpzs + fpcxwscReply.wsczffpzs;
                if (fpzs > 0)
                {
                    
                    FPSCReply fpscReply = UploadFp(regSkpxx, fplxdm, regSkpxx.svrIp,
                        regSkpxx.svrPort, fpzs.ToString(), "");

                    if (fpscReply.returncode == "00000000")
                    {
                        FPSCJGReply fpscjgReply = UpdateUpLoadFpResult(regSkpxx, fplxdm);
                        LogManager.GetCurrentClassLogger().Debug(
                            string.Format("{0},{1}发票上传成功：{2},{3}", regSkpxx.svrIp, regSkpxx.svrPort, fpzs.ToString(), fplxdm));

                    }
                    else
                    {
                        LogManager.GetCurrentClassLogger().Debug(
                             string.Format("{0},{1}发票上传失败：{2},{3}", regSkpxx.svrIp, regSkpxx.svrPort, fpscReply.returnmsg, fplxdm));
                        
                    }
                }
        }
        /// <summary>
        /// Runs the signature query for every type from GetFplxdms(0). The message that the
        /// per-type overload returns is dropped each time.
        /// </summary>
        public static void Fpyq(T_RegSkpxx regSkpxx)
        {
            List<string> lstFplxdm = regSkpxx.GetFplxdms(0);
            foreach (var fplxdm in lstFplxdm)
            {
                Fpyq(fplxdm, regSkpxx);
            }
        }

        /// <summary>
        /// 发票验签
        /// </summary>
        /// <param name="fplxdm"></param>
        /// <param name="regSkpxx"></param>
        public static string Fpyq(string fplxdm, T_RegSkpxx regSkpxx)
        {
           
            // sjfw is fixed at "1". On "00000000", every Fpind in the reply is passed to SendFpbq
            // in order and an empty string is returned. Otherwise the reply's returnmsg is
            // returned and no FPBQ request is sent.
            FPCXYQSBRequest fpcxyqsbRequest = new FPCXYQSBRequest();
            fpcxyqsbRequest.fplxdm = fplxdm;
            fpcxyqsbRequest.nsrsbh = regSkpxx.nsrsbh;
            fpcxyqsbRequest.skpbh = regSkpxx.skpbh;
            fpcxyqsbRequest.skpkl = regSkpxx.skpkl;
            fpcxyqsbRequest.keypwd = regSkpxx.keypwd;
            fpcxyqsbRequest.sjfw = "1";
            string reqeuestXml = fpcxyqsbRequest.EnCodeRequest();
            string msg = OperateDisk(reqeuestXml, 1048576);
            FPCXYQSBReply fpcxyqsbReply = new FPCXYQSBReply();
            fpcxyqsbReply.Decode(msg);
            if (fpcxyqsbReply.returncode == "00000000")
            {
                foreach (var find in fpcxyqsbReply.Fpinds)
                {
                    SendFpbq(regSkpxx,find, fplxdm);
                }
                return "";
            }
            return fpcxyqsbReply.returnmsg;
        }

        public static void SendFpbq(T_RegSkpxx regSkpxx, Fpind find,string fplxdm)
        {
            // Sends FPBQ for the single invoice code and number held in find. The decoded reply
            // stays local to this method, and no result is passed back to Fpyq.
            FPBQRequest fpbqRequest = new FPBQRequest();
            fpbqRequest.nsrsbh = regSkpxx.nsrsbh;
            fpbqRequest.skpbh = regSkpxx.skpbh;
            fpbqRequest.skpkl = regSkpxx.skpkl;
            fpbqRequest.keypwd = regSkpxx.keypwd;
            fpbqRequest.fplxdm = fplxdm;

            fpbqRequest.fpdm = find.fpdm;
            fpbqRequest.fphm = find.fphm;
            string reqXml = fpbqRequest.EnCodeRequest();
            string respXml = OperateDisk(reqXml, 1024);
            FPBQReply fpbqReply = new FPBQReply();
            fpbqReply.Decode(respXml);
        }


        #region 查询打印机
        /// <summary>
        /// 查询打印机
        /// </summary>
        /// <param name="regDyj"></param>
        /// <returns></returns>
        public static SZDYJReply GetDyj(SZDyjRequest regDyj)
        {

            // Copies only fplxdm, top and left from regDyj into a fresh request, so any other
            // field set on regDyj is not sent.
            SZDyjRequest fpcxReqeut = new SZDyjRequest();
            fpcxReqeut.fplxdm = regDyj.fplxdm;
            fpcxReqeut.top = regDyj.top;
            fpcxReqeut.left = regDyj.left;
            string reqeuestXml = fpcxReqeut.EnCodeRequest();
            string msg = OperateDisk(reqeuestXml, 2048);
            SZDYJReply szdyjReply = new SZDYJReply();
            szdyjReply.Decode(msg);
            return szdyjReply;

        }
        #endregion 


        #region 发票作废功能
        /// <summary>
        /// 发票作废功能
        /// </summary>
        public static FpNullifyReply FpNullify(T_RegSkpxx RegSkpxx, FpNullifyMode fpNullifyMode)
        {
            // fpNullifyMode builds the whole request XML itself from RegSkpxx; this method only
            // sends it and decodes the reply.
            string reqeuestXml = fpNullifyMode.NewXml(RegSkpxx);
            string msg = OperateDisk(reqeuestXml, 1048576);
            FpNullifyReply fpNullifyReply = new FpNullifyReply();
            fpNullifyReply.Decode(msg);
            return fpNullifyReply;
        }
        #endregion
        #region 发票打印
        /// <summary>
        /// These are read by pd_PrintPage as the page origin for every line it draws.
        /// </summary>
        private int leftMargin = 0;//左边距  
        private int topMargin = 0; //上边距  

        private Font printFont;
        private Font titleFont;//票头的字体
        /// <summary>
        /// Shared cursor over the text. print sets it, and each pd_PrintPage call resumes reading
        /// where the previous page stopped.
        /// </summary>
        private StringReader streamToPrint;

        /// <summary>
        /// Sets up one print job to a fixed printer name and starts it. pd_PrintPage then reads the
        /// text page by page during pd.Print. Any exception is shown in a message box rather than
        /// passed to the caller.
        /// </summary>
        public void print(string str)
        {
            try
            {
                // The reader and fonts must be assigned before pd.Print, because the page handler
                // reads them from fields.
                streamToPrint = new StringReader(str);
                printFont = new System.Drawing.Font("宋体", 10);
                titleFont = new System.Drawing.Font("宋体", 15);//票头的字体
                PrintDocument pd = new PrintDocument();//声明一个pd 打印类
                pd.PrinterSettings.PrinterName = "SmartPrinter";//注意这个名字必须是系统已安装打印机的打印机的名字
                pd.DocumentName = pd.PrinterSettings.MaximumCopies.ToString();
                pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);//注册事件
                pd.PrintController = new StandardPrintController();//取消打印提示进度条

                pd.Print();//开始打印
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }


        /// <summary>  
        /// 打印页方法， 注意这个方法是pd.Print()触发的事件，去看msdn的PrintPage事件  
        /// 说白了多页的实质就是先测量好多少页，然后不断执行这个方法实现分页  
        /// </summary>  
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float linesPerPage = 0;//打印页总行数
            float yPos = 0;//当前行打印坐标
            int count = 0;//当前行数
            float leftMargin = this.leftMargin;//文字距离边框左边线的距离，用于控制左右报边距
            float topMargin = this.topMargin;//页上边距
            string line = null;//记录读取每行的字符串，也就是当前行     

            // Lines per page are the margin height divided by the body font height, e.g. 1000 / 20
            // = 50 lines. The title line uses that same spacing even though its font is larger.
            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);//计算每页字符高度  
            while (count < linesPerPage && ((line = streamToPrint.ReadLine()) != null))
            {
                // count restarts at 0 on every page. The first line of each page, not only of the
                // document, is therefore drawn in titleFont and shifted 10 units right.
                if (count == 0)
                {
                    yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));//设置字符的y坐标  
                    ev.Graphics.DrawString(line, titleFont, Brushes.Black, leftMargin + 10, yPos, new StringFormat());//逐行打印 

                }
                else
                {
                    yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));//设置字符的y坐标  
                    ev.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());//逐行打印  
                }


                count++;
            }

            // line is still non-null when the loop stopped on the line limit, so another page is
            // requested. It becomes null only after the reader runs out of text.
            if (line != null)
                ev.HasMorePages = true;//判断多页，重复调用pd_PrintPage方法  
            else
                ev.HasMorePages = false;//截止调用pd_PrintPage方法，打印完毕  
        }

        #endregion


    }
}
