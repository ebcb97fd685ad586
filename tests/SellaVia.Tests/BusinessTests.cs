using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using SellaVia.Cszs.Business.HttpSysData;
using SellaVia.Cszs.Business.InvoiceManagement;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Business.RunCheckUpdate;
using SellaVia.Cszs.Business.SqliteDB;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Xunit;

namespace SellaVia.Tests
{
    /// <summary>
    /// The business part (004): vendor API clients, the local invoice database and its upgrades, the invoicing folder's backup
    /// and the month report. Jobs that join paths with backslashes run in a copy of 004's output under mono with MONO_IOMAP=all.
    /// </summary>
    public class BusinessTests
    {
        const string Nsrsbh = "91110000000000000X", Skpbh = "661500000001", Fpdm = "1100204130";

        [Fact]
        public void VendorApiClientsAreAnsweredByTheVendorServer()
        {
            using (var vendor = new VendorStandIn())
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                string url = "http://127.0.0.1:" + vendor.Port;
                web.UploadString(url + "/test/put?section=help&key=*", "{\"qq\":\"1\",\"qqlx\":\"0\",\"fwdh\":\"400-000\",\"gzsjsm\":\"9-17\"}");
                web.UploadString(url + "/test/put?section=fees&key=" + Nsrsbh + "_" + Skpbh,
                    "{\"kssj\":\"20260101\",\"jssj\":\"20261231\",\"tqtsts\":30,\"tsjf\":\"1\",\"jgsj\":1,\"jgdw\":3,\"tsnr\":\"x\",\"je\":28000}");
                CszsParamConfig.HttpApiHost = "127.0.0.1:" + vendor.Port;

                // Each reply's payload is read only after DecodeData; result is asserted first, so
                // a failure shows the server's msg.
                var info = (SeverTelInfoReplyWarper)new DoGetServerInfo("11101050000", Nsrsbh, Skpbh).SendRequest();
                Assert.True(info.result, info.msg);
                info.DecodeData();
                Assert.Equal("400-000", info.data.fwdh);

                var fee = (RushServerPayReplyWarper)new DoRushServerPay("11101050000", Nsrsbh, Skpbh).SendRequest();
                Assert.True(fee.result, fee.msg);
                fee.DecodeData();
                Assert.Equal(28000m, fee.data.je);
                Assert.Equal(30, fee.data.tqtsts);

                var install = new DoSysInstallState("1.0.0.1", "", "pc1").SendRequest();
                Assert.True(install.result, install.msg);
                var online = new DoSysOnlineState(new T_RegSkpxx { nsrsbh = Nsrsbh, skpbh = Skpbh }, "1.0.0.1", "0.0.0.23", "").SendRequest();
                Assert.True(online.result, online.msg);

                // The invoice's head and detail lines are repacked as an FpWraper for the upload
                // request.
                var fp = Invoice("00000001", "0", "100.00", "13.00");
                var fps = new List<FpWraper> { new FpWraper { fp = fp.FpItem, fpmx = fp.FpFyxms } };
                var up = (FpSysReplyWarper)new DoFpSysState(fps, new FpHeard { nsrsbh = Nsrsbh, skpbh = Skpbh, fplxdm = "004" }).SendRequest();
                Assert.True(up.result, up.msg);
                up.DecodeData();
                Assert.True(Assert.Single(up.data).status);

                string state = web.DownloadString(url + "/test/state");
                Assert.Contains("\"pc1\"", state);
                Assert.Contains("\"" + Nsrsbh + "_004_" + Fpdm + "_00000001\"", state);
            }
        }

