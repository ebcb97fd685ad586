/*
 * Serves invoice lookups for code "004", code "007" and the combined code "004007" behind one
 * FpBusinessBase. The combined code is answered here by building SQL against a view named from the
 * code and mapping rows to the 004 view types. Requests for "004" or "007" are handed to the
 * Fp004Business or Fp007Business held in fields. Both grid column settings are taken from the 004
 * handler. Unsynced-invoice queries are not served by this type; SyncDbFpToServedrBussiness uses
 * the per-code handlers for that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SellaVia.Common.Util.Mode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.SdkCore;
using SellaVia.Common.Util;
using System.Data;
using System.Data.SQLite;
using Dapper;

namespace SellaVia.Cszs.Business.InvoiceManagement
{
    /// <summary>
    /// 专用发票0B4与正式发票0B7的查询有些类似，存在一定的冗余，将这两种类似的代码写一个通用类来实现。
    /// </summary>
    public class Fp004007Business : FpBusinessBase
    {
        /// <summary>
        /// 通过组合的方式将0B4,0B7的业务类加入进来，在后面运用到0B4,0B7这两种发票的方式里面，将直接调用这两个类的接口，这样不用为他们分别实现代码
        /// </summary>
        private Fp004Business fp004Business = new Fp004Business("004");
        /// <summary>
        /// Both helpers are built with fixed codes, so their codes do not depend on the one passed
        /// to this instance's constructor.
        /// </summary>
        private Fp007Business fp007Business = new Fp007Business("007");

        public Fp004007Business(string _fplxdm)
            : base(_fplxdm)
        { }

        /// <summary>
        /// The combined list and both single-code lists share the 004 captions, field names and
        /// widths.
        /// </summary>
        public override List<string> GetFpViewConfig()
        {
            return fp004Business.GetFpViewConfig();
        }

        public override List<string> GetFpMxViewConfig()
        {
            return fp004Business.GetFpMxViewConfig();
        }

        /// <summary>
        /// The combined entry is listed first, and its value "004007" is the code that QueryV_Fpcx
        /// and QueryV_Fpmx answer themselves instead of delegating.
        /// </summary>
        public override List<ComBoxMode> GetInvoiceTypes()
        {
            var result = new List<ComBoxMode>();
            result.Add(new ComBoxMode("专普发票", "004007"));
            result.Add(new ComBoxMode("专用发票", "004"));
            result.Add(new ComBoxMode("普通发票", "007"));
            return result;
        }

        /// <summary>
        /// The view name is "V_Fp" plus the code. Both time bounds are inclusive and compared as
        /// text; the zero-padded "yyyy-MM-dd HH:mm:ss" form runs from year down to second, so text
        /// order matches time order.
        /// </summary>
        public override string GetQueryV_FpmxSql(DateTime startTime, DateTime endTime, string fplxdm, string fphm, bool isSelectFeiPiao)
        {
            string viewName = "V_Fp" + fplxdm + "mx";
            string sql;
            sql = string.Format("select * from {0}  where  kprqsj>='{1}' and kprqsj<='{2}' ", viewName, startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // When isSelectFeiPiao is false, rows whose fpzt is "2", "3" or "4" are left out; when
            // it is true, no status filter is added.
            if (!isSelectFeiPiao)
            {
                sql += string.Format(" and (fpzt <> '{0}' and fpzt <>'{1}' and fpzt <>'{2}')", "4", "3", "2");
            }
            if (!string.IsNullOrEmpty(fphm))
            {
                sql += string.Format(" and fphm ='{0}' ", EscapeSqlText(fphm));
            }
            return sql;
        }

        public override string GetQueryV_FpcxSql(DateTime startTime, DateTime endTime, string fplxdm, string fpzt, string fphm)
        {
            string viewName = "V_Fp" + fplxdm;
            string sql;
            sql = string.Format("select * from {0}  where  kprqsj>='{1}' and kprqsj<='{2}' ", viewName, startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // fpzt must be exactly "2,3,4", with no spaces, to select those three statuses, and
            // "-1" adds no status filter. Any other value is matched as one literal, and a null
            // fpzt becomes fpzt ='' because EscapeSqlText keeps null and string.Format prints it
            // as empty.
            if (fpzt == "2,3,4")
            {
                sql += string.Format(" and (fpzt ={0} or fpzt ={1} or fpzt={2})", "4", "3", "2");
            }
            else if (fpzt != "-1")
            {
                sql += string.Format(" and fpzt ='{0}' ", EscapeSqlText(fpzt));
            }
            if (!string.IsNullOrEmpty(fphm))
            {
                sql += string.Format(" and fphm ='{0}' ", EscapeSqlText(fphm));
            }
            return sql;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one SQL string literal, e.g. ab'c
        /// becomes ab''c; null is returned as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// For "004007" the SQL is run here on a new SQLite connection and rows map to V_004Fp.
        /// Dapper buffers rows by default, so they are read before the using block closes the
        /// connection. "004" and "007" are delegated and copied into a list, and any other code
        /// returns null.
        /// </summary>
        public override IEnumerable<IVBaseVFp> QueryV_Fpcx(DateTime startTime, DateTime endTime, string fplxdm, string fpzt, string fphm, string conStr)
        {
            List<IVBaseVFp> result = null;

            if (fplxdm == "004007")
            {
                var sql = this.GetQueryV_FpcxSql(startTime, endTime, fplxdm, fpzt, fphm);
                using (IDbConnection conn = new SQLiteConnection(conStr))
                {
                    conn.Open();
                    return conn.Query<V_004Fp>(sql);
                }

            }
            else {
                if (fplxdm == "004")
                {
                    result = fp004Business.QueryV_Fpcx(startTime, endTime, fplxdm, fpzt, fphm, conStr).ToList();
                }
                else if (fplxdm == "007")
                {
                    result = fp007Business.QueryV_Fpcx(startTime, endTime, fplxdm, fpzt, fphm, conStr).ToList();
                }
                return result;
            }

        }

        /// <summary>
        /// Same dispatch as QueryV_Fpcx for detail rows. "004007" reads V_Fp004007mx into
        /// V_004Fpmx, "004" and "007" delegate, and any other code gives null.
        /// </summary>
        public override IEnumerable<IBaseVFpMx> QueryV_Fpmx(DateTime startTime, DateTime endTime, string fplxdm, string fphm, bool isSelectFeiPiao, string conStr)
        {
            List<IBaseVFpMx> result = null;

            if (fplxdm == "004007")
            {
                var sql = this.GetQueryV_FpmxSql(startTime, endTime, fplxdm, fphm, isSelectFeiPiao);
                using (IDbConnection conn = new SQLiteConnection(conStr))
                {
                    conn.Open();
                    return conn.Query<V_004Fpmx>(sql);
                }

            }
            else
            {
                if (fplxdm == "004")
                {
                    result = fp004Business.QueryV_Fpmx(startTime, endTime, fplxdm, fphm, isSelectFeiPiao, conStr).ToList();
                }
                else if (fplxdm == "007")
                {
                    result = fp007Business.QueryV_Fpmx(startTime, endTime, fplxdm, fphm, isSelectFeiPiao, conStr).ToList();
                }
                return result;
            }
        }

        /// <summary>
        /// This method and QueryUnSysFpMx throw on every call; SyncDbFpToServedrBussiness reads
        /// unsynced 004 and 007 invoices through Fp004Business and Fp007Business directly.
        /// </summary>
        public override IEnumerable<Ifp> QueryUnSysFp(string connStr)
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<Ifp_mx> QueryUnSysFpMx(string connStr, string fpid)
        {
            throw new NotSupportedException();
        }
    }
}
