/*
 * Handles the 004 invoice type by filling the base class's SQL templates and answering its view,
 * query and invoicing calls. The view-config methods return pipe-delimited strings for headers,
 * property names and column widths. QueryV_Fpmx and QueryV_Fpcx fetch invoices from the device
 * through AccessSkpHelper.GetFpxx2, decode them with Fp004SkpHelper and filter the results in
 * memory. QueryFp, QueryFpByRequestId, QueryBaseFpWarper and QueryRequestKp read the local SQLite
 * file at IskpParamConfig.PresonSqliteFilePath. AddSkpKpRquest decodes a request XML, stamps its
 * RequestId on the header and every line, and stores it; Request004Kp turns stored wrappers into
 * submission objects. The device queries and Request004Kp read
 * ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx, so a device login must exist before
 * they run.
 */
using Dapper;
using SellaVia.Common.Util.Mode;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SellaVia.ImportInvoiceLauncher.Bll
{
    public class Fp004Business : FpBusinessBase
    {
        public Fp004Business()
        {
            // QueryRequestKp formats this value into its table name, so T_Fpkj{0} becomes
            // T_Fpkj004.
            fplxdm = "004";
            insertFpSql = "insert into T_Fpkj004 (Id,yylxdm,fplxdm,fpdm,fphm,fpzt,scbz,kprq,kpsj,kprqsj,tspz,skpbh,skm,ewmLen,jym,xhdwsbh,xhdwmc,xhdwdzdh,xhdwyhzh,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,bmbbbh,hsslbs,zhsl,hjje,hjse,jshj,bz,skr,fhr,kpr,jmbbh,zyspmc,spsm,qdbz,ssyf,kpjh,tzdbh,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje,sftb,tbsj,VersionCode,nsrsbh,returncode,returnmsg,RequestTime,RequestId,kplx,zsfs,kpzdbs,kce,kzzz1,kzzz2)VALUES (@Id,@yylxdm,@fplxdm,@fpdm,@fphm,@fpzt,@scbz,@kprq,@kpsj,@kprqsj,@tspz,@skpbh,@skm,@ewmLen,@jym,@xhdwsbh,@xhdwmc,@xhdwdzdh,@xhdwyhzh,@ghdwsbh,@ghdwmc,@ghdwdzdh,@ghdwyhzh,@bmbbbh,@hsslbs,@zhsl,@hjje,@hjse,@jshj,@bz,@skr,@fhr,@kpr,@jmbbh,@zyspmc,@spsm,@qdbz,@ssyf,@kpjh,@tzdbh,@yfpdm,@yfphm,@zfrq,@zfr,@qmcs,@qmz,@ykfsje,@sftb,@tbsj,@VersionCode,@nsrsbh,@returncode,@returnmsg,@RequestTime,@RequestId,@kplx,@zsfs,@kpzdbs,@kce,@kzzz1,@kzzz2)";
            // The where clause matches on RequestId, so every header row with that RequestId gets
            // the same values.
            updateFpSql = "update T_Fpkj004 set Id=@Id,yylxdm=@yylxdm,fplxdm=@fplxdm,fpdm=@fpdm,fphm=@fphm,fpzt=@fpzt,scbz=@scbz,kprq=@kprq,kpsj=@kpsj,kprqsj=@kprqsj,tspz=@tspz,skpbh=@skpbh,skm=@skm,ewmLen=@ewmLen,jym=@jym,xhdwsbh=@xhdwsbh,xhdwmc=@xhdwmc,xhdwdzdh=@xhdwdzdh,xhdwyhzh=@xhdwyhzh,ghdwsbh=@ghdwsbh,ghdwmc=@ghdwmc,ghdwdzdh=@ghdwdzdh,ghdwyhzh=@ghdwyhzh,bmbbbh=@bmbbbh,hsslbs=@hsslbs,zhsl=@zhsl,hjje=@hjje,hjse=@hjse,jshj=@jshj,bz=@bz,skr=@skr,fhr=@fhr,kpr=@kpr,jmbbh=@jmbbh,zyspmc=@zyspmc,spsm=@spsm,qdbz=@qdbz,ssyf=@ssyf,kpjh=@kpjh,tzdbh=@tzdbh,yfpdm=@yfpdm,yfphm=@yfphm,zfrq=@zfrq,zfr=@zfr,qmcs=@qmcs,qmz=@qmz,ykfsje=@ykfsje,sftb=@sftb,tbsj=@tbsj,VersionCode=@VersionCode,nsrsbh=@nsrsbh,returncode=@returncode,returnmsg=@returnmsg ,RequestTime =@RequestTime ,kplx=@kplx,zsfs=@zsfs,kpzdbs=@kpzdbs,kce=@kce,kzzz1=@kzzz1,kzzz2=@kzzz2 where RequestId=@RequestId";

            insertSqlMx = " insert into T_Fpkj004_mx (Id,fp_Id,fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,kcje,sl,se,hsbz,spbm,zxbm,yhzcbs,slbs,zzstsgl,sftb,tbsj,VersionCode,qdbz,RequestId)VALUES (@Id,@fp_Id,@fphxz,@spmc,@spsm,@ggxh,@dw,@spsl,@dj,@je,@kcje,@sl,@se,@hsbz,@spbm,@zxbm,@yhzcbs,@slbs,@zzstsgl,@sftb,@tbsj,@VersionCode,@qdbz,@RequestId )";
            // The where clause matches on RequestId, which AddSkpKpRquest gives to every line of
            // one request, so this statement writes the same values to each line row of that
            // request.
            updateSqlMx = "update T_Fpkj004_mx set Id=@Id,fp_Id=@fp_Id,fphxz=@fphxz,spmc=@spmc,spsm=@spsm,ggxh=@ggxh,dw=@dw,spsl=@spsl,dj=@dj,je=@je,kcje=@kcje,sl=@sl,se=@se,hsbz=@hsbz,spbm=@spbm,zxbm=@zxbm,yhzcbs=@yhzcbs,slbs=@slbs,zzstsgl=@zzstsgl,sftb=@sftb,tbsj=@tbsj,VersionCode=@VersionCode,qdbz=@qdbz, Id=@Id where RequestId =@RequestId ";
        }

        #region 发票基本信息

        /// <summary>
        /// 可选的发票类型
        /// </summary>
        /// <returns></returns>
        public override List<ComBoxMode> GetInvoiceTypes()
        {
            // Only one option is offered, whose value "004" matches fplxdm.
            List<ComBoxMode> invoiceTypes = new List<ComBoxMode>();
            invoiceTypes.Add(new ComBoxMode("专用发票", "004"));
            return invoiceTypes;
        }

        #endregion 发票基本信息

        public override List<string> GetFpViewConfig()
        {
            // The three strings line up by position after splitting on '|': header text, the
            // property each column binds to, and its width, with eight entries in each.
            return new List<string>() { "发票类型|发票状态|发票代码|发票号码|合计金额|合计税额|开票机号|开票日期", "fplxdmmc|fpzt_dis|fpdm|fphm|hjje|hjse|kpjh|kprqsj", "93|100|81|100|120|100|79|200" };
        }

        public override List<string> GetFpMxViewConfig()
        {
            // The three strings line up by position in the same way as GetFpViewConfig, with 34
            // entries each: header, property, width.
            return new List<string>() { "发票类型代码|发票代码|发票号码|开票机号|购货单位名称|购货单位识别号|购货单位地址电话|购货单位银行帐号|开票日期|所属月份|合计金额|合计税额|开票人|收款人|复核人|发票状态|清单标志|作废日期|商品名称|商品税目|规格型号|单位|商品数量|单价|金额|扣除金额|税率|税额|含税标志|商品编码|纳税人自行编码|优惠政策标识|0税率标识|增值税特殊管理", "fplxdmmc|fpdm|fphm|kpjh|ghdwmc|ghdwsbh|ghdwdzdh|ghdwyhzh|kprqsj|ssyf|hjje|hjse|kpr|skr|fhr|fpzt_dis|qdbz_dis|zfrq_dis|spmc|spsm|ggxh|dw|spsl|dj|je|kcje|sl|se|hsbz|spbm|zxbm|yhzcbs|slbs|zzstsgl", "103|86|81|82|183|124|120|134|100|78|79|79|77|58|73|141|79|85|82|83|83|56|79|129|100|89|59|57|85|122|100|100|100|100" };
        }

        /// <summary>
        /// 按时间查询客户端发票明细
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public override IEnumerable<IBaseVFpMx> QueryV_Fpmx(DateTime startTime, DateTime endTime, string fplxdm, string fphm, bool isSelectFeiPiao, string conStr)
        {
            T_RegSkpxx skpxx = ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx;
            // Uses the fplxdm argument, not the field set in the constructor, along with the
            // logged-in device's credentials and a fixed numeric argument.
            string rerurn = AccessSkpHelper.GetFpxx2(skpxx.nsrsbh, skpxx.skpbh, fplxdm, startTime, endTime, skpxx.skpkl, skpxx.keypwd, 54428800);
            MutilFpQueryWarper fpWarper = Fp004SkpHelper.DecodeMutilFpQuery(rerurn);
            List<SingleFpQueryWarper> FpWarpers = fpWarper.FpWarpers;
            List<V_004Fpmx> fpmxs = new List<V_004Fpmx>();
            foreach (var sign in FpWarpers)
            {
                // The cast throws InvalidCastException if the decoder returns an item of another
                // type.
                T_Fp004 fp = (T_Fp004)sign.FpItem;
                if (!string.IsNullOrEmpty(fphm))//发票号码筛选
                {
                    // This is a substring match: a filter of "123" keeps an invoice numbered
                    // "00123456".
                    if (fp.fphm.IndexOf(fphm) < 0)
                    {
                        continue;
                    }
                }
                if (!isSelectFeiPiao)//非正常发票作废等发票，是否查询
                {
                    // When isSelectFeiPiao is false, invoices with fpzt 2, 3 or 4 are skipped
                    // before their lines are expanded.
                    if (fp.fpzt == "4" || fp.fpzt == "3" || fp.fpzt == "2")
                    {
                        continue;
                    }
                }
                // Each line item becomes one row, with the header fields repeated on it; an
                // invoice with no lines adds no rows.
                foreach (Ifp_mx mx in sign.FpFyxms)
                {
                    T_Fp004_mx tfp = (T_Fp004_mx)mx;
                    V_004Fpmx vFp = new V_004Fpmx();
                    // The row's type is always "004", whatever fplxdm was passed in.
                    vFp.fplxdm = "004";
                    vFp.fpdm = fp.fpdm;
                    vFp.fphm = fp.fphm;
                    vFp.kpjh = fp.kpjh;
                    vFp.ghdwmc = fp.ghdwmc;
                    vFp.ghdwsbh = fp.ghdwsbh;
                    vFp.ghdwdzdh = fp.ghdwdzdh;
                    vFp.ghdwyhzh = fp.ghdwyhzh;
                    vFp.kprqsj = fp.kprqsj;
                    vFp.ssyf = fp.ssyf;
                    vFp.hjje = fp.hjje;
                    vFp.qdbz = fp.qdbz;
                    vFp.fpzt = fp.fpzt;
                    vFp.sl = tfp.sl;
                    vFp.kpr = fp.kpr;
                    vFp.skr = fp.skr;
                    vFp.fhr = fp.fhr;
                    vFp.spmc = tfp.spmc;
                    vFp.spsm = tfp.spsm;
                    vFp.ggxh = tfp.ggxh;
                    vFp.dw = tfp.dw;
                    vFp.spmc = tfp.spmc;
                    vFp.spsm = tfp.spsm;
                    vFp.ggxh = tfp.ggxh;
                    vFp.dw = tfp.dw;
                    vFp.spsl = tfp.spsl;
                    vFp.dj = tfp.dj;
                    vFp.je = tfp.je;
                    vFp.kcje = tfp.kcje;
                    vFp.sl = tfp.sl;
                    vFp.se = tfp.se;
                    vFp.hsbz = tfp.hsbz;
                    vFp.spbm = tfp.spbm;
                    vFp.yhzcbs = tfp.yhzcbs;
                    vFp.slbs = tfp.slbs;
                    vFp.zzstsgl = tfp.zzstsgl;
                    fpmxs.Add(vFp);
                }
            }
            return fpmxs;
        }

        #region 根据开票机查询发票

        /// <summary>
        /// 根据开票机查询发票
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="fplxdm"></param>
        /// <param name="fpzt"></param>
        /// <param name="fphm"></param>
        /// <param name="conStr"></param>
        /// <param name="qdbz"></param>
        /// <param name="fpdm"></param>
        /// <returns></returns>
        public override IEnumerable<IVBaseVFp> QueryV_Fpcx(DateTime startTime, DateTime endTime, string fplxdm, string fpzt, string fphm, string conStr, string qdbz, string fpdm)
        {
            T_RegSkpxx skpxx = ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx;
            string rerurn = AccessSkpHelper.GetFpxx2(skpxx.nsrsbh, skpxx.skpbh, fplxdm, startTime, endTime, skpxx.skpkl, skpxx.keypwd, 54428800);
            MutilFpQueryWarper fpWarper = Fp004SkpHelper.DecodeMutilFpQuery(rerurn);
            List<SingleFpQueryWarper> FpWarpers = fpWarper.FpWarpers;
            List<V_FpkpTs026> fpmxs = new List<V_FpkpTs026>();
            foreach (var sign in FpWarpers)
            {
                T_Fp004 fp = (T_Fp004)sign.FpItem;
                // Each invoice yields one summary row with no line detail, unlike QueryV_Fpmx.
                V_FpkpTs026 vFp = new V_FpkpTs026();
                vFp.fplxdm = fp.fplxdm; vFp.fpdm = fp.fpdm; vFp.fphm = fp.fphm; vFp.kpjh = fp.kpjh;
                vFp.kprqsj = fp.kprqsj; vFp.hjje = fp.hjje; vFp.hjse = fp.hjse; vFp.jshj = fp.jshj;
                vFp.fpzt = fp.fpzt;
                vFp.qdbz = fp.qdbz;
                fpmxs.Add(vFp);
            }
            // fpzt works as a selector: "2,3,4" keeps those three states, "-1" applies no filter,
            // and any other value must equal fpzt exactly. For example, "3" keeps only rows whose
            // fpzt is "3".
            if (fpzt == "2,3,4")
            {
                fpmxs = fpmxs.FindAll(p => p.fpzt == "4" || p.fpzt == "3" || p.fpzt == "2").ToList();
            }
            else if (fpzt != "-1")
            {
                fpmxs = fpmxs.FindAll(p => p.fpzt == fpzt).ToList();
            }
            if (!string.IsNullOrEmpty(fphm))
            {
                // Here the invoice number must match exactly, unlike the substring match in
                // QueryV_Fpmx. Each filter narrows the output of the previous one, so all
                // conditions must hold together.
                fpmxs = fpmxs.FindAll(p => p.fphm == fphm).ToList();
            }
            // p.qdbz is compared; the copy loop above sets qdbz on vFp from the invoice.
            if (qdbz != "-1")
            {
                // "-1" turns this filter off; a null qdbz is not "-1", so it keeps only rows whose
                // qdbz is null.
                fpmxs = fpmxs.FindAll(p => p.qdbz == qdbz).ToList();
            }
            if (!string.IsNullOrWhiteSpace(fpdm))
            {
                // An fpdm that is empty or only whitespace is ignored.
                fpmxs = fpmxs.FindAll(p => p.fpdm == fpdm).ToList();
            }
            IEnumerable<IVBaseVFp> ivfps = fpmxs;
            return ivfps;
        }

        #endregion 根据开票机查询发票

        public override List<string> GetFpKjViewConfig()
        {
            return new List<string>() { "订单号|提示信息|发票代码|发票号码|合计金额|合计税额|提交开票时间|开票日期|开票结果码", "RequestId|returnmsg|fpdm|fphm|hjje|hjse|RequestTime|kprqsj|returncode", "157|233|100|100|80|80|143|100|102" };
        }

        /// <summary>
        /// 查询单张发票
        /// </summary>
        public static T_Fpkj004 QueryFp(string requestId)
        {
            string conStr = SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath);
            using (IDbConnection conn = new System.Data.SQLite.SQLiteConnection(conStr))
            {
                conn.Open();
                string sql = "select  * from  T_Fpkj004 where requestId=@requestId";
                // QuerySingleOrDefault returns null when no row matches and throws when more than
                // one does; a null requestId is searched as "".
                T_Fpkj004 resultFp = conn.QuerySingleOrDefault<T_Fpkj004>(sql, new { requestId = requestId ?? "" });
                return resultFp;
            }
        }

        /// <summary>
        /// 根据requestid查询发票pushinfor
        /// </summary>
        public override V_FpkpTs026 QueryFpByRequestId(string requestId)
        {
            string conStr = SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath);
            using (IDbConnection conn = new System.Data.SQLite.SQLiteConnection(conStr))
            {
                conn.Open();
                string sql = "select  * from  T_Fpkj004 where requestId=@requestId";
                // Reads the same table as QueryFp, but Dapper maps the columns by name onto the
                // view type's properties.
                V_FpkpTs026 resultFp = conn.QuerySingleOrDefault<V_FpkpTs026>(sql, new { requestId = requestId ?? "" });
                return resultFp;
            }
        }

        public static SingleFpkjWarper QueryBaseFpWarper(string requestId)
        {
            SingleFpkjWarper singleFpkjWarper = new SingleFpkjWarper();
            string conStr = SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath);
            using (IDbConnection conn = new System.Data.SQLite.SQLiteConnection(conStr))
            {
                conn.Open();
                string sql = "select  * from  T_Fpkj004 where requestId=@requestId";
                // FpItem is null when no header row exists, yet the line query below still runs
                // and the wrapper is still returned.
                singleFpkjWarper.FpItem = conn.QuerySingleOrDefault<T_Fpkj004>(sql, new { requestId = requestId ?? "" });
                string sqlmx = "select  * from  T_Fpkj004_mx where requestId=@requestId";
                // The lines are found by the RequestId that AddSkpKpRquest copied onto each line,
                // not by fp_Id.
                List<T_Fpkj004_mx> mxs = conn.Query<T_Fpkj004_mx>(sqlmx, new { requestId = requestId ?? "" }).ToList();
                singleFpkjWarper.FpFyxms.AddRange(mxs);
            }
            return singleFpkjWarper;
        }

        /// <summary>
        /// 开票过程 查询
        /// </summary>
        /// <returns></returns>
        public override List<V_FpkpTs026> QueryRequestKp(DateTime startTime, DateTime endTime, string kpjglx, string requestId, string skpbh, string qdbz, string fpdm, string fphm)
        {
            List<V_FpkpTs026> resultListFp = null;
            string conStr = SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath);
            string sql = "";
            DynamicParameters parameters = new DynamicParameters();
            // kpjglx "0" returns all requests in the range, "1" returns those with an fpdm, and
            // any other value returns those without one.
            if (kpjglx == "0")
            {
                // The time bounds are formatted as "yyyy-MM-dd HH:mm:ss" text, such as "2000-01-01
                // 00:00:00", and compared in SQL, so they match correctly only when stored
                // RequestTime values use the same layout.
                sql = string.Format("select RequestId,fpdm,fphm,hjje,hjse,kpjh,RequestTime,kprqsj,returncode,returnmsg from T_Fpkj{0} where  RequestTime>='{1}' and RequestTime<='{2}'", fplxdm, startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (kpjglx == "1")
            {
                sql = string.Format("select RequestId,fpdm,fphm,hjje,hjse,kpjh,RequestTime,kprqsj,returncode,returnmsg from T_Fpkj{0} where  RequestTime>='{1}' and RequestTime<='{2}' and fpdm is not null", fplxdm, startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                sql = string.Format("select RequestId,fpdm,fphm,hjje,hjse,kpjh,RequestTime,kprqsj,returncode,returnmsg from T_Fpkj{0} where  RequestTime>='{1}' and RequestTime<='{2}' and fpdm is  null", fplxdm, startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            // Every optional filter is appended with "and" and bound as a Dapper parameter, so the
            // user-supplied values are never concatenated into the SQL.
            if (!string.IsNullOrEmpty(requestId))
            {
                sql += " and RequestId=@RequestId";
                parameters.Add("RequestId", requestId);
            }
            if (qdbz != "-1")
            {
                sql += " and qdbz=@qdbz";
                // "-1" skips this filter; a null qdbz is bound as "", so it matches only rows
                // where qdbz is empty.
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
            // This filter is always added, so the results are limited to one device; a null skpbh
            // is bound as "" and matches only rows where skpbh is empty.
            sql += " and skpbh =@skpbh";
            parameters.Add("skpbh", skpbh ?? "");
            // The order clause has to come last, after every where condition has been appended;
            // the newest request comes first.
            sql += " order by RequestTime desc ";

            using (IDbConnection conn = new System.Data.SQLite.SQLiteConnection(conStr))
            {
                conn.Open();
                resultListFp = conn.Query<V_FpkpTs026>(sql, parameters).ToList();
            }
            return resultListFp;
        }

        public override bool AddSkpKpRquest(string xml, string requestId, out SingleFpkjWarper baseFpkjWarper, Fp026PushInforMode pushInfor)
        {
            // The decoder returns the header and its lines together; a null FpItem means the XML
            // did not decode into an invoice.
            baseFpkjWarper = Fp004SkpHelper.DecodeKp(xml);
            if (baseFpkjWarper.FpItem == null)
            {
                // The exception message contains the rejected XML.
                throw new Exception("开票xml格式有误：" + xml);
            }
            // The caller's requestId replaces whatever the XML contained. Copying it to each line
            // lets QueryBaseFpWarper and the line update statement find them later.
            baseFpkjWarper.FpItem.RequestId = requestId;
            foreach (Ifpkj_mx mx in baseFpkjWarper.FpFyxms)
            {
                mx.RequestId = baseFpkjWarper.FpItem.RequestId;
            }

            // Returns whatever the base class's AddRequestKp reports for storing the header and
            // lines.
            bool isSuccess = AddRequestKp(baseFpkjWarper);


            return isSuccess;
        }

        public static List<SkpKpWarper> Request004Kp(List<SingleFpkjWarper> skpKpWarpersx)
        {
            List<SkpKpWarper> skpKpWarper = new List<SkpKpWarper>(); ;
            // Every wrapper in the batch is stamped with this one device login.
            T_RegSkpxx SkpInfor = ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx;
            foreach (SingleFpkjWarper fpKjWarper in skpKpWarpersx)
            {
                // The cast throws if a wrapper holds a header of another type.
                var fpkj = (T_Fpkj004)fpKjWarper.FpItem;

                //开票类型默认为蓝发开票
                fpkj.kplx = "0";
                fpkj.hsslbs = "0";
                fpkj.xhdwmc = SkpInfor.nsrmc;
                SkpKpWarper skpKpInfo = new SkpKpWarper();
                // The XML is built after the overrides above, so it carries the forced values;
                // moving this line earlier would encode the stored values instead.
                skpKpInfo.RequestSkpKp.RequestXml = fpkj.EncodeSkpKpXml(SkpInfor, fpKjWarper.FpFyxms);
                skpKpInfo.RequestSkpKp.RequestSubmitSkpKp = new RequestSubmitSkpKpMode();
                skpKpInfo.RequestSkpKp.RequestSubmitSkpKp.Nsrsbh = SkpInfor.nsrsbh;

                skpKpInfo.RequestSkpKp.RequestSubmitSkpKp.Skpbh = SkpInfor.skpbh;
                // The type code is fixed at "004", whatever the header's own fplxdm holds.
                skpKpInfo.RequestSkpKp.RequestSubmitSkpKp.Fplxdm = "004";
                // Carrying the RequestId lets each submission be matched back to its stored
                // request row.
                skpKpInfo.RequestSkpKp.RequestSubmitSkpKp.RequestId = fpKjWarper.FpItem.RequestId;
                skpKpWarper.Add(skpKpInfo);
            }
            return skpKpWarper;
        }
    }
}