        /// <summary>Issue 28: the window's burst of fee requests through the proxy, each on a kept-alive connection of its own (one
        /// proxy address each) used again 14.96 to 15.00 s after its first answer, when Mono's HttpListener drops an idle one.</summary>
        [Fact]
        public void FeeRequestsOnKeptAliveConnectionsReachTheVendor()
        {
            using (var vendor = new VendorStandIn())
            using (var web = new WebClient())
            {
                web.UploadString("http://127.0.0.1:" + vendor.Port + "/test/put?section=fees&key=" + Nsrsbh + "_" + Skpbh, "{\"jssj\":\"20261231\",\"tsjf\":\"1\"}");
                var lost = new List<string>();
                PostHelper.HttpProxyFunc = () => new WebProxy("http://127.0.0." + Thread.CurrentThread.Name + ":" + vendor.Port);
                try
                {
                    var burst = Enumerable.Range(1, 100).Select(i => new Thread(() =>
                    {
                        var pay = new DoRushServerPay("11101050000", Nsrsbh, Skpbh) { Host = "api.vendor.example" };
                        pay.SendRequest();
                        // Integer division spreads the reuse: i=1 sleeps 14960 ms, i=3 sleeps
                        // 14961 ms, and i=100 sleeps 14960+40=15000 ms.
                        Thread.Sleep(14960 + i * 2 / 5);
                        var fee = pay.SendRequest();
                        // Only the second reply is judged; the lock is needed because up to 100
                        // threads add failures at once.
                        if (!fee.result) lock (lost) lost.Add(fee.msg);
                    }) { Name = i.ToString() }).ToList();
                    burst.ForEach(t => t.Start());
                    burst.ForEach(t => t.Join());
                }
                finally { PostHelper.HttpProxyFunc = null; }
                Assert.Empty(lost);
            }
        }

        [Fact]
        public void ADeviceReplyIsStoredInANewYearDatabase() => WithDisk("StoreScenario");

        [Fact]
        public void StoredInvoicesWaitForUploadUntilMarkedSent() => WithDisk("StoreScenario", "upload");

        [Fact]
        public void AnOldDatabaseIsUpgradedByTheShippedScripts() => Run("UpgradeScenario");

        [Fact]
        public void AnInvoicingFolderIsBackedUpAndRestored() => Run("BackupScenario");

        [Fact]
        public void AMonthReportSumsPositiveAndNegativeInvoices() => Run("ReportScenario");

        static void WithDisk(string scenario, params string[] args)
        {
            using (var disk = new DiskStandIn())
            {
                // The data folder gets one invoice XML under fp/, named from the type, Fpdm and
                // number; StoreScenario expects exactly this invoice back from the device query.
                Directory.CreateDirectory(Path.Combine(disk.DataDir, "fp"));
                File.WriteAllText(Path.Combine(disk.DataDir, "fp", "004_" + Fpdm + "_00000001.xml"),
                    "<group><fpdm>" + Fpdm + "</fpdm><fphm>00000001</fphm><fpzt>0</fpzt><scbz>0</scbz><kprq>20261110</kprq><kpsj>101010</kpsj>" +
                    "<hjje>100.00</hjje><hjse>13.00</hjse><fyxm count=\"1\"><group xh=\"1\"><fphxz>0</fphxz><spmc>货物</spmc><je>100.00</je>" +
                    "<sl>0.13</sl><se>13.00</se><hsbz>0</hsbz></group></fyxm></group>");
                Run(scenario, args);
            }
        }

        /// <summary>Runs a scenario in a copy of 004's output (StartupPath) inside a new temporary root, passed as the first argument.</summary>
        static void Run(string scenario, params string[] args)
        {
            string root = TestPaths.NewTempDir();
            try
            {
                string program = TestPaths.CopyProgram(Path.Combine(TestPaths.Root, "004_SellaViaCszsBusiness", "bin", "Debug"), root, "SellaViaCszsLauncher");
                // The scenario may run for up to 120000 ms; the root comes first, followed by any
                // extra arguments.
                TestPaths.RunIn(program, "SellaVia.Tests.BusinessTests." + scenario, 120000, new[] { root }.Concat(args).ToArray());
            }
            finally
            {
                // The root is deleted even when the scenario fails.
                Directory.Delete(root, true);
            }
        }

        // The launcher's set-up: a personal folder under the root and the upgrade scripts shipped beside the program.
        static UserLoginMode Setup(string root)
        {
            // Both settings are static, so everything later in the scenario process reads its
            // database and upgrade scripts from these folders.
            CszsParamConfig.PresonFolder = root + "/PresonFolder/";
            CszsParamConfig.UpdaterSqlSciptFolder = Application.StartupPath + "/SystemFolder/UpdateSql/";
            Directory.CreateDirectory(CszsParamConfig.PresonFolder);
            return new UserLoginMode { Nsrsbh = Nsrsbh, Skpbh = Skpbh, RegSkpxx = new T_RegSkpxx { nsrsbh = Nsrsbh, skpbh = Skpbh, fplxdm = "004" } };
        }

