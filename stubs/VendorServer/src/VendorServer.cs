// Stand-in for the vendor's servers: invoice_cloud API, update addresses, collection notices, notice files, e-invoice platform, activation platform, service-fee invoice site.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SellaVia.Common.ExtendUtil.Helper;
using SellaVia.Common.Util.Helpers;

namespace VendorServer
{
    public static class Program
    {
        static string Data, FtpHost, FtpUser = "anonymous", FtpPass = "", FtpDir = "/";
        static int FtpPort = 21;
        static JObject S;
        static readonly object L = new object();

        public static void Main(string[] a)
        {
            var ports = new List<string>();
            for (int i = 0; i + 1 < a.Length; i += 2)
            {
                string v = a[i + 1];
                switch (a[i])
                {
                    case "--port": ports.Add(v); break;
                    case "--data": Data = v; break;
                    case "--ftp": FtpHost = v.Split(':')[0]; if (v.Contains(":")) FtpPort = int.Parse(v.Split(':')[1]); break;
                    case "--ftp-user": FtpUser = v; break;
                    case "--ftp-pass": FtpPass = v; break;
                    case "--ftp-dir": FtpDir = v; break;
                }
            }
            if (ports.Count == 0) ports.Add("8280");
            Data = Path.GetFullPath(Data ?? "vendordata");
            Directory.CreateDirectory(Path.Combine(Data, "files"));
            string sf = Path.Combine(Data, "state.json");
            S = File.Exists(sf) ? JObject.Parse(File.ReadAllText(sf)) : new JObject();
            var h = new HttpListener();
            foreach (var p in ports) h.Prefixes.Add("http://*:" + p + "/");
            h.Start();
            Console.WriteLine("VendorServer on port(s) " + string.Join(",", ports) + ", data " + Data);
            while (true)
            {
                var c = h.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(c));
            }
        }

