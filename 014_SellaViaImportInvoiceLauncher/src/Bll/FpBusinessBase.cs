/*
 * Stores invoice-issuing requests and their results in a local SQLite file, and holds the shared
 * logic for each invoice type. GetFpBussiness picks a concrete subclass from a type code. The
 * subclass supplies the table suffix and the SQL text in the public fields, and the base class
 * runs that SQL. Every database write takes the global SQLiteHelper.LockerHelper lock and opens
 * its own connection from ConStr. Static helpers purge expired requests for the three known type
 * codes and reload the product-code lookup from an Excel file into FpKjConst.
 */
using Dapper;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.Mode;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;

namespace SellaVia.ImportInvoiceLauncher.Bll
{
    /// <summary>
    /// 开票请求存储 业务基类
    /// </summary>
    public abstract class FpBusinessBase
    {
        /// <summary>
        /// Table suffix for this invoice type: the main table is T_Fpkj{fplxdm} and the detail
        /// table is T_Fpkj{fplxdm}_mx, so it must be set before any SQL here runs.
        /// </summary>
        public string fplxdm;
        /// <summary>
        /// Parameterized SQL set by the subclass; AddRequestKp binds insertFpSql and updateFpSql to
        /// FpItem, so their parameter names must match FpItem's properties.
        /// </summary>
        public string insertFpSql;
        public string updateFpSql;
        /// <summary>
        /// Run once for each detail row in AddRequestKp, with the Ifpkj_mx row as the parameter
        /// object.
        /// </summary>
        public string insertSqlMx;
        public string updateSqlMx;

        public abstract List<ComBoxMode> GetInvoiceTypes();
        public abstract List<string> GetFpViewConfig();
        public abstract List<string> GetFpMxViewConfig();
        public abstract List<string> GetFpKjViewConfig();
        public abstract IEnumerable<IBaseVFpMx> QueryV_Fpmx(DateTime startTime, DateTime endTime, string fplxdm, string fphm, bool isSelectFeiPiao, string conStr);
        public abstract IEnumerable<IVBaseVFp> QueryV_Fpcx(DateTime startTime, DateTime endTime, string fplxdm, string fpzt, string fphm, string conStr, string qdbz, string fpdm);
        public abstract V_FpkpTs026 QueryFpByRequestId(string requestId);
        public abstract List<V_FpkpTs026> QueryRequestKp(DateTime startTime, DateTime endTime, string kpjglx, string requestId, string skpbh, string qdbz, string fpdm, string fphm);
        public abstract bool AddSkpKpRquest(string xml, string requestId, out SingleFpkjWarper baseFpkjWarper, Fp026PushInforMode pushInfor);

        /// <summary>
        /// Rebuilt from the configured file path on each access, so a path change takes effect on
        /// the next connection.
        /// </summary>
        protected static string ConStr
        {
            get { return SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath); }
        }

        /// <summary>
        /// 保存开票请求（主表与明细同一事务）
        /// </summary>
        public bool AddRequestKp(SingleFpkjWarper fpkjWarper)
        {
            // The global lock keeps this read-modify-write sequence from interleaving with other
            // writers in the process that use the same lock.
            lock (SQLiteHelper.LockerHelper)
            {
                using (IDbConnection conn = new SQLiteConnection(ConStr))
                {
                    conn.Open();
                    using (IDbTransaction tran = conn.BeginTransaction())
                    {
                        // Old detail rows are removed first, so saving the same RequestId again
                        // replaces its details instead of appending duplicates.
                        conn.Execute(string.Format("delete from T_Fpkj{0}_mx where RequestId=@RequestId", fplxdm), new { fpkjWarper.FpItem.RequestId }, tran);
                        // Upsert: Execute returns the affected row count, so 0 means no main row
                        // exists yet for this RequestId and one is inserted.
                        if (conn.Execute(updateFpSql, fpkjWarper.FpItem, tran) == 0)
                        {
                            conn.Execute(insertFpSql, fpkjWarper.FpItem, tran);
                        }
                        foreach (Ifpkj_mx mx in fpkjWarper.FpFyxms)
                        {
                            conn.Execute(insertSqlMx, mx, tran);
                        }
                        // If any statement throws before this point, disposing the uncommitted
                        // transaction rolls it back, so the main row and its details are saved
                        // together or not at all.
                        tran.Commit();
                    }
                }
            }
            // Reaching here means the commit succeeded; failures surface as exceptions, not as
            // false.
            return true;
        }

        /// <summary>
        /// 更新开票请求
        /// </summary>
        public void UpdateRequestKp(SingleFpkjWarper fpkjWarper)
        {
            // Without this guard, AddRequestKp would dereference FpItem when it builds the delete
            // parameters.
            if (fpkjWarper == null || fpkjWarper.FpItem == null)
            {
                return;
            }
            AddRequestKp(fpkjWarper);
        }