        static SingleFpQueryWarper Invoice(string fphm, string fpzt, string je, string se)
        {
            // The Id is Fpdm_fphm, for example "1100204130_00000001"; the detail row repeats it in
            // fp_Id to link the two.
            var fp = new T_Fp004 { Id = Fpdm + "_" + fphm, fplxdm = "004", fpdm = Fpdm, fphm = fphm, fpzt = fpzt, kprq = "20261110", kpsj = "101010", hjje = je, hjse = se };
            fp.SetKprqsj();
            var w = new SingleFpQueryWarper(fp);
            w.FpFyxms.Add(new T_Fp004_mx { fp_Id = fp.Id, spmc = "货物", je = je, sl = "0.13", se = se });
            return w;
        }

        static string Store(UserLoginMode user, MutilFpQueryWarper fps)
        {
            // The connection string names the 2026 database under the user's personal folder; a
            // failed sync fails the test with the error text.
            var sync = new SyncSkpFpBussiness { conStr = UserLoginBusiness.GetSqliteConnstr(2026, user.GetPersionDir(), user.Skpbh) };
            string error, result = "";
            Assert.True(sync.SysncFpData(user, new List<string> { "004" },
                new SysnDataMode { UserLogin = user, Year = 2026, Fp004Warpers = fps, TotalCount = fps.FpWarpers.Count }, out error, ref result), error);
            return sync.conStr;
        }

        static T Scalar<T>(string con, string sql)
        {
            // Each query opens its own connection and disposes it afterwards.
            using (var c = new SQLiteConnection(con)) return c.ExecuteScalar<T>(sql);
        }

        public static void StoreScenario(string[] args)
        {
            var user = Setup(args[0]);
            // The disk operation hook is installed before any device call that follows.
            BaseSkpHelper.SetMyOperateDiskFunc(SkpFycWorkHelper.MyOperateDisk);
            // The reply is written into user.RegSkpxx, whose returncode is checked next.
            AccessSkpHelper.GetSkpxxReply(user.RegSkpxx, "88888888");
            Assert.Equal("00000000", user.RegSkpxx.returncode);
            var reply = Fp004SkpHelper.DecodeMutilFpQuery(AccessSkpHelper.GetFpxx(Nsrsbh, Skpbh, "004",
                new DateTime(2026, 11, 1), new DateTime(2026, 11, 30), "88888888", 1 << 20));
            Assert.Single(reply.FpWarpers);

            string con = Store(user, reply);
            // The first store creates the database at PresonFolder/Nsrsbh/Skpbh/2026/Skpbh.s3db.
            Assert.True(File.Exists(Path.Combine(args[0], "PresonFolder", Nsrsbh, Skpbh, "2026", Skpbh + ".s3db")));
            Assert.Equal(1, Scalar<int>(con, "select count(*) from T_Fp004_mx where fp_Id='" + Fpdm + "_00000001'"));
            Assert.Equal(Nsrsbh, new UserLoginBusiness().QuerySkpxx(con).nsrsbh);
            // The next sync of the same reply adds nothing.
            Store(user, reply);
            Assert.Equal(1, Scalar<int>(con, "select count(*) from T_Fp004"));
            // Without the "upload" argument, the scenario ends after the storing checks.
            if (args.Length < 2) return;

            var upload = new SyncDbFpToServedrBussiness();
            // Across every database known to the SQLite singleton, exactly one entry reports Value
            // 1 before anything is marked sent.
            Assert.Equal(1, Assert.Single(upload.CheckUnUpdateData(SQLiteHelper.GetSingleton().GetDbConstrs())).Value);
            var unsent = Assert.Single(upload.QueryUnSysFp(con, "004"));
            Assert.Equal(Fpdm + "_00000001", unsent.fp.Id);
            Assert.Equal("货物", ((T_Fp004_mx)Assert.Single(unsent.fpmx)).spmc);
            string error = "";
            // Marking the invoice by Id leaves error empty and removes the invoice from both
            // unsent checks.
            upload.UpdateSysFp(con, "004", Fpdm + "_00000001", ref error);
            Assert.Equal("", error);
            Assert.Empty(upload.CheckUnUpdateData(SQLiteHelper.GetSingleton().GetDbConstrs()));
            Assert.Empty(upload.QueryUnSysFp(con, "004"));
        }