        static void Serve(HttpListenerContext c)
        {
            byte[] outb;
            int code = 200;
            string type = "application/json; charset=utf-8";
            try
            {
                string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath).Trim();
                var ms = new MemoryStream();
                c.Request.InputStream.CopyTo(ms);
                string body = Encoding.UTF8.GetString(ms.ToArray());
                Console.WriteLine(c.Request.HttpMethod + " " + c.Request.Url);
                object r;
                lock (L)
                {
                    r = Route(path, body, c.Request.QueryString);
                    File.WriteAllText(Path.Combine(Data, "state.json"), S.ToString());
                }
                if (r == null) { code = 404; outb = Encoding.UTF8.GetBytes("not found"); type = "text/plain"; }
                else if (r is byte[] b) { outb = b; type = System.Web.MimeMapping.GetMimeMapping(path.EndsWith(".do") ? "a.pdf" : path); }
                else outb = Encoding.UTF8.GetBytes(r as string ?? JsonConvert.SerializeObject(r));
            }
            catch (Exception ex)
            {
                code = 500;
                outb = Encoding.UTF8.GetBytes(ex.Message);
                Console.WriteLine(ex);
            }
            // A client that has gone (or a HEAD request) must not take the server down.
            try
            {
                c.Response.StatusCode = code;
                c.Response.ContentType = type;
                c.Response.ContentLength64 = outb.Length;
                // Mono's HttpListener drops a kept-alive connection idle for 15 s while a client may just then reuse it (a
                // post sent on it is lost): each answer closes its connection and says so, also to clients that came as
                // to a proxy (Mono's client reads Proxy-Connection then).
                c.Response.KeepAlive = false;
                c.Response.AddHeader("Proxy-Connection", "close");
                c.Response.OutputStream.Write(outb, 0, outb.Length);
                c.Response.Close();
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        static object Route(string p, string body, NameValueCollection q)
        {
            if (p.StartsWith("/invoice_cloud/")) return Cloud(p.Substring(15), Form(body, true));
            switch (p)
            {
                case "/faddressing/query/addr.do": return Addr(Form(body, true));
                case "/piaoju/pcmsg/fillData.do":
                    var l = Arr("notices").Where(x => G(x, "NSRSBH") == G(JObject.Parse(body), "nsrsbh")).ToList();
                    return new { info = l, size = l.Count };
                case "/authplatform/API/usu.do":
                    Arr("authRequests").Add(JToken.Parse(body));
                    return new { result = "FAIL", key = "", msg = "未开通授权", server_time = Now() };
                case "/open_access/access/buytoken.open": return BuyToken(JObject.Parse(body));
                case "/open_access/access/token.open": return Token(JObject.Parse(body));
                case "/open_access/buss/exec.open": return Exec(JObject.Parse(body));
                case "/ei_access/html/listBilling.do": return ListBilling(Form(body, false));
                case "/ei_access/html/downloadMobilePdf.do": return DownPdf(Form(body, true));
                case "/test/put":
                    if (q["key"] != null) Sec(q["section"])[q["key"]] = JToken.Parse(body);
                    else Arr(q["section"]).Add(JToken.Parse(body));
                    return new { result = true };
                case "/test/markpaid": return MarkPaid(q["pzxh"]);
                case "/test/state": return S;
            }
            string root = Path.Combine(Data, "files"), f = Path.GetFullPath(Path.Combine(root, p.TrimStart('/')));
            return f.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(f) ? File.ReadAllBytes(f) : null;
        }

        // invoice_cloud: form fields requestId, time, key, resource and data (HyEncrypt); reply rows through HyEncrypt.
        static object Cloud(string sub, Dictionary<string, string> f)
        {
            string rid = G(f, "requestId"), time = G(f, "time");
            var rep = new JObject { ["replyId"] = rid, ["result"] = false, ["msg"] = "", ["key"] = "", ["version"] = "1.0", ["rows"] = null, ["total"] = 0 };
            if (!Eq(G(f, "key"), Md5(rid + time + Md5(time + rid))))
            {
                rep["msg"] = "key校验失败";
                return rep;
            }
            JToken d = Json(Dec(G(f, "data"))), res = Json(Dec(G(f, "resource"))), rows = null;
            string err = null, dev = d is JObject ? G(d, "nsrsbh") + "_" + G(d, "skpbh") : "";
            switch (sub)
            {
                case "online/help.do":
                    var h = Sec("help")[G(d, "swjgdm")] ?? Sec("help")["*"];
                    if (h == null) { err = "未找到服务信息"; break; }
                    rows = h.DeepClone();
                    rows["qymc"] = Sec("devices")[dev]?["nsrmc"];
                    break;
                case "pay/qrcode.do":
                    if (!Eq(G(d, "mac"), Md5(G(d, "nsrsbh") + G(d, "skpbh") + G(d, "zflx") + G(d, "rjbh") + G(d, "kssj") + G(d, "jssj") + G(d, "je") + "00001111")))
                    { err = "mac校验失败"; break; }
                    string pz = DateTime.Now.ToString("yyyyMMddHHmmss") + (Arr("payments").Count + 1).ToString("D4");
                    var pay = (JObject)d.DeepClone();
                    pay.Remove("mac");
                    pay["pzxh"] = pz; pay["jfjg"] = "0"; pay["jfjgxx"] = "未支付"; pay["jfsj"] = ""; pay["kpbz"] = "2"; pay["kppzhm"] = "";
                    Arr("payments").Add(pay);
                    rows = new JObject { ["ewm"] = Qr("pay:" + G(d, "zflx") + ":" + pz + ":" + G(d, "je")), ["pzxh"] = pz, ["mac"] = Md5(pz + "00001111") };
                    break;
                case "pay/results.do":
                    var pl = Arr("payments").Where(x => G(x, "nsrsbh") == G(d, "nsrsbh") && G(x, "skpbh") == G(d, "skpbh") && (G(d, "pzxh") == "" || G(x, "pzxh") == G(d, "pzxh"))).ToList();
                    rows = new JObject { ["list"] = new JArray { new JArray(pl) } };
                    break;
                case "askfor/payment.do":
                    rows = Sec("fees")[dev];
                    if (rows == null) err = "未找到服务费信息";
                    break;
                case "icszs/install1.do": Sec("installs")[G(d, "pcGuid")] = d; break;
                case "icszs/activate1.do": Sec("devices")[dev] = d; break;
                case "iprinter/setup1.do": Sec("printers")[G(d, "pcGuid")] = d; break;
                case "invoice/upload1.do":
                    if (G(res, "nsrsbh") == "" || !(d is JArray)) { err = "请求数据错误"; break; }
                    var ra = new JArray();
                    foreach (var w in d)
                    {
                        string id = (string)(w["fp"]?["Id"] ?? w["fp"]?["id"]);
                        bool ok = !string.IsNullOrEmpty(id);
                        if (ok) Sec("invoices")[G(res, "nsrsbh") + "_" + G(res, "fplxdm") + "_" + id] = new JObject { ["head"] = res, ["fp"] = w["fp"], ["fpmx"] = w["fpmx"] };
                        ra.Add(new JObject { ["id"] = id, ["status"] = ok, ["info"] = ok ? "上传成功" : "缺少发票ID", ["code"] = ok ? "0" : "1" });
                    }
                    rows = ra;
                    break;
                case "soft/recommendList.do": rows = Arr("apps"); break;
                case "dzfp/xz.do":
                    var py = Arr("payments").FirstOrDefault(x => G(x, "pzxh") == G(d, "pzxh"));
                    var fi = py == null ? null : Arr("feeInvoices").FirstOrDefault(x => G(x, "ORDER_NUM") == G(py, "kppzhm"));
                    if (fi == null) { err = "该缴费尚未开具发票"; break; }
                    rows = new JObject
                    {
                        ["pzxh"] = G(py, "pzxh"), ["fpsj"] = Convert.ToBase64String(File.ReadAllBytes(FilePath("ei_access", G(fi, "PDF_KEY")))),
                        ["fpdm"] = fi["FP_DM"], ["fphm"] = fi["FP_HM"], ["kpsj"] = fi["KPRQ"], ["hjje"] = fi["HJJE"], ["hjse"] = fi["HJSE"], ["jym"] = fi["JYM"]
                    };
                    break;
                case "inotice/read1.do":
                    rows = new JArray(Arr("messages").Where(x => G(x, "MSG_TYPE") == G(res, "msg_type") && (G(x, "nsrsbh") == "" || G(x, "nsrsbh") == G(d, "nsrsbh"))).ToList());
                    break;
                case "gzh/ewm.do":
                    rows = new JArray(Arr("wx").Where(x => G(x, "swjgdm") == "" || G(x, "swjgdm") == G(d, "swjgdm")).ToList());
                    break;
                default: err = "未知接口"; break;
            }
            if (err != null) rep["msg"] = err;
            else
            {
                rep["result"] = true;
                rep["msg"] = "成功";
                if (rows != null)
                {
                    rep["rows"] = EncryptHelper.HyEncrypt(rows.ToString(Formatting.None));
                    rep["total"] = rows is JArray ja ? ja.Count : 1;
                }
            }
            return rep;
        }

        static object MarkPaid(string pzxh)
        {
            var p = Arr("payments").FirstOrDefault(x => G(x, "pzxh") == pzxh);
            if (p == null) return null;
            p["jfjg"] = "1"; p["jfjgxx"] = "支付成功"; p["jfsj"] = Now();
            string fpdm = "011001900111", fphm = (Arr("feeInvoices").Count + 1).ToString("D8"), key = Guid.NewGuid().ToString("N");
            decimal je = decimal.Parse(G(p, "je") == "" ? "0" : G(p, "je")) / 100, se = Math.Round(je * 0.06m / 1.06m, 2);
            var inv = new JObject
            {
                ["ID"] = key, ["FP_DM"] = fpdm, ["FP_HM"] = fphm, ["ORDER_NUM"] = fpdm + fphm, ["JYM"] = Regex.Replace(Md5(key), "[a-f]", "9").Substring(0, 20),
                ["KPRQ"] = Now(), ["KPLX"] = "0", ["XSF_NSRSBH"] = "91110000000000000X", ["XSF_MC"] = "Vendor service",
                ["GMF_NSRSBH"] = G(p, "fp_nsrsbh") == "" ? G(p, "nsrsbh") : G(p, "fp_nsrsbh"), ["GMF_MC"] = G(p, "fp_nsrmc"),
                ["JSHJ"] = je.ToString("0.00"), ["HJJE"] = (je - se).ToString("0.00"), ["HJSE"] = se.ToString("0.00"), ["PDF_KEY"] = key,
                ["PDF_URL"] = "http://web.invoice-service.example/ei_access/pdf/" + key + ".pdf"
            };
            File.WriteAllBytes(FilePath("ei_access", key), Pdf(inv));
            Arr("feeInvoices").Add(inv);
            p["kpbz"] = "1"; p["kppzhm"] = fpdm + fphm;
            var fee = Sec("fees")[G(p, "nsrsbh") + "_" + G(p, "skpbh")];
            if (fee != null && G(p, "jssj") != "") fee["jssj"] = p["jssj"];
            return p;
        }

        // update addresses: rows = HyEncrypt([{host, port, user, passwd as signed DES bytes, url, passive...}])
        static object Addr(Dictionary<string, string> f)
        {
            if (FtpHost == null) return new { result = "FAIL", msg = "未配置更新地址", rows = "" };
            // the password as DES bytes, the inverse of EncryptHelper.DESDecrypt (CBC, key and IV = first 8 key bytes)
            var gbk = Encoding.GetEncoding("GBK");
            var kb = gbk.GetBytes("YOUR_KEY").Take(8).ToArray();
            byte[] pw;
            using (var des = new System.Security.Cryptography.DESCryptoServiceProvider { Key = kb, IV = kb })
                pw = des.CreateEncryptor().TransformFinalBlock(gbk.GetBytes(FtpPass), 0, gbk.GetByteCount(FtpPass));
            var row = new
            {
                description = "update", protocol = "ftp", port = FtpPort.ToString(), user = FtpUser, passwd = string.Join(",", pw.Select(b => ((sbyte)b).ToString())),
                url = FtpDir, passive = true, version_name = G(f, "version_name"), version = "", host = FtpHost, soft_code = G(f, "soft_code"), speed_code = ""
            };
            return new { result = "SUCCESS", msg = "", rows = EncryptHelper.HyEncrypt(JsonConvert.SerializeObject(new[] { row })) };
        }

        static object BuyToken(JObject b)
        {
            var d = JObject.Parse(EncryptHelper.HyDecrypt(G(b, "data")));
            string n = G(d, "nsrsbh"), tail = "_" + G(d, "timestamp") + "_" + G(d, "random");
            Func<string, string> k = m => Md5(Convert.ToBase64String(Encoding.UTF8.GetBytes(m + tail)));
            if (n == "" || !Eq(G(d, "key"), k(Md5(n))) && !Eq(G(d, "key"), k(Md5(n).ToUpper()))) return Fail("签名校验失败");
            var app = new JObject { ["openid"] = Md5("openid" + n).Substring(0, 16), ["app_secret"] = Guid.NewGuid().ToString("N"), ["nsrsbh"] = n };
            Sec("einvApps")[G(app, "openid")] = app;
            return new { result = "SUCCESS", msg = "", total = "", rows = new { Data = EncryptHelper.HyEncrypt(new JObject { ["openid"] = app["openid"], ["app_secret"] = app["app_secret"] }.ToString(Formatting.None)) } };
        }

        static object Token(JObject b)
        {
            var app = Sec("einvApps")[G(b, "openid")];
            if (app == null || G(app, "app_secret") != G(b, "app_secret")) return Fail("openid或app_secret错误");
            string t = Guid.NewGuid().ToString("N");
            Sec("einvTokens")[t] = new JObject { ["nsrsbh"] = app["nsrsbh"], ["expire"] = DateTime.Now.AddHours(2).ToString("yyyy-MM-dd HH:mm:ss") };
            return new { result = "SUCCESS", msg = "", rows = new { access_token = t, expire_in = "7200" } };
        }

        static object Exec(JObject b)
        {
            var t = Sec("einvTokens")[G(b, "access_token")];
            if (t == null || DateTime.Parse(G(t, "expire")) < DateTime.Now) return Fail("access_token已失效");
            var d = b["data"] as JObject ?? new JObject();
            var inv = Sec("einvInvoices");
            string on = G(d, "order_num").Replace("_", "");
            switch (G(b, "serviceKey"))
            {
                case "ebi_InvoiceHandle_newPDFInvoice":
                    string no = G(d, "fp_dm") + G(d, "fp_hm");
                    if (inv[no] != null) return Fail("已经生成过PDF");
                    var r = (JObject)d.DeepClone();
                    r["pdf_key"] = Guid.NewGuid().ToString("N"); r["pdf_item_key"] = ""; r["order_num"] = no;
                    File.WriteAllBytes(FilePath("open_access", G(r, "pdf_key")), Pdf(r));
                    inv[no] = r;
                    return Ok(r);
                case "ebi_InvoiceHandle_queryInvoice4DMDH":
                    var q = inv[G(d, "fp_dm") + G(d, "fp_hm")];
                    return q == null ? Fail("未能找到对应的发票信息") : Ok(q);
                case "ebi_InvoiceHandle_newInvoiceDelay":
                    if (inv[on] == null) return Fail("未能找到对应的发票信息");
                    ((JArray)(inv[on]["pushes"] ?? (inv[on]["pushes"] = new JArray()))).Add(d);
                    return Ok(new JObject { ["result"] = "SUCCESS" });
                case "ebi_InvoiceHandle_getInvoiceDelayQRCode":
                    if (inv[on] == null) return Fail("未能找到对应的发票信息");
                    string time = DateTimeOffset.Now.ToUnixTimeSeconds().ToString(), n = G(inv[on], "nsrsbh");
                    var qd = new JObject { ["nsrsbh"] = n, ["order_num"] = on, ["time"] = time, ["ck"] = Md5(n + on + time + "invoice-portal.example") };
                    string url = "http://web.invoice-portal.example/html5/getinvoice/getinvoice.html?data=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(qd.ToString(Formatting.None)));
                    return Ok(new JObject { ["qrcode"] = Qr(url), ["qrcodeurl"] = url });
                case "ep_pdf_getPdfUrl":
                    string key = G(d, "fileKey");
                    return key != "" && File.Exists(FilePath("open_access", key)) ? Ok(new JObject { ["url"] = "http://open.einvoice.example/open_access/pdf/" + key + ".pdf" }) : Fail("文件不存在");
            }
            return Fail("未知服务");
        }

        // service-fee invoice site: form fields in clear (values not URL-encoded)
        static object ListBilling(Dictionary<string, string> f)
        {
            string n = G(f, "nsrsbh"), st = G(f, "start_time"), et = G(f, "end_time");
            var l = Arr("feeInvoices").Where(x => (n == "" || G(x, "GMF_NSRSBH") == n || G(x, "XSF_NSRSBH") == n)
                && (G(f, "fpdm") == "" || G(x, "FP_DM") == G(f, "fpdm")) && (G(f, "fphm") == "" || G(x, "FP_HM") == G(f, "fphm"))
                && (st == "" || string.CompareOrdinal(G(x, "KPRQ").Substring(0, 10), st) >= 0) && (et == "" || string.CompareOrdinal(G(x, "KPRQ").Substring(0, 10), et) <= 0)).ToList();
            int.TryParse(G(f, "start"), out int start);
            int limit = int.TryParse(G(f, "limit"), out int lm) && lm > 0 ? lm : l.Count;
            return new { result = "SUCCESS", msg = "", total = l.Count, rows = new { total = l.Count, data = l.Skip(start).Take(limit) } };
        }

        static object DownPdf(Dictionary<string, string> f)
        {
            var d = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(G(f, "data"))));
            if (!Eq(G(d, "ck"), Md5(G(d, "nsrsbh") + G(d, "order_num") + G(d, "time") + "invoice-service.example"))) return null;
            var inv = Arr("feeInvoices").FirstOrDefault(x => G(x, "ORDER_NUM") == G(d, "order_num") && G(x, "PDF_KEY") == G(f, "pdfkey"));
            return inv == null ? null : File.ReadAllBytes(FilePath("ei_access", G(inv, "PDF_KEY")));
        }

        static object Ok(JToken rows) => new { result = "SUCCESS", msg = "", total = "", rows };
        static object Fail(string msg) => new { result = "FAIL", msg, total = "" };

        // PostHelper.GetPostParam URL-encodes values, as does the fee-PDF download; the service-fee list form carries them in clear
        static Dictionary<string, string> Form(string body, bool urlEncoded)
        {
            var f = new Dictionary<string, string>();
            foreach (var kv in body.Split('&'))
            {
                int i = kv.IndexOf('=');
                if (i > 0) f[kv.Substring(0, i)] = urlEncoded ? System.Web.HttpUtility.UrlDecode(kv.Substring(i + 1), Encoding.UTF8) : kv.Substring(i + 1);
            }
            return f;
        }

        static string G(Dictionary<string, string> f, string k) => f.TryGetValue(k, out string v) && v != null ? v : "";
        static string G(JToken t, string k) => (t is JObject o ? (string)o[k] : null) ?? "";
        static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        static JToken Json(string s) => string.IsNullOrWhiteSpace(s) ? new JObject() : JToken.Parse(s);
        static string Dec(string s) => string.IsNullOrEmpty(s) ? "" : EncryptHelper.HyDecrypt(s);
        static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        static JObject Sec(string name) => (JObject)(S[name] ?? (S[name] = new JObject()));
        static JArray Arr(string name) => (JArray)(S[name] ?? (S[name] = new JArray()));

        static string Md5(string s)
        {
            using (var m = System.Security.Cryptography.MD5.Create())
                return string.Concat(m.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }

        static string FilePath(string site, string key)
        {
            string dir = Path.Combine(Data, "files", site, "pdf");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Path.GetFileName(key) + ".pdf");
        }

        static string Qr(string text)
        {
            using (var img = QRCodeHelper.EnCodeQrICodeImage(text))
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        // one-page PDF listing the invoice's text fields (ASCII only)
        static byte[] Pdf(JObject inv)
        {
            var t = new StringBuilder("BT /F1 10 Tf 40 800 Td 13 TL");
            foreach (var p in inv.Properties().Where(x => x.Value.Type == JTokenType.String))
                t.Append(" (" + Regex.Replace(p.Name + ": " + p.Value, @"[^\x20-\x7e]|[()\\]", "?") + ") '");
            t.Append(" ET");
            var objs = new[]
            {
                "<</Type/Catalog/Pages 2 0 R>>", "<</Type/Pages/Kids[3 0 R]/Count 1>>",
                "<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]/Resources<</Font<</F1 5 0 R>>>>/Contents 4 0 R>>",
                "<</Length " + t.Length + ">>stream\n" + t + "\nendstream", "<</Type/Font/Subtype/Type1/BaseFont/Helvetica>>"
            };
            var sb = new StringBuilder("%PDF-1.4\n");
            var offs = new List<int>();
            for (int i = 0; i < objs.Length; i++)
            {
                offs.Add(sb.Length);
                sb.Append(i + 1 + " 0 obj\n" + objs[i] + "\nendobj\n");
            }
            int x = sb.Length;
            sb.Append("xref\n0 6\n0000000000 65535 f \n" + string.Concat(offs.Select(o => o.ToString("D10") + " 00000 n \n")));
            sb.Append("trailer\n<</Size 6/Root 1 0 R>>\nstartxref\n" + x + "\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }
    }
}
