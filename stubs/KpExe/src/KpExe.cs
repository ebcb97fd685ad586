// Stand-in for the official invoicing program kp.exe: imports the request files of its system.ini import folder, backs them up and writes the result files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace KpExe
{
    public static class Program
    {
        static readonly Encoding Gbk = Encoding.GetEncoding("GBK");
        static string Dir = AppDomain.CurrentDomain.BaseDirectory;

        // kp.stock (next to kp.exe), one line per invoice type: fplxdm fpdm next-fphm last-fphm jqbh; the first 004/007 line is the open import screen
        public static void Main(string[] a)
        {
            if (a.Length > 1 && a[0] == "--dir") Dir = a[1];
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

        static string Issue(string xml)
        {
            var doc = new XmlDocument { XmlResolver = null };
            string type = null, code = "0", msg = "", fpdm = "", fphm = "", jqbh = "", kprq = DateTime.Now.ToString("yyyyMMddHHmmss"), lsh = "";
            try
            {
                doc.LoadXml(xml);
                bool e = doc.DocumentElement.Name == "business";
                lsh = e ? Text(doc, "//FPQQLSH") : Text(doc, "//Djh");
                if (doc.SelectNodes(e ? "//COMMON_FPKJ_XMXX" : "//Sph").Count == 0) throw new Exception(e ? "项目明细为空" : "no items");
                if (e && Text(doc, "//XSF_NSRSBH") == "") throw new Exception("销售方纳税人识别号为空");
                var stock = File.Exists(Path.Combine(Dir, "kp.stock")) ? File.ReadAllLines(Path.Combine(Dir, "kp.stock")).ToList() : new List<string>();
                int i = stock.FindIndex(l => e ? l.StartsWith("026 ") : l.StartsWith("004 ") || l.StartsWith("007 "));
                var p = i < 0 ? null : stock[i].Split(' ');
                if (p == null || long.Parse(p[2]) > long.Parse(p[3])) throw new Exception(e ? "无可用发票" : "no invoice stock");
                type = p[0]; fpdm = p[1]; fphm = p[2]; jqbh = p.Length > 4 ? p[4] : "";
                p[2] = (long.Parse(fphm) + 1).ToString().PadLeft(fphm.Length, '0');
                stock[i] = string.Join(" ", p);
                File.WriteAllLines(Path.Combine(Dir, "kp.stock"), stock);
                msg = e ? "开具成功" : "OK";
            }
            catch (Exception ex)
            {
                code = "1";
                msg = ex.Message;
            }
            if (doc.DocumentElement?.Name != "business")
                return "<?xml version=\"1.0\" encoding=\"gbk\"?>\r\n<Kp>\r\n<Djh>" + lsh + "</Djh>\r\n<Fplxdm>" + type + "</Fplxdm>\r\n<Fpdm>" + fpdm + "</Fpdm>\r\n<Fphm>" + fphm
                    + "</Fphm>\r\n<Kprq>" + kprq + "</Kprq>\r\n<Returncode>" + code + "</Returncode>\r\n<Returnmsg>" + Esc(msg) + "</Returnmsg>\r\n</Kp>\r\n";
            string h = Hash(fpdm + fphm + kprq + lsh);
            return "<?xml version=\"1.0\" encoding=\"gbk\"?>\r\n<business id=\"FPKJ\" comment=\"发票开具\">\r\n<RESPONSE_COMMON_FPKJ class=\"RESPONSE_COMMON_FPKJ\">\r\n"
                + "<FPQQLSH>" + Esc(lsh) + "</FPQQLSH>\r\n<JQBH>" + jqbh + "</JQBH>\r\n<FP_DM>" + fpdm + "</FP_DM>\r\n<FP_HM>" + fphm + "</FP_HM>\r\n<KPRQ>" + kprq + "</KPRQ>\r\n"
                + "<FP_MW>" + (code == "0" ? h + h + h : "") + "</FP_MW>\r\n<JYM>" + (code == "0" ? new string(h.Select(c => char.IsDigit(c) ? c : '9').ToArray()).Substring(0, 20) : "") + "</JYM>\r\n"
                + "<BZ>" + Esc(Text(doc, "//BZ")) + "</BZ>\r\n<RETURNCODE>" + (code == "0" ? "000" : "999") + "</RETURNCODE>\r\n<RETURNMSG>" + Esc(msg) + "</RETURNMSG>\r\n</RESPONSE_COMMON_FPKJ>\r\n</business>\r\n";
        }

        static string Text(XmlDocument d, string x) => d.DocumentElement?.SelectSingleNode(x)?.InnerText ?? "";
        static string Esc(string s) => System.Security.SecurityElement.Escape(s);
        static string Hash(string s) => string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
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