        public static void UpgradeScenario(string[] args)
        {
            var user = Setup(args[0]);
            string con = UserLoginBusiness.GetSqliteConnstr(2026, user.GetPersionDir(), Skpbh);
            // A freshly created database already reports version 0.0.0.23.
            Assert.Equal(new Version("0.0.0.23"), DbUpdateHelper.GetDbVersion(con, ""));
            using (var c = new SQLiteConnection(con))
                c.Execute("drop table T_Fp005; create table T_Fp005(Id text,fpzt text,kprqsj datetime); update T_DBVersion set gxbbh='0.0.0.22'");

            // CheckIsHaveUpdate returns the pending script text, which must include the qdbz step.
            Assert.Contains("T_005 add qdbz", new DbUpdateHelper().CheckIsHaveUpdate());
            new DbUpdateHelper().StartUpdateDb();
            Assert.Equal(new Version("0.0.0.23"), DbUpdateHelper.GetDbVersion(con, ""));
            // count(qdbz) only returns 0 on the empty table if the column now exists; a missing
            // column would make the query throw.
            Assert.Equal(0, Scalar<int>(con, "select count(qdbz) from T_Fp005"));
            // An empty string means no script is still pending.
            Assert.Equal("", new DbUpdateHelper().CheckIsHaveUpdate());
        }

        public static void BackupScenario(string[] args)
        {
            // Builds a fake invoicing folder with one data subfolder holding a file, plus a
            // system.ini.
            string kp = args[0] + "/kp", data = kp + "/123456789012345";
            Directory.CreateDirectory(data);
            File.WriteAllText(data + "/cc.dat", "invoices");
            File.WriteAllText(kp + "/system.ini", "[kp]");
            CszsParamConfig.KpAppDir = kp;
            CszsParamConfig.KpKpSetingFileDir = Application.StartupPath + "/SystemFolder/KpSetingFile";

            // The returned directory holds one .kp7z per data folder, named after that folder,
            // plus a settings archive.
            string dir = new KpBuckUpBusiness().StartBuckUpKp(kp, args[0] + "/KpBuckUp", false);
            Assert.True(File.Exists(dir + "/123456789012345.kp7z"), dir);
            Assert.True(File.Exists(dir + "/SellaViaBuckUpSeting.kp7z"), dir);
            Assert.False(File.Exists(kp + "/SellaViaBuckUpSeting/system.ini"));

            // The originals are deleted, so the restore must recreate them from the archives.
            Directory.Delete(data, true);
            File.Delete(kp + "/system.ini");
            string restored;
            new KpBuckUpBusiness().StartRestore(kp, dir, out restored);
            Assert.Equal("invoices", File.ReadAllText(data + "/cc.dat"));
            Assert.Equal("[kp]", File.ReadAllText(kp + "/system.ini"));
            // restored lists the archives that were brought back.
            Assert.Contains("123456789012345.kp7z", restored);
        }

        public static void ReportScenario(string[] args)
        {
            var user = Setup(args[0]);
            var fps = new MutilFpQueryWarper { Returncode = "00000000" };
            // Two normal invoices of 100/13 and one with fpzt "1" of -100/-13, all with a 0.13
            // detail rate.
            fps.FpWarpers.AddRange(new[] { Invoice("00000001", "0", "100", "13"), Invoice("00000002", "0", "100", "13"), Invoice("00000003", "1", "-100", "-13") });
            string con = Store(user, fps);

            var rows = InoviceReportBusiness.GetInvoceReport(InoviceReportBusiness.QueryFp(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30, 23, 59, 59), "004", con));
            // Ten rows: amounts give 200 positive, -100 negative and 100 net, and taxes give 26,
            // -13 and 13, with rows 0, 2, 5 and 7 at zero.
            Assert.Equal(new[] { 0m, 200m, 0m, -100m, 100m, 0m, 26m, 0m, -13m, 13m }, rows.Select(r => r.Total));
            // At the single 13% rate, the net amount row puts its 100 in the Percentage13 column,
            // and the net tax row puts its 13 there.
            Assert.Equal(100m, rows[4].Percentage13);
            Assert.Equal(13m, rows[9].Percentage13);
            // A month without invoices yields no rows.
            Assert.Empty(InoviceReportBusiness.QueryFp(new DateTime(2026, 12, 1), new DateTime(2026, 12, 31, 23, 59, 59), "004", con));
        }
    }
}
