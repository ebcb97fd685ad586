/*
 * Gathers user and printer settings from several stores: per-taxpayer yearly SQLite databases read
 * with Dapper, the kp system ini, the local parameter file, Excel lookup sheets and the installed
 * printer list. Single-row tables such as T_Fwfcj and T_Yhcs are saved by clearing the table and
 * inserting one row in a transaction under SQLiteHelper's lock. Each save stamps the column that
 * the matching read orders by, so the read returns the newest row. Reads never create a missing
 * database file, while saves go through UserLoginBusiness.GetSqliteConnstr, which creates the
 * current year's database first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using Dapper;
using SellaVia.Common.Util.Helpers;
using ComBoxMode = SellaVia.Common.Util.Mode.ComBoxMode;
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Business.SqliteDB;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.SkpSdkApi.Config;
using SellaVia.SkpSdkApi.kp;

namespace SellaVia.Cszs.Business.UserConfig
{
    public static class UserConfigBusiness
    {
        /// <summary>
        /// Hands the saved 004/007 print margins (top, left) to the disk's print settings used before every print.
        /// </summary>
        public static void SetZyfpPrint(KpAddParamMode param)
        {
            // Invoice types whose saved TopMargin is empty are left out, so the list holds zero,
            // one or two entries. Margins are parsed as decimals and truncated toward zero:
            // TopMargin "12.7" with a null LeftMargin gives sbj 12 and zbj 0. The new list
            // replaces the whole static value.
            SellaVia.SkpSdkApi.SkpApi.BaseMode.FpKjConst.ZyfpPrint = new[] { "004", "007" }.Select(d => new { d, p = param.FindParameterMode(d) })
                .Where(x => !string.IsNullOrEmpty(x.p.TopMargin))
                .Select(x => new SellaVia.SkpSdkApi.DzfpPush.PrinterParameterMode { Fplxdm = x.d, sbj = (int)Convert.ToDecimal(x.p.TopMargin), zbj = (int)Convert.ToDecimal(x.p.LeftMargin ?? "0") }).ToList();
        }
        /// <summary>
        /// PresonFolder 下各纳税人的目录（不含匿名用户 0 和备份目录）
        /// </summary>
        public static List<string> GetUserDirs()
        {
            // A missing folder gives an empty list rather than null.
            if (!Directory.Exists(CszsParamConfig.PresonFolder)) return new List<string>();
            // Full directory paths are returned. Only the last path segment is compared, and the
            // comparison is case-sensitive.
            return Directory.GetDirectories(CszsParamConfig.PresonFolder)
                .Where(p => Path.GetFileName(p) != "0" && Path.GetFileName(p) != "KpBuckUp").ToList();
        }

        /// <summary>
        /// Returns null when the kp system ini is absent. Otherwise it returns one entry per
        /// invoice type, in the order 004, 007, 005. Each entry takes dbjl from the local parameter
        /// file and its margins, PH and printer from the ini section paired with that type.
        /// </summary>
        public static SysKpPrintRequestParam GetSysKpPrinterParam()
        {
            if (!File.Exists(CszsParamConfig.KpSysteminiFilePath)) return null;
            SysKpPrintRequestParam param = new SysKpPrintRequestParam();
            param.ypph = DriverIniforHelper.GetHardDiskNumber();
            param.pcGuid = ConfigBusiness.GetPcGuidParam();
            KpAddParamMode addParam = KpAddParamMode.LoadFile();
            // Each pair is an invoice type code followed by the ini section that holds its print
            // settings.
            foreach (string[] item in new[] { new[] { "004", "004_ZYFP0001" }, new[] { "007", "007_PTFP0001" }, new[] { "005", "005_JDCFP002" } })
            {
                FpPrintSetMode set = KpSystemBusiness.LoadJsfpSetConfig(CszsParamConfig.KpSysteminiFilePath, item[1], item[0]);
                SysPrintSetMode mode = new SysPrintSetMode(item[0]);
                mode.fplxdm = item[0];
                mode.dbjl = addParam.FindParameterMode(item[0]).dbjl;
                // If the ini has no settings for the section, the entry carries only fplxdm and
                // dbjl.
                if (set != null)
                {
                    mode.leftmargin = set.leftmargin;
                    mode.topmargin = set.topmargin;
                    mode.PH = set.PH;
                    mode.printer = set.printer;
                }
                param.dyjcs.Add(mode);
            }
            return param;
        }

        /// <summary>
        /// Looks up that year's database file for the user and returns default(T), which is null
        /// for these row classes, when the file does not exist, without creating it. Otherwise it
        /// returns the first row of the query, or default when the query returns no rows.
        /// </summary>
        private static T QueryFirst<T>(int year, UserLoginMode userLogin, string sql)
        {
            string file = UserLoginBusiness.GetSqliteFilePath(year, userLogin.GetPersionDir(), userLogin.Skpbh);
            if (!File.Exists(file)) return default(T);
            using (IDbConnection conn = new SQLiteConnection(UserLoginBusiness.GetSqliteConnectStr(file)))
            {
                conn.Open();
                return conn.Query<T>(sql).FirstOrDefault();
            }
        }

        /// <summary>
        /// Replaces the whole table with a single row in the current year's database.
        /// GetSqliteConnstr takes the same lock again, and because Monitor locks are re-entrant
        /// this does not deadlock.
        /// </summary>
        private static void SaveOnly(UserLoginMode userLogin, string table, string insertSql, object row)
        {
            lock (SQLiteHelper.LockHelper)
            {
                using (IDbConnection conn = new SQLiteConnection(UserLoginBusiness.GetSqliteConnstr(DateTime.Now.Year, userLogin.GetPersionDir(), userLogin.Skpbh)))
                {
                    conn.Open();
                    // Delete and insert share one transaction, so if the insert throws before
                    // Commit, the delete is not committed either and the old row stays.
                    IDbTransaction tran = conn.BeginTransaction();
                    conn.Execute("delete from " + table, null, tran);
                    conn.Execute(insertSql, row, tran);
                    tran.Commit();
                }
            }
        }

        public static T_Fwfcj GetServerPay(UserLoginMode userLogin)
        {
            // Reads only the current year's database, so unlike the user parameters there is no
            // fallback to the previous year.
            return QueryFirst<T_Fwfcj>(DateTime.Now.Year, userLogin, "select * from T_Fwfcj order by VersionCode desc");
        }

        public static void SaveServerPay(UserLoginMode userLogin, T_Fwfcj fwfcj)
        {
            // An existing Id is kept so that saving again keeps the row's identity. VersionCode is
            // stamped with the current time, which is the column GetServerPay orders by.
            if (fwfcj.Id == null) fwfcj.Id = Guid.NewGuid().ToString();
            fwfcj.VersionCode = DateTime.Now;
            SaveOnly(userLogin, "T_Fwfcj", "insert into T_Fwfcj (Id,kssj,jssj,tqtsts,jgsj,jgdw,tsnr,je,sftb,tbsj,tsjf,VersionCode)VALUES (@Id,@kssj,@jssj,@tqtsts,@jgsj,@jgdw,@tsnr,@je,@sftb,@tbsj,@tsjf,@VersionCode)", fwfcj);
        }

        /// <summary>
        /// 先找当年，再找上一年的用户参数，都没有返回null
        /// </summary>
        public static T_Yhcs GetYhcsWithCurrentYearAndLastYear(UserLoginMode userLogin)
        {
            string sql = "select * from T_Yhcs order by gxrq desc";
            // A missing current-year file and an empty current-year table both fall through to the
            // previous year's database.
            return QueryFirst<T_Yhcs>(DateTime.Now.Year, userLogin, sql) ?? QueryFirst<T_Yhcs>(DateTime.Now.Year - 1, userLogin, sql);
        }

        public static void SaveYhcs(UserLoginMode userLogin, T_Yhcs yhcs)
        {
            // gxrq gets the same timestamp as VersionCode. gxrq is the column
            // GetYhcsWithCurrentYearAndLastYear sorts on.
            yhcs.gxrq = yhcs.VersionCode = DateTime.Now;
            SaveOnly(userLogin, "T_Yhcs", "insert into T_Yhcs (Id,Skpkl,keypwd,gxrq,sftb,tbsj,VersionCode,fwfdqsj)VALUES (@Id,@Skpkl,@keypwd,@gxrq,@sftb,@tbsj,@VersionCode,@fwfdqsj)", yhcs);
        }

        /// <summary>
        /// 本机有数据的纳税人所在的地区
        /// </summary>
        public static List<KpNetSetMode> GetPersionAddress(List<KpNetSetMode> kpNetSets)
        {
            List<string> codes = SQLiteHelper.GetSingleton().GetAddressCodes();
            // Keeps the entries whose SiteCode exactly matches an area code found in the local
            // databases, in the input order.
            return kpNetSets.FindAll(p => codes.Contains(p.SiteCode));
        }

        /// <summary>
        /// 该地区各税控盘为某应用设置过的启动路径
        /// </summary>
        public static List<string> GetShortcutWarpers(string siteCode, string appGuid)
        {
            List<string> paths = new List<string>();
            foreach (string file in SQLiteHelper.GetSingleton().GetSqliteFile())
            {
                var skpxx = new UserLoginBusiness().QuerySkpxx(SQLiteHelper.GetSqliteConnectStr(file));
                // Skips databases that have no registration row or no tax office code. The site
                // code is matched as a prefix of swjgdm, so a shorter code covers every office
                // whose code begins with it.
                if (skpxx == null || skpxx.swjgdm == null || !skpxx.swjgdm.StartsWith(siteCode)) continue;
                // PresonFolder is concatenated with no separator added, so it has to end with a
                // backslash for this path to resolve.
                string shortcutFile = CszsParamConfig.PresonFolder + skpxx.nsrsbh + "\\" + skpxx.skpbh + "\\" + skpxx.skpbh + ".Shortcut";
                MyShortcutMode shortcut = ShortcutWarper.ReadFile(shortcutFile).MyShortcuts.Find(p => p.AppGuid == appGuid);
                // A shortcut counts only if its target file still exists. Each path is added once,
                // even when several disks share it.
                if (shortcut != null && shortcut.AppRunConfig != null && File.Exists(shortcut.AppRunConfig.ShortcutUrl)
                    && !paths.Contains(shortcut.AppRunConfig.ShortcutUrl))
                {
                    paths.Add(shortcut.AppRunConfig.ShortcutUrl);
                }
            }
            return paths;
        }

        /// <summary>
        /// kp system.ini 中 UseSSL 的取值
        /// </summary>
        public static List<ComBoxMode> GetSslTypes()
        {
            return new List<ComBoxMode> { new ComBoxMode("不使用SSL", "0"), new ComBoxMode("使用SSL", "1"), new ComBoxMode("默认", "2") };
        }

        /// <summary>
        /// 本机已安装的打印机，获取失败返回null
        /// </summary>
        public static List<ComBoxMode> GetPritents(string printName)
        {
            // Each installed printer name is used as both the display text and the value. If
            // listing the printers throws, the method returns null rather than an empty list, so
            // callers must check for null.
            try
            {
                return PrinterSettings.InstalledPrinters.Cast<string>().Select(p => new ComBoxMode(p, p)).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static List<CommonPrinterParameterMode> LoadCommonPrinterParameter()
        {
            // Rows are mapped by column name, so a sheet that lacks any of these columns makes the
            // DataRow indexer throw. All values are kept as strings.
            DataTable table = ExcleHelper.ExcelToDataTable(CszsParamConfig.CommonPrinterParameterFilePath, "", true);
            return table.Rows.Cast<DataRow>().Select(r => new CommonPrinterParameterMode
            {
                Fplxdm = r["Fplxdm"].ToString(),
                PrinterType = r["PrinterType"].ToString(),
                Manufacturer = r["Manufacturer"].ToString(),
                LeftMargin = r["LeftMargin"].ToString(),
                TopMargin = r["TopMargin"].ToString(),
                PH = r["PH"].ToString(),
                dbjl = r["dbjl"].ToString()
            }).ToList();
        }

        public static List<PrinterDriverMode> LoadPrinterDrivers()
        {
            DataTable table = ExcleHelper.ExcelToDataTable(CszsParamConfig.PrinterDriversFilePath, "", true);
            return table.Rows.Cast<DataRow>().Select(r => new PrinterDriverMode
            {
                Manufacturer = r["Manufacturer"].ToString(),
                DriverType = r["DriverType"].ToString(),
                IsJuanShiPrinter = r["IsJuanShiPrinter"].ToString() == "1",
                FtpFileName = r["FtpFileName"].ToString(),
                DownFileName = r["FtpFileName"].ToString(),
                SaveFileName = r["FtpFileName"].ToString()
            }).ToList();
        }
    }
}
