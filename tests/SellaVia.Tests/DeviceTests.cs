/*
 * Runs tax-disk commands against a DiskStandIn through SkpFycWorkHelper. Login installs
 * SkpFycWorkHelper.MyOperateDisk as the disk function, then reads the registration reply with the
 * disk password. The first test reads the connection, the login fields, the monitor data (with the
 * right and a wrong Keypwd) and the stock. It then drops a marker file that makes the disk count
 * as gone. The second test issues a type 004 invoice, finds it by date range and by code, and
 * prints it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Xunit;

namespace SellaVia.Tests
{
    /// <summary>The device commands the jobs use, encoded and decoded by 011 and answered by the disk stand-in through SkpFycWork.</summary>
    public class DeviceTests
    {
        const string Skpkl = "88888888", Keypwd = "12345678";

        static T_RegSkpxx Login()
        {
            BaseSkpHelper.SetMyOperateDiskFunc(SkpFycWorkHelper.MyOperateDisk);
            var reg = new T_RegSkpxx();
            // The reply fills reg in place; the tests read returncode, nsrsbh and skpbh from it
            // afterwards.
            AccessSkpHelper.GetSkpxxReply(reg, Skpkl);
            return reg;
        }

        [Fact]
        public void DiskInfoMonitorDataAndStockAreReadFromTheDisk()
        {
            using (var disk = new DiskStandIn())
            {
                Assert.True(SkpAccessHelper.CheckIsConnect());
                var reg = Login();
                Assert.Equal("00000000", reg.returncode);
                Assert.Equal("91110000000000000X", reg.nsrsbh);
                Assert.Equal("661500000001", reg.skpbh);

                var jk = AccessSkpHelper.GetJKSJCXReply(reg.nsrsbh, reg.skpbh, "004", Skpkl, Keypwd);
                Assert.Equal("00000000", jk.returncode);
                // Only the date part is compared, so any time part in kpjzsj does not matter.
                Assert.Equal(new DateTime(2027, 1, 15), jk.kpjzsj.Date);
                Assert.NotEqual("00000000", AccessSkpHelper.GetJKSJCXReply(reg.nsrsbh, reg.skpbh, "004", Skpkl, "wrong").returncode);

                var gp = AccessSkpHelper.GetGpxxcxReply(reg.nsrsbh, reg.skpbh, "004", Skpkl, Keypwd);
                Assert.Equal("00000000", gp.returncode);
                Assert.Equal(25, gp.zsyfs);
                Assert.Single(gp.GpxcItems);

                File.WriteAllText(Path.Combine(disk.DataDir, "removed"), "");
                Assert.False(SkpAccessHelper.CheckIsConnect());
            }
        }

        [Fact]
        public void AnIssuedInvoiceIsFoundByDateAndByCodeAndPrinted()
        {
            using (new DiskStandIn())
            {
                var reg = Login();
                // EncodeSkpKpXml is given reg, so both passwords are set on it before encoding.
                reg.skpkl = Skpkl;
                reg.keypwd = Keypwd;
                var kp = new T_Fpkj004 { ghdwmc = "购方公司", ghdwsbh = "91330000000000000Y", hjje = "100.00", hjse = "13.00", jshj = "113.00", kpr = "张三", kplx = "0", tspz = "00" };
                var mx = new List<Ifpkj_mx> { new T_Fpkj004_mx { spmc = "办公用品", spsl = "1", dj = "100", je = "100.00", sl = "0.13", se = "13.00", spbm = "1060201070000000000" } };
                var issued = new FPKJReply();
                // This skips AccessSkpHelper: the encoded XML goes straight to MyOperateDisk with
                // 2048 as its second argument, and FPKJReply decodes the raw reply.
                issued.Decode(SkpFycWorkHelper.MyOperateDisk(kp.EncodeSkpKpXml(reg, mx), 2048));
                Assert.Equal("00000000", issued.returncode);
                Assert.Equal("00000001", issued.fphm);

                // The range from yesterday to today covers the invoice issued a moment ago, so
                // exactly one wrapper with one line is expected.
                var byDate = Fp004SkpHelper.DecodeMutilFpQuery(AccessSkpHelper.GetFpxx2(reg.nsrsbh, reg.skpbh, "004",
                    DateTime.Today.AddDays(-1), DateTime.Today, Skpkl, Keypwd, 54428800));
                var found = Assert.Single(byDate.FpWarpers);
                Assert.Equal(issued.fpdm, found.FpItem.fpdm);
                Assert.Equal("办公用品", ((T_Fp004_mx)Assert.Single(found.FpFyxms)).spmc);

                // The key is fpdm followed by fphm twice; the single result must carry the issued
                // number.
                var byCode = Fp004SkpHelper.DecodeMutilFpQuery(AccessSkpHelper.GetFpxxByCode(reg.nsrsbh, reg.skpbh, "004",
                    issued.fpdm + issued.fphm + issued.fphm, Skpkl, Keypwd));
                Assert.Equal(issued.fphm, Assert.Single(byCode.FpWarpers).FpItem.fphm);

                // Paper invoices are printed after the saved margins of their type are sent.
                FpKjConst.ZyfpPrint = new List<PrinterParameterMode> { new PrinterParameterMode { Fplxdm = "004", sbj = 10, zbj = 5 } };
                // The print request names the same code and number that the issue reply returned.
                var printed = AccessSkpHelper.GetFpdyReply(new FPDYRequest { nsrsbh = reg.nsrsbh, skpbh = reg.skpbh, skpkl = Skpkl, keypwd = Keypwd,
                    fplxdm = "004", fpdm = issued.fpdm, fphm = issued.fphm, dylx = "0", dyfs = "0" });
                Assert.Equal("00000000", printed.returncode);
            }
        }
    }
}