        /// <summary>
        /// 保存开票结果
        /// </summary>
        public void UpdateFp(FPKJReply fpkjReply, SkpKpWarper skpKp)
        {
            if (fpkjReply == null)
            {
                return;
            }
            DateTime kprqsj;
            object kprqsjValue = null;
            // A 14-digit kprq gives a full timestamp and an 8-digit one gives midnight of that
            // day; anything else, including null, leaves kprqsjValue null.
            if (DateTime.TryParseExact(fpkjReply.kprq ?? "", new[] { "yyyyMMddHHmmss", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out kprqsj))
            {
                kprqsjValue = kprqsj;
            }
            // ifnull(@kprqsj,kprqsj) keeps the stored kprqsj when the reply's date could not be
            // parsed, while kprq itself is always overwritten with the raw reply text.
            string sql = string.Format("update T_Fpkj{0} set fpdm=@fpdm,fphm=@fphm,kprq=@kprq,kprqsj=ifnull(@kprqsj,kprqsj),jym=@jym,returncode=@returncode,returnmsg=@returnmsg where RequestId=@RequestId", fplxdm);
            lock (SQLiteHelper.LockerHelper)
            {
                using (IDbConnection conn = new SQLiteConnection(ConStr))
                {
                    conn.Open();
                    // Empty fpdm or fphm is written as NULL rather than an empty string; the row
                    // is matched by the RequestId of the submitted request, not by a field of the
                    // reply.
                    conn.Execute(sql, new
                    {
                        fpdm = string.IsNullOrEmpty(fpkjReply.fpdm) ? null : fpkjReply.fpdm,
                        fphm = string.IsNullOrEmpty(fpkjReply.fphm) ? null : fpkjReply.fphm,
                        kprq = fpkjReply.kprq,
                        kprqsj = kprqsjValue,
                        jym = fpkjReply.jym,
                        returncode = fpkjReply.returncode,
                        returnmsg = fpkjReply.returnmsg,
                        RequestId = skpKp.RequestSkpKp.RequestSubmitSkpKp.RequestId
                    });
                }
            }
        }

        /// <summary>
        /// Returns null for any code other than 004, 007 and 026, so callers must check the result.
        /// </summary>
        public static FpBusinessBase GetFpBussiness(string value)
        {
            switch (value)
            {
                case "004":
                    return new Fp004Business();
                case "007":
                    return new Fp007Business();
                case "026":
                    return new Fp026Business();
            }
            return null;
        }

        /// <summary>
        /// 开票结果类型：0全部 1已开具 其它未开具
        /// </summary>
        public static List<ComBoxMode> GetKpResultTypes()
        {
            // The values are the codes "0", "1" and "2" that callers receive from the combo box.
            return new List<ComBoxMode>
            {
                new ComBoxMode("全部", "0"),
                new ComBoxMode("开票成功", "1"),
                new ComBoxMode("开票失败", "2")
            };
        }

        /// <summary>
        /// 删除超过保留天数的开票请求
        /// </summary>
        public static void DeleteDataOverKeepDay()
        {
            ImportInvoiceConfigMode config = ImportInvoicePluginHost.GetSingleton().SystemConfig;
            // The purge is skipped when data is set to be kept, or when the database file does not
            // exist, so no connection is opened in that case.
            if (config.IsAwayKeepData || !File.Exists(IskpParamConfig.PresonSqliteFilePath))
            {
                return;
            }
            // Cutoff is now minus KeepDataMaxDay days, formatted as text; for example, with 30 it
            // is the moment 30 days ago, and requests with an older RequestTime are deleted.
            string time = DateTime.Now.AddDays(-config.KeepDataMaxDay).ToString("yyyy-MM-dd HH:mm:ss");
            lock (SQLiteHelper.LockerHelper)
            {
                using (IDbConnection conn = new SQLiteConnection(ConStr))
                {
                    conn.Open();
                    foreach (string t in new[] { "004", "007", "026" })
                    {
                        // Detail rows go first because their subquery reads RequestId from the
                        // main table; deleting the main rows first would leave the details
                        // unmatched. These deletes run without a transaction.
                        conn.Execute(string.Format("delete from T_Fpkj{0}_mx where RequestId in (select RequestId from T_Fpkj{0} where RequestTime<@time)", t), new { time });
                        conn.Execute(string.Format("delete from T_Fpkj{0} where RequestTime<@time", t), new { time });
                    }
                }
            }
        }

        /// <summary>
        /// 加载商品编码表
        /// </summary>
        public static void LoadSbbmDic()
        {
            if (!File.Exists(IskpParamConfig.Spbm13File))
            {
                return;
            }
            // A missing file or a null table returns early and leaves the previously loaded codes
            // in place.
            DataTable dt = ExcleHelper.ExcelToDataTable(IskpParamConfig.Spbm13File, null, true);
            if (dt == null)
            {
                return;
            }
            // The list and the dictionary are cleared together and refilled in the same loop, so
            // they stay in step.
            FpKjConst.Spbms.Clear();
            FpKjConst.SpbmDics.Clear();
            foreach (DataRow row in dt.Rows)
            {
                SpbmMode spbm = new SpbmMode
                {
                    spbm = row["spbm"].ToString().Trim(),
                    spmc = row["spmc"].ToString().Trim(),
                    sm = row["sm"].ToString().Trim(),
                    sl = row["sl"].ToString().Trim(),
                    kpbz = row["kpbz"].ToString().Trim()
                };
                // Rows with an empty code are skipped, and when a code repeats only its first row
                // is kept, so Add never throws on a duplicate key.
                if (string.IsNullOrEmpty(spbm.spbm) || FpKjConst.SpbmDics.ContainsKey(spbm.spbm))
                {
                    continue;
                }
                FpKjConst.Spbms.Add(spbm);
                FpKjConst.SpbmDics.Add(spbm.spbm, spbm);
            }
        }
    }
}
