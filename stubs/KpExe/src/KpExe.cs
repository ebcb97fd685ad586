// Stand-in for the official invoicing program kp.exe: imports the request files of its system.ini import folder, backs them up and writes the result files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace KpExe
{
    public static class Program
    {
        static readonly Encoding Gbk = Encoding.GetEncoding("GBK");
        static string Dir = AppDomain.CurrentDomain.BaseDirectory, Fplxdm = "004";
        static int Port;

        // --dir: folder of system.ini; --port (or SKPDEVICE_PORT): the tax disk stand-in; --fplxdm: the open 004/007 import screen
        public static void Main(string[] a)
        {
            Dir = Arg(a, "--dir", Dir);
            Port = int.Parse(Arg(a, "--port", Environment.GetEnvironmentVariable("SKPDEVICE_PORT") ?? "17931"));
            Fplxdm = Arg(a, "--fplxdm", Fplxdm);
            Console.WriteLine("kp stand-in watching " + Path.Combine(Dir, "system.ini"));
            while (true)
            {
                try { Scan(); }
                catch (Exception ex) { Console.WriteLine(ex); }
                Thread.Sleep(1000);
            }
        }

        static void Scan()
        {
            var ini = ReadIni(Path.Combine(Dir, "system.ini"));
            string imp = Get(ini, "filedir_imp"), bak = Get(ini, "filedir_bak"), rul = Get(ini, "filedir_rul");
            if (imp == "" || bak == "" || rul == "") return;
            // Under Mono a Windows path written by the program may name literal "a\b" files, so both forms are looked for.
            string raw = imp + "\\";
            var files = new List<string>();
            if (Directory.Exists(Norm(imp))) files.AddRange(Directory.GetFiles(Norm(imp), "*.xml"));
            string parent = Path.GetDirectoryName(raw);
            if (Path.DirectorySeparatorChar == '/' && Directory.Exists(parent))
                files.AddRange(Directory.GetFiles(parent).Where(f => f.StartsWith(raw) && f.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)));
            foreach (var f in files)
            {
                bool lit = f.StartsWith(raw);
                string name = lit ? f.Substring(raw.Length) : Path.GetFileName(f);
                Func<string, string, string> at = (d, n) => lit ? d + "\\" + n : Path.Combine(Norm(d), n);
                string text;
                try
                {
                    using (var s = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.None))
                        text = new StreamReader(s, Gbk).ReadToEnd();
                }
                catch (IOException) { continue; }
                if (!lit) Directory.CreateDirectory(Norm(bak));
                string b = at(bak, name);
                if (File.Exists(b)) File.Delete(b);
                File.Move(f, b);
                if (!lit) Directory.CreateDirectory(Norm(rul));
                File.WriteAllText(at(rul, Path.GetFileNameWithoutExtension(name) + "_开票结果.txt"), Issue(text), Gbk);
                Console.WriteLine("imported " + name);
            }
        }

        // Request fields by device name, with the <Kp> (004/007) and REQUEST_COMMON_FPKJ (026) element they come from ("-": none)
        static readonly string[] Head = { "tspz Sgbz SGBZ", "xhdwsbh - XSF_NSRSBH", "xhdwmc - XSF_MC", "xhdwdzdh - XSF_DZDH", "xhdwyhzh - XSF_YHZH", "ghdwsbh Gfsh GMF_NSRSBH",
            "ghdwmc Gfmc GMF_MC", "ghdwdzdh Gfdzdh GMF_DZDH", "ghdwyhzh Gfyhzh GMF_YHZH", "bmbbbh Spbmbbh BMB_BBH", "hsslbs Hsbz HSBZ" };
        static readonly string[] Item = { "fphxz - FPHXZ", "spmc Spmc XMMC", "spsm - -", "ggxh Ggxh GGXH", "dw Jldw DW", "spsl Sl XMSL", "dj Dj XMDJ", "je Je XMJE", "kcje Kce -",
            "sl Slv SL", "se - SE", "hsbz - -", "spbm Spbm SPBM", "zxbm Qyspbm ZXBM", "yhzcbs Syyhzcbz YHZCBS", "slbs Lslbz LSLBS", "zzstsgl Yhzcsm ZZSTSGL" };
        static readonly string[] Tail = { "bz Bz BZ", "skr Skr SKR", "fhr Fhr FHR", "kpr - KPR", "qdbz - -", "yfpdm - YFP_DM", "yfphm - YFP_HM" };

        // Issues the invoice on the tax disk (FPKJ) and returns the result file text.
        static string Issue(string xml)
        {
            string type = "", code = null, msg = "", lsh = "", bz = "", jqbh = "";
            XElement r = null;
            bool e = false;
            try
            {
                XElement root = XDocument.Parse(xml).Root;
                e = root.Name == "business";
                XElement h = root.Descendants(e ? "COMMON_FPKJ_FPT" : "Fp").FirstOrDefault();
                lsh = V(h, e ? "FPQQLSH" : "Djh");
                bz = V(h, e ? "BZ" : "Bz");
                var items = root.Descendants(e ? "COMMON_FPKJ_XMXX" : "Sph").ToList();
                if (items.Count == 0) throw new Exception(e ? "项目明细为空" : "no items");
                if (e && V(h, "XSF_NSRSBH") == "") throw new Exception("销售方纳税人识别号为空");
                type = e ? "026" : Fplxdm;
                r = Disk("SKPXXCX", "税控盘信息查询", new XElement("input"));
                if (V(r, "returncode") == "00000000")
                {
                    jqbh = V(r, "skpbh");
                    int c = e ? 2 : 1;
                    var fix = new Dictionary<string, string> { { "hsbz", "0" }, { "spsm", "" }, { "qdbz", items.Count > 8 ? "1" : "0" } };
                    if (!e) { fix["xhdwsbh"] = V(r, "nsrsbh"); fix["xhdwmc"] = V(r, "nsrmc"); fix["fphxz"] = "0"; fix["tspz"] = V(h, "Sgbz").PadLeft(2, '0'); }
                    var g = items.Select((x, i) => new XElement("group", new XAttribute("xh", i + 1), Map(Item, x, c, fix))).ToList();
                    if (!e) g.ForEach(x => x.Element("se").Value = Math.Round(Dec(x, "je") * Dec(x, "sl"), 2, MidpointRounding.AwayFromZero).ToString("0.00"));
                    decimal hjje = g.Sum(x => Dec(x, "je")), hjse = g.Sum(x => Dec(x, "se"));
                    var sl = g.Select(x => V(x, "sl")).Distinct().ToList();
                    r = Disk("FPKJ", "发票开具", new XElement("input", new XElement("fplxdm", type), new XElement("kplx", e ? V(h, "KPLX") : hjje < 0 ? "1" : "0"), Map(Head, h, c, fix),
                        new XElement(g.Count > 8 ? "qdxm" : "fyxm", new XAttribute("count", g.Count), g), new XElement("zhsl", sl.Count == 1 ? sl[0] : ""),
                        new XElement("hjje", hjje.ToString("0.00")), new XElement("hjse", hjse.ToString("0.00")), new XElement("jshj", (hjje + hjse).ToString("0.00")), Map(Tail, h, c, fix)));
                }
                if (V(r, "returncode") != "00000000") code = V(r, "returncode");
                msg = V(r, "returnmsg");
            }
            catch (Exception ex)
            {
                code = e ? "999" : "1";
                msg = ex.Message;
            }
            string fpdm = V(r, "fpdm"), fphm = V(r, "fphm"), kprq = code == null ? V(r, "kprq") : DateTime.Now.ToString("yyyyMMddHHmmss");
            if (!e)
                return "<?xml version=\"1.0\" encoding=\"gbk\"?>\r\n<Kp>\r\n<Djh>" + Esc(lsh) + "</Djh>\r\n<Fplxdm>" + type + "</Fplxdm>\r\n<Fpdm>" + fpdm + "</Fpdm>\r\n<Fphm>" + fphm
                    + "</Fphm>\r\n<Kprq>" + kprq + "</Kprq>\r\n<Returncode>" + (code ?? "0") + "</Returncode>\r\n<Returnmsg>" + Esc(msg) + "</Returnmsg>\r\n</Kp>\r\n";
            return "<?xml version=\"1.0\" encoding=\"gbk\"?>\r\n<business id=\"FPKJ\" comment=\"发票开具\">\r\n<RESPONSE_COMMON_FPKJ class=\"RESPONSE_COMMON_FPKJ\">\r\n"
                + "<FPQQLSH>" + Esc(lsh) + "</FPQQLSH>\r\n<JQBH>" + jqbh + "</JQBH>\r\n<FP_DM>" + fpdm + "</FP_DM>\r\n<FP_HM>" + fphm + "</FP_HM>\r\n<KPRQ>" + kprq.Substring(0, 8) + "</KPRQ>\r\n"
                + "<FP_MW>" + V(r, "skm") + "</FP_MW>\r\n<JYM>" + V(r, "jym") + "</JYM>\r\n<BZ>" + Esc(bz) + "</BZ>\r\n<RETURNCODE>" + (code ?? "000") + "</RETURNCODE>\r\n"
                + "<RETURNMSG>" + Esc(msg) + "</RETURNMSG>\r\n</RESPONSE_COMMON_FPKJ>\r\n</business>\r\n";
        }

        static IEnumerable<XElement> Map(string[] spec, XElement src, int col, Dictionary<string, string> fix) =>
            spec.Select(f => f.Split(' ')).Select(f => new XElement(f[0], fix.TryGetValue(f[0], out string v) ? v : f[col] == "-" ? "" : V(src, f[col])));

        // One device command to the tax disk stand-in: send the XML, close the write side, read the reply to the end.
        static XElement Disk(string id, string comment, XElement input)
        {
            try
            {
                using (var c = new TcpClient("127.0.0.1", Port))
                using (var s = c.GetStream())
                {
                    byte[] b = Encoding.UTF8.GetBytes(new XElement("business", new XAttribute("comment", comment), new XAttribute("id", id),
                        new XElement("body", new XAttribute("yylxdm", "1"), input)).ToString(SaveOptions.DisableFormatting));
                    s.Write(b, 0, b.Length);
                    c.Client.Shutdown(SocketShutdown.Send);
                    var m = new MemoryStream();
                    s.CopyTo(m);
                    return XDocument.Parse(Encoding.UTF8.GetString(m.ToArray())).Root.Element("body").Element("output");
                }
            }
            catch (SocketException)
            {
                return new XElement("output", new XElement("returncode", "10007"), new XElement("returnmsg", "未检测到税控盘"));
            }
        }

        static string V(XElement x, string n) => x?.Element(n)?.Value ?? "";
        static decimal Dec(XElement x, string n) => decimal.TryParse(V(x, n), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal d) ? d : 0;
        static string Esc(string s) => System.Security.SecurityElement.Escape(s);
        static string Arg(string[] a, string name, string def)
        {
            int i = Array.IndexOf(a, name);
            return i >= 0 && i + 1 < a.Length ? a[i + 1] : def;
        }

        static string Norm(string p) => p.Replace('\\', Path.DirectorySeparatorChar);
        static string Get(Dictionary<string, string> d, string k) => d.TryGetValue(k, out string v) ? v : "";

        static Dictionary<string, string> ReadIni(string path)
        {
            var d = new Dictionary<string, string>();
            if (!File.Exists(path)) return d;
            string sec = "";
            var bytes = File.ReadAllBytes(path);
            string text;
            try { text = new UTF8Encoding(false, true).GetString(bytes); }
            catch (ArgumentException) { text = Gbk.GetString(bytes); }
            foreach (var l in text.TrimStart((char)0xFEFF).Split('\n').Select(x => x.Trim()))
            {
                if (l.StartsWith("[")) sec = l.Trim('[', ']').ToLower();
                else if (sec == "importfp" && l.Contains("=")) d[l.Substring(0, l.IndexOf('=')).Trim()] = l.Substring(l.IndexOf('=') + 1).Trim();
            }
            return d;
        }
    }
}
