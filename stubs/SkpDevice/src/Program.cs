// Stand-in for the tax-control disk behind SkpFycWork.dll: answers the device commands that libSkpFycWork.so relays, from a data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace SkpDevice
{
    public static class Program
    {
        const string UsbName = "NISEC TCG-01 USB Device";
        static string Dir;
        static XDocument Device;
        static XElement Input;

        // Data folder: device.xml (taxpayer, passwords, monitor data, invoice stock), fp/<fplxdm>_<fpdm>_<fphm>.xml (issued
        // invoices), a file named "removed" while the disk is pulled out.
        public static void Main(string[] a)
        {
            Dir = Arg(a, "--dir", Environment.GetEnvironmentVariable("SKPDEVICE_DIR") ?? "data");
            int port = int.Parse(Arg(a, "--port", Environment.GetEnvironmentVariable("SKPDEVICE_PORT") ?? "17931"));
            var listener = new TcpListener(IPAddress.Loopback, port);
            int on = 1;
            setsockopt(listener.Server.Handle, 1, 2, ref on, 4); // SOL_SOCKET, SO_REUSEADDR: restart while old replies sit in TIME_WAIT (Mono's ReuseAddress also sets SO_REUSEPORT)
            listener.Start();
            Console.WriteLine("tax device stand-in on 127.0.0.1:" + port + ", data " + Path.GetFullPath(Dir));
            while (true)
                using (var c = listener.AcceptTcpClient())
                using (var s = c.GetStream())
                {
                    var m = new MemoryStream();
                    s.CopyTo(m);
                    byte[] b = Encoding.UTF8.GetBytes(Answer(Encoding.UTF8.GetString(m.ToArray())));
                    s.Write(b, 0, b.Length);
                }
        }

        [DllImport("libc")]
        static extern int setsockopt(IntPtr socket, int level, int name, ref int value, int length);

        static string Arg(string[] a, string name, string def)
        {
            int i = Array.IndexOf(a, name);
            return i >= 0 && i + 1 < a.Length ? a[i + 1] : def;
        }

        static bool Inserted() => File.Exists(Path.Combine(Dir, "device.xml")) && !File.Exists(Path.Combine(Dir, "removed"));

        static string Answer(string req)
        {
            if (req == "SetupDiGetClassDevs") return Inserted() ? UsbName : "";
            string id = "", comment = "";
            object[] output;
            try
            {
                XElement business = XElement.Parse(req);
                id = (string)business.Attribute("id") ?? "";
                comment = (string)business.Attribute("comment") ?? "";
                Input = business.Element("body")?.Element("input") ?? new XElement("input");
                output = Inserted() ? Run(id) : Err("10007", "未检测到税控盘");
            }
            catch (Exception ex)
            {
                output = Err("10010", "税控盘处理异常：" + ex.Message);
            }
            return "<?xml version=\"1.0\" encoding=\"gbk\"?>" + new XElement("business", new XAttribute("comment", comment), new XAttribute("id", id),
                new XElement("body", new XAttribute("yylxdm", "1"), new XElement("output", output))).ToString(SaveOptions.DisableFormatting);
        }

        static object[] Run(string id)
        {
            Device = XDocument.Load(Path.Combine(Dir, "device.xml"), LoadOptions.PreserveWhitespace);
            string t = In("fplxdm");
            if (Bad("skpkl")) return Err("10001", "税控盘口令错误");
            // An empty certificate password is let through for queries (006 backs up invoices without one), not for signing.
            if (Bad("keypwd") && (In("keypwd") != "" || id == "FPKJ" || id == "FPZF" || id == "FPBQ")) return Err("10002", "证书口令错误");
            if (Input.Element("fplxdm") != null && id != "SZDYJ" && !Types().Contains(t)) return Err("10003", "税控盘未授权发票类型" + t);
            XElement fp;
            switch (id)
            {
                case "SKPXXCX":
                    return Ok(Dev("skpxx").Elements(), new XElement("dqsz", DateTime.Now.ToString("yyyyMMddHHmmss")));
                case "JKSJCX":
                    return Ok(new XElement("fplxdm", t), Of("jksj", t)?.Elements());
                case "GPXXCX":
                    XElement roll = Roll(t), stock = Of("fpdxx", t);
                    return Ok(new XElement("fplxdm", t), new XElement("dqfpdm", roll?.Element("fpdm").Value), new XElement("dqfphm", roll == null ? "" : Hm(roll)),
                        new XElement("zsyfs", stock?.Elements("group").Sum(g => (int)g.Element("syfs")) ?? 0), new XElement("fpdxx", stock?.Elements()));
                case "FPKJ":
                    fp = Take(t, In("kplx") == "1" ? "1" : "0");
                    if (fp == null) return Err("10004", "无可用发票");
                    string kprq = fp.Element("kprq").Value + fp.Element("kpsj").Value;
                    byte[] h = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(Dev("skpxx").Element("skpbh").Value + fp.Element("fpdm").Value + fp.Element("fphm").Value + kprq + In("jshj")));
                    fp.Add(new XElement("skm", string.Concat(h.Select(b => b.ToString("X2")))), new XElement("jym", string.Concat(h.Select(b => b % 10))),
                        Input.Elements().Where(e => !new[] { "skpkl", "keypwd", "fplxdm", "kplx" }.Contains(e.Name.LocalName)));
                    Save(fp, t);
                    return Ok(new XElement("fplxdm", t), fp.Element("fpdm"), fp.Element("fphm"), new XElement("kprq", kprq), Input.Element("hjje"), fp.Element("skm"), fp.Element("jym"));
                case "FPCX":
                    string q = In("cxtj");
                    List<XElement> fps = Invoices(t).ToList();
                    if (In("cxfs") == "1")
                        fps = fps.FindAll(f => string.CompareOrdinal(f.Element("kprq").Value, q.Substring(0, 8)) >= 0 && string.CompareOrdinal(f.Element("kprq").Value, q.Substring(8, 8)) <= 0);
                    else
                    {
                        long from = long.Parse(q.Substring(q.Length - 16, 8)), to = long.Parse(q.Substring(q.Length - 8));
                        fps = fps.FindAll(f => f.Element("fpdm").Value == q.Substring(0, q.Length - 16) && long.Parse(f.Element("fphm").Value) >= from && long.Parse(f.Element("fphm").Value) <= to);
                        if (fps.Count == 0) return Err("10005", "发票不存在");
                    }
                    int xh = 1;
                    fps.ForEach(f => f.SetAttributeValue("xh", xh++));
                    return Ok(new XElement("fpxx", new XAttribute("count", fps.Count), fps));
                case "FPZF":
                    if (In("zflx") == "0")
                        fp = Take(t, "2");
                    else if ((fp = Find(t)) != null && (fp.Element("fpzt").Value == "0" || fp.Element("fpzt").Value == "1"))
                        fp.Element("fpzt").Value = fp.Element("fpzt").Value == "0" ? "3" : "4";
                    else
                        return Err("10006", fp == null ? "发票不存在" : "发票已作废");
                    if (fp == null) return Err("10004", "无可用发票");
                    fp.SetElementValue("scbz", "0");
                    fp.SetElementValue("zfrq", DateTime.Now.ToString("yyyyMMdd"));
                    fp.SetElementValue("zfr", In("zfr"));
                    Save(fp, t);
                    return Ok(new XElement("fplxdm", t));
                case "FPDY":
                    fp = Find(t);
                    return fp == null ? Err("10005", "发票不存在") : Ok(new XElement("dyfpfs", new XElement("group", fp.Element("fpdm"), fp.Element("fphm"))));
                case "FPBQ":
                    fp = Find(t);
                    return fp == null ? Err("10005", "发票不存在") : Ok(new XElement("fplxdm", t), fp.Element("fpdm"), fp.Element("fphm"), new XElement("skpm", fp.Element("skm")?.Value));
                case "FPCXWSC":
                    var un = Invoices(t).Where(f => f.Element("scbz").Value == "0").ToList();
                    return Ok(new XElement("fplxdm", t), new XElement("wscfpzs", un.Count(f => f.Element("fpzt").Value == "0" || f.Element("fpzt").Value == "1")),
                        new XElement("wsczffpzs", un.Count(f => f.Element("fpzt").Value != "0" && f.Element("fpzt").Value != "1")));
                case "FPSC":
                    var up = Invoices(t).Where(f => f.Element("scbz").Value == "0").Take(int.Parse(In("fpzs"))).ToList();
                    up.ForEach(f => { f.Element("scbz").Value = "1"; Save(f, t); });
                    return Ok(new XElement("fplxdm", t), new XElement("fpzs", up.Count));
                case "FPSCJG":
                    return Ok(new XElement("fplxdm", t), new XElement("fpjgzs", Invoices(t).Count(f => f.Element("scbz").Value == "1")));
                case "FPCXYQSB":
                    return Ok(new XElement("fplxdm", t), new XElement("yqsbfp"));
                case "SZDYJ":
                case "SPBMDR":
                    return Ok();
                case "ZCMDR":
                    return Err("10008", "注册码无效");
                default:
                    return Err("10009", "不支持的业务" + id);
            }
        }

        static object[] Ok(params object[] fields) => fields.Concat(Err("00000000", "成功")).ToArray();

        static object[] Err(string code, string msg) => new object[] { new XElement("returncode", code), new XElement("returnmsg", msg) };

        static string In(string name) => (string)Input.Element(name) ?? "";

        static XElement Dev(string name) => Device.Root.Element(name);

        static bool Bad(string name) => Input.Element(name) != null && In(name) != Dev(name).Value;

        static IEnumerable<string> Types()
        {
            string all = Dev("skpxx").Element("fplxdm").Value;
            for (int i = 0; i + 3 <= all.Length; i += 3) yield return all.Substring(i, 3);
        }

        static XElement Of(string name, string t) => Device.Root.Elements(name).FirstOrDefault(e => (string)e.Attribute("fplxdm") == t);

        static XElement Roll(string t) => Of("fpdxx", t)?.Elements("group").FirstOrDefault(g => (int)g.Element("syfs") > 0);

        static string Hm(XElement roll) => (long.Parse(roll.Element("zzhm").Value) - (int)roll.Element("syfs") + 1).ToString().PadLeft(roll.Element("qshm").Value.Length, '0');

        // Uses up the next number of the invoice stock.
        static XElement Take(string t, string fpzt)
        {
            XElement roll = Roll(t);
            if (roll == null) return null;
            var fp = new XElement("group", roll.Element("fpdm"), new XElement("fphm", Hm(roll)), new XElement("fpzt", fpzt), new XElement("scbz", "0"),
                new XElement("kprq", DateTime.Now.ToString("yyyyMMdd")), new XElement("kpsj", DateTime.Now.ToString("HHmmss")));
            roll.Element("syfs").Value = ((int)roll.Element("syfs") - 1).ToString();
            Write(Device, Path.Combine(Dir, "device.xml"));
            return fp;
        }

        static string FpFile(string t, string fpdm, string fphm) => Path.Combine(Dir, "fp", t + "_" + fpdm + "_" + fphm + ".xml");

        static XElement Find(string t) => File.Exists(FpFile(t, In("fpdm"), In("fphm"))) ? XElement.Load(FpFile(t, In("fpdm"), In("fphm"))) : null;

        static IEnumerable<XElement> Invoices(string t) =>
            Directory.Exists(Path.Combine(Dir, "fp")) ? Directory.GetFiles(Path.Combine(Dir, "fp"), t + "_*.xml").OrderBy(f => f).Select(f => XElement.Load(f)) : new XElement[0];

        static void Save(XElement fp, string t)
        {
            Directory.CreateDirectory(Path.Combine(Dir, "fp"));
            Write(new XDocument(fp), FpFile(t, fp.Element("fpdm").Value, fp.Element("fphm").Value));
        }

        static void Write(XDocument doc, string path)
        {
            using (var w = XmlWriter.Create(path, new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) }))
                doc.Save(w);
        }
    }
}
