/*
 * Serves electronic invoices with type code 026 from two sources. The tax device is queried live
 * by date range and filtered in memory. A local SQLite store keeps issuing requests in T_Fpkj026
 * and T_Fpkj026_mx, accessed through Dapper with a new connection per call. The constructor builds
 * the insert and update SQL from the shared column lists. AddSkpKpRquest decodes request XML, tags
 * the header and lines with the request id and stores them. Request026Kp turns stored wrappers
 * into device submission requests. UpdateRequestKp rewrites a stored row under a shared lock.
 */
using Dapper;
using SellaVia.Common.Util.Mode;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SellaVia.ImportInvoiceLauncher.Bll
{
    /// <summary>
    /// 电子发票(026) 业务处理层
    /// </summary>
    public class Fp026Business : FpBusinessBase
    {
        /// <summary>
        /// Each name is both a table column and a Dapper parameter, so it must match a T_Fpkj026
        /// property name.
        /// </summary>
        private const string Columns = "Id,yylxdm,fplxdm,fpdm,fphm,fpzt,scbz,kprq,kpsj,kprqsj,tspz,skpbh,skm,ewmLen,jym,xhdwsbh,xhdwmc,xhdwdzdh,xhdwyhzh,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,bmbbbh,hsslbs,zhsl,hjje,hjse,jshj,bz,skr,fhr,kpr,jmbbh,zyspmc,spsm,qdbz,ssyf,kpjh,tzdbh,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje,sftb,tbsj,VersionCode,nsrsbh,returncode,returnmsg,RequestTime,RequestId,kplx,zsfs,kpzdbs,kce,kzzz1,kzzz2,jqbh,tel,email,tsjg,tsjgxx,pdfKey,pdf_item_key";
        private const string MxColumns = "Id,fp_Id,fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,kcje,sl,se,hsbz,spbm,zxbm,yhzcbs,slbs,zzstsgl,sftb,tbsj,VersionCode,qdbz,RequestId";

        public Fp026Business()
        {
            fplxdm = "026";
            // Replace turns "Id,yylxdm" into "Id,@yylxdm", and the "@" in the format string
            // supplies the first prefix. The result is "@Id,@yylxdm".
            insertFpSql = string.Format("insert into T_Fpkj026 ({0})VALUES (@{1})", Columns, Columns.Replace(",", ",@"));
            // Produces "Id=@Id,yylxdm=@yylxdm,...", which updates every column of the row matching
            // the request id.
            updateFpSql = "update T_Fpkj026 set " + string.Join(",", Columns.Split(',').Select(c => c + "=@" + c)) + " where RequestId=@RequestId";
            insertSqlMx = string.Format("insert into T_Fpkj026_mx ({0})VALUES (@{1})", MxColumns, MxColumns.Replace(",", ",@"));
        }

        public override List<ComBoxMode> GetInvoiceTypes()
        {
            return new List<ComBoxMode> { new ComBoxMode("电子发票", "026") };
        }

        public override List<string> GetFpViewConfig()
        {
            // The three strings align position by position: headers, bound property names and
            // column widths, eight entries each.
            return new List<string>() { "发票类型|发票状态|发票代码|发票号码|合计金额|合计税额|开票机号|开票日期", "fplxdmmc|fpzt_dis|fpdm|fphm|hjje|hjse|kpjh|kprqsj", "93|100|81|100|120|100|79|200" };
        }

        public override List<string> GetFpMxViewConfig()
        {
            // The detail grid layout is reused from Fp004Business.
            return new Fp004Business().GetFpMxViewConfig();
        }

        public override List<string> GetFpKjViewConfig()
        {
            // Same layout as above, with ten aligned entries per string.
            return new List<string>() { "订单号|提示信息|发票代码|发票号码|合计金额|合计税额|提交开票时间|开票日期|开票结果码|推送结果", "RequestId|returnmsg|fpdm|fphm|hjje|hjse|RequestTime|kprqsj|returncode|tsjgxx", "157|233|100|100|80|80|143|100|102|150" };
        }

        private static List<SingleFpQueryWarper> QueryDevice(DateTime startTime, DateTime endTime, string fplxdm)
        {
            // The device identity and passwords come from the current login's registration record.
            T_RegSkpxx skpxx = ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx;
            string reply = AccessSkpHelper.GetFpxx2(skpxx.nsrsbh, skpxx.skpbh, fplxdm, startTime, endTime, skpxx.skpkl, skpxx.keypwd, 54428800);
            // The raw device reply is parsed into one wrapper per invoice, each holding the header
            // in FpItem and its lines in FpFyxms.
            return Fp026SkpHelper.MutilFpQuery(reply).FpWarpers;
        }

        /// <summary>
        /// 税控盘上的发票明细
        /// </summary>
        public override IEnumerable<IBaseVFpMx> QueryV_Fpmx(DateTime startTime, DateTime endTime, string fplxdm, string fphm, bool isSelectFeiPiao, string conStr)
        {
            List<V_026FpMx> list = new List<V_026FpMx>();
            foreach (SingleFpQueryWarper item in QueryDevice(startTime, endTime, fplxdm))
            {
                T_Fp026 fp = (T_Fp026)item.FpItem;
                // Substring match: fphm "123" keeps "00012345". A null invoice number is treated
                // as empty and is dropped whenever a filter is given.
                if (!string.IsNullOrEmpty(fphm) && (fp.fphm ?? "").IndexOf(fphm) < 0)
                {
                    continue;
                }
                // Statuses 2, 3 and 4 are excluded unless isSelectFeiPiao is true.
                if (!isSelectFeiPiao && (fp.fpzt == "4" || fp.fpzt == "3" || fp.fpzt == "2"))
                {
                    continue;
                }
                // One output row is produced per line, with header fields repeated. An invoice
                // with no lines adds nothing.
                foreach (Ifp_mx m in item.FpFyxms)
                {
                    T_Fp026_mx mx = (T_Fp026_mx)m;
                    list.Add(new V_026FpMx
                    {
                        fplxdm = "026", fpdm = fp.fpdm, fphm = fp.fphm, kpjh = fp.kpjh, ghdwmc = fp.ghdwmc, ghdwsbh = fp.ghdwsbh,
                        ghdwdzdh = fp.ghdwdzdh, ghdwyhzh = fp.ghdwyhzh, kprqsj = fp.kprqsj, ssyf = fp.ssyf, hjje = fp.hjje, qdbz = fp.qdbz,
                        fpzt = fp.fpzt, kpr = fp.kpr, skr = fp.skr, fhr = fp.fhr, spmc = mx.spmc, spsm = mx.spsm, ggxh = mx.ggxh, dw = mx.dw,
                        spsl = mx.spsl, dj = mx.dj, je = mx.je, kcje = mx.kcje, sl = mx.sl, se = mx.se, hsbz = mx.hsbz, spbm = mx.spbm,
                        yhzcbs = mx.yhzcbs, slbs = mx.slbs, zzstsgl = mx.zzstsgl
                    });
                }
            }
            return list;
        }

        /// <summary>
        /// 税控盘上的发票
        /// </summary>
        public override IEnumerable<IVBaseVFp> QueryV_Fpcx(DateTime startTime, DateTime endTime, string fplxdm, string fpzt, string fphm, string conStr, string qdbz, string fpdm)
        {
            List<V_FpkpTs026> list = new List<V_FpkpTs026>();
            foreach (SingleFpQueryWarper item in QueryDevice(startTime, endTime, fplxdm))
            {
                T_Fp026 fp = (T_Fp026)item.FpItem;
                list.Add(new V_FpkpTs026
                {
                    fplxdm = fp.fplxdm, fpdm = fp.fpdm, fphm = fp.fphm, kpjh = fp.kpjh, kprqsj = fp.kprqsj, hjje = fp.hjje,
                    hjse = fp.hjse, jshj = fp.jshj, fpzt = fp.fpzt, qdbz = fp.qdbz
                });
            }
            // "2,3,4" keeps those three statuses, "-1" keeps all, and any other value must match
            // exactly.
            if (fpzt == "2,3,4")
            {
                list = list.FindAll(p => p.fpzt == "4" || p.fpzt == "3" || p.fpzt == "2");
            }
            else if (fpzt != "-1")
            {
                list = list.FindAll(p => p.fpzt == fpzt);
            }
            if (!string.IsNullOrEmpty(fphm))
            {
                // Exact match here, unlike the substring match in QueryV_Fpmx.
                list = list.FindAll(p => p.fphm == fphm);
            }
            // "-1" disables this filter. Each filter narrows the result of the previous one.
            if (qdbz != "-1")
            {
                list = list.FindAll(p => p.qdbz == qdbz);
            }
            if (!string.IsNullOrWhiteSpace(fpdm))
            {
                list = list.FindAll(p => p.fpdm == fpdm);
            }
            return list;
        }

        public static T_Fpkj026 QueryFp(string requestId)
        {
            using (IDbConnection conn = new SQLiteConnection(ConStr))
            {
                // A null id binds as an empty string, so it matches only rows whose RequestId is
                // empty.
                return conn.QueryFirstOrDefault<T_Fpkj026>("select * from T_Fpkj026 where RequestId=@requestId", new { requestId = requestId ?? "" });
            }
        }

        /// <summary>
        /// 按发票号码、代码查询（推送时新增的记录 Id 为 fpdm_fphm）
        /// </summary>
        public static T_Fpkj026 QueryFp(string fphm, string fpdm)
        {
            using (IDbConnection conn = new SQLiteConnection(ConStr))
            {
                // Matches either the code and number pair or the composite Id. For example, fpdm
                // "X" and fphm "Y" also look up Id "X_Y".
                return conn.QueryFirstOrDefault<T_Fpkj026>("select * from T_Fpkj026 where (fpdm=@fpdm and fphm=@fphm) or Id=@Id", new { fpdm, fphm, Id = fpdm + "_" + fphm });
            }
        }

        public override V_FpkpTs026 QueryFpByRequestId(string requestId)
        {
            using (IDbConnection conn = new SQLiteConnection(ConStr))
            {
                return conn.QueryFirstOrDefault<V_FpkpTs026>("select * from T_Fpkj026 where RequestId=@requestId", new { requestId = requestId ?? "" });
            }
        }

        public static SingleFpkjWarper QueryBaseFpWarper(string requestId)
        {
            SingleFpkjWarper warper = new SingleFpkjWarper();
            using (IDbConnection conn = new SQLiteConnection(ConStr))
            {
                // FpItem is null when no header matches, but lines are still loaded by the same
                // RequestId.
                warper.FpItem = conn.QueryFirstOrDefault<T_Fpkj026>("select * from T_Fpkj026 where RequestId=@requestId", new { requestId = requestId ?? "" });
                warper.FpFyxms.AddRange(conn.Query<T_Fpkj026_mx>("select * from T_Fpkj026_mx where RequestId=@requestId", new { requestId = requestId ?? "" }));
            }
            return warper;
        }

        /// <summary>
        /// 开票过程 查询
        /// </summary>
        public override List<V_FpkpTs026> QueryRequestKp(DateTime startTime, DateTime endTime, string kpjglx, string requestId, string skpbh, string qdbz, string fpdm, string fphm)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Times are bound as "yyyy-MM-dd HH:mm:ss" text, which sorts in time order. The range
            // therefore holds when stored RequestTime values use the same format.
            string sql = "select * from T_Fpkj026 where RequestTime>=@start and RequestTime<=@end";
            parameters.Add("start", startTime.ToString("yyyy-MM-dd HH:mm:ss"));
            parameters.Add("end", endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // "1" keeps rows that have an invoice code, "0" keeps all rows, and any other value
            // keeps rows without one.
            if (kpjglx == "1")
            {
                sql += " and fpdm is not null";
            }
            else if (kpjglx != "0")
            {
                sql += " and fpdm is null";
            }
            if (!string.IsNullOrEmpty(requestId))
            {
                sql += " and RequestId=@RequestId";
                parameters.Add("RequestId", requestId);
            }
            // A null qdbz is not "-1", so it adds a filter on the empty string.
            if (qdbz != "-1")
            {
                sql += " and qdbz=@qdbz";
                parameters.Add("qdbz", qdbz ?? "");
            }
            if (!string.IsNullOrWhiteSpace(fpdm))
            {
                sql += " and fpdm=@fpdm";
                parameters.Add("fpdm", fpdm);
            }
            if (!string.IsNullOrWhiteSpace(fphm))
            {
                sql += " and fphm=@fphm";
                parameters.Add("fphm", fphm);
            }
            // The device number is always applied, with null bound as an empty string. The newest
            // requests come first.
            sql += " and skpbh=@skpbh order by RequestTime desc";
            parameters.Add("skpbh", skpbh ?? "");
            using (IDbConnection conn = new SQLiteConnection(ConStr))
            {
                return conn.Query<V_FpkpTs026>(sql, parameters).ToList();
            }
        }

        public override bool AddSkpKpRquest(string xml, string requestId, out SingleFpkjWarper baseFpkjWarper, Fp026PushInforMode pushInfor)
        {
            baseFpkjWarper = Fp026SkpHelper.DecodeKp(xml);
            T_Fpkj026 fpkj = baseFpkjWarper.FpItem as T_Fpkj026;
            // Anything that is not a T_Fpkj026 header aborts with the offending XML in the
            // message.
            if (fpkj == null)
            {
                throw new Exception("开票xml格式有误：" + xml);
            }
            // The header and each line share the request id, which is how QueryBaseFpWarper and
            // the detail table link them.
            fpkj.RequestId = requestId;
            if (pushInfor != null)
            {
                fpkj.tel = pushInfor.tel;
                fpkj.email = pushInfor.email;
            }
            foreach (Ifpkj_mx mx in baseFpkjWarper.FpFyxms)
            {
                mx.RequestId = requestId;
            }
            return AddRequestKp(baseFpkjWarper);
        }

        /// <summary>
        /// 推送时补录的发票记录
        /// </summary>
        public bool AddRequestKp(T_Fpkj026 fpkj)
        {
            // Wraps a header-only record, so no detail lines are stored.
            return AddRequestKp(new SingleFpkjWarper(fpkj));
        }

        /// <summary>
        /// 更新发票推送状态
        /// </summary>
        public static void UpdateRequestKp(T_Fpkj026 fpkj)
        {
            // Rows without a RequestId are matched by Id instead, so the same full-column update
            // serves both kinds of record.
            string sql = "update T_Fpkj026 set " + string.Join(",", Columns.Split(',').Select(c => c + "=@" + c)) + (string.IsNullOrEmpty(fpkj.RequestId) ? " where Id=@Id" : " where RequestId=@RequestId");
            // Writes that take SQLiteHelper.LockerHelper are serialized with this one within the
            // process.
            lock (SQLiteHelper.LockerHelper)
            {
                using (IDbConnection conn = new SQLiteConnection(ConStr))
                {
                    conn.Execute(sql, fpkj);
                }
            }
        }

        /// <summary>
        /// 组装开票请求：蓝字发票，销方名称取当前税控盘；isHsslbs 为 false 时按不含税开具
        /// </summary>
        public static List<SkpKpWarper> Request026Kp(List<SingleFpkjWarper> fpkjWarpers, bool isHsslbs)
        {
            List<SkpKpWarper> result = new List<SkpKpWarper>();
            T_RegSkpxx skpxx = ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx;
            foreach (SingleFpkjWarper fpKjWarper in fpkjWarpers)
            {
                T_Fpkj026 fpkj = (T_Fpkj026)fpKjWarper.FpItem;
                // The caller's stored objects are changed in place. kplx is set to "0", and hsslbs
                // is forced to "0" only when isHsslbs is false.
                fpkj.kplx = "0";
                if (!isHsslbs)
                {
                    fpkj.hsslbs = "0";
                }
                // The seller name is replaced with the current device's taxpayer name before the
                // XML is built.
                fpkj.xhdwmc = skpxx.nsrmc;
                SkpKpWarper skpKpInfo = new SkpKpWarper();
                // The XML is built after the field changes above, so it carries the new kplx,
                // hsslbs and seller name.
                skpKpInfo.RequestSkpKp.RequestXml = fpkj.NewXML(skpxx, fpKjWarper.FpFyxms);
                skpKpInfo.RequestSkpKp.RequestSubmitSkpKp = new RequestSubmitSkpKpMode();
                skpKpInfo.RequestSkpKp.RequestSubmitSkpKp.Nsrsbh = skpxx.nsrsbh;
                skpKpInfo.RequestSkpKp.RequestSubmitSkpKp.Skpbh = skpxx.skpbh;
                skpKpInfo.RequestSkpKp.RequestSubmitSkpKp.Fplxdm = "026";
                skpKpInfo.RequestSkpKp.RequestSubmitSkpKp.RequestId = fpkj.RequestId;
                // Phone and email go into the push information rather than the submission request.
                skpKpInfo.Fp026PushInfor.tel = fpkj.tel;
                skpKpInfo.Fp026PushInfor.email = fpkj.email;
                result.Add(skpKpInfo);
            }
            return result;
        }
    }
}
