/*
 * Downloads an invoice PDF from a remote service into a local folder and queries a remote billing
 * list, reporting download progress through the item passed in. DownFile builds a signed, base64
 * JSON request and checks that the target path stays inside the folder. Under a shared lock it
 * then posts the request and writes the returned bytes through a temporary file. QueryData posts
 * filter and paging fields and deserializes the JSON reply, returning null on any failure.
 */
using Newtonsoft.Json;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.Common.Util.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NLog;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.NetSocket.Util.DownMode;
namespace SellaVia.Cszs.Business.InvoiceManagement
{
    public class Fp026ServericePayBusiness
    {
        /// <summary>
        /// Shared by every DownFile call, so only one download at a time creates the folder and
        /// writes to disk, across all threads.
        /// </summary>
        public static object DownLock = new object();
        public static void DownFile(Fp026ServicePayItem fp026ServicePay, string dir)
        {
            Fp026ServicePayDownDataMode fp026ServicePayDownDataMode = new Fp026ServicePayDownDataMode();
            fp026ServicePayDownDataMode.nsrsbh = fp026ServicePay.XSF_NSRSBH;
            fp026ServicePayDownDataMode.order_num = fp026ServicePay.ORDER_NUM;
            fp026ServicePayDownDataMode.time = DateTimeHelper.DateTimeToUnixMillTimestamp(DateTime.Now);
            // The check value is the lowercase MD5 hex of the tax number, the order number, the
            // millisecond timestamp and a fixed suffix, joined in that order; the server can only
            // recompute it if this order is kept.
            fp026ServicePayDownDataMode.ck = CheckHelper.GetMd5HashFromStr(fp026ServicePayDownDataMode.nsrsbh + fp026ServicePayDownDataMode.order_num + fp026ServicePayDownDataMode.time + "invoice-service.example").ToLower();
            // The request data is the JSON, base64-encoded. The base64 is URL-encoded when placed
            // in the form body.
            string data = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(fp026ServicePayDownDataMode)));
            string pdfkey = fp026ServicePay.PDF_KEY;
            Dictionary<string, string> strPostDict = new Dictionary<string, string>();
            strPostDict.Add("data", data);
            strPostDict.Add("key", "pdf");
            strPostDict.Add("pdfkey", pdfkey);
            string postDataStr1 = PostHelper.GetPostParam(strPostDict);
            // The file is named after PDF_KEY, so a key holding path parts could point outside
            // dir; IsInsideDir rejects that before anything is written.
            string fileName = dir + "\\" + pdfkey + ".pdf";
            string tempFileName = fileName + UpdateParamConfig.DownTempExtesion;
            try
            {
                if (!IsInsideDir(dir, fileName))
                {
                    // Thrown inside the try, so it becomes the failure text in TipMsg instead of
                    // reaching the caller.
                    throw new ArgumentException("无效的文件名：" + pdfkey);
                }
                lock (DownLock)
                {
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    fp026ServicePay.TipMsg = "开始下载";
                    var reValue = PostHelper.PosttFormUrlencodedStream("http://web.invoice-service.example/ei_access/html/downloadMobilePdf.do", postDataStr1);
                    // Bytes go to a temp name first and replace the final file only after the
                    // whole write succeeds, so a failed download leaves any earlier PDF in place;
                    // File.Delete does nothing when the file is absent.
                    File.WriteAllBytes(tempFileName, reValue);
                    File.Delete(fileName);
                    File.Move(tempFileName, fileName);
                    fp026ServicePay.DownPrecent = 100;
                    fp026ServicePay.TipMsg = "下载完成";
                }

            }
            catch (Exception ex)
            {
                // Any failure, including the path check, only updates TipMsg; DownPrecent is left
                // unchanged.
                fp026ServicePay.TipMsg = "下载失败：" + ex.Message;
            }

        }

        private static bool IsInsideDir(string dir, string filePath)
        {
            // The trailing separator stops a sibling such as C:\out2 from matching C:\out.
            // Example: dir C:\out and file C:\out\..\x.pdf resolve to C:\x.pdf, which does not
            // start with C:\out\, so the file is rejected; the length check also rejects the
            // folder itself.
            string baseDir = Path.GetFullPath(dir + "\\");
            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && fullPath.Length > baseDir.Length;
        }

        public static Fp026ServicePayRoot QueryData(string fpdm, string fphm, string start_time, string end_time, string nsrsbh, int pageCount, int pageIndex)
        {
            string reValue = "";
            string postDataStr = string.Format("fpdm={0}&fphm={1}&nsrsbh={2}&start_time={3}&end_time={4}&limit={5}&start={6}",
            fpdm,
             fphm,
             nsrsbh,
              start_time,
               end_time,
                pageCount,
                 pageIndex);

            try
            {
                // pageCount is sent as limit and pageIndex as start; any network or JSON error
                // falls to the catch and yields null.
                reValue = PostHelper.PostFormUrlencodedUtf8("http://web.invoice-service.example/ei_access/html/listBilling.do", postDataStr);
                Fp026ServicePayRoot fp026ServicePayRoot = JsonConvert.DeserializeObject<Fp026ServicePayRoot>(reValue);
                return fp026ServicePayRoot;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
