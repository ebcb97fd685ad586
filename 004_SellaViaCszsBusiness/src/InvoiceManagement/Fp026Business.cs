/*
 * Stores and reads invoices in the T_Fp026 tables on top of the shared invoice base. The
 * constructor fills the four SQL strings that the base's sync methods run. Each query override
 * opens its own SQLite connection, runs SQL built by a base helper and maps the rows with Dapper.
 * The layout lists are fixed data.
 */
using Dapper;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace SellaVia.Cszs.Business.InvoiceManagement
{
    public class Fp026Business : FpBusinessBase
    {
        /// <summary>
        /// The SQL below always names the T_Fp026 tables, while base helpers build table names from
        /// fplxdm. The two agree only when fplxdm is "026", which is the code GetFpBussiness
        /// passes.
        /// </summary>
        public Fp026Business(string fplxdm)
            : base(fplxdm)
        {
            // Dapper binds each @name from the same-named property of the invoice object given to
            // Execute in SyncFp, and the update keys on @Id. A new column has to be added to both
            // statements.
            insertFpSql = @"insert into T_Fp026(Id, yylxdm, fplxdm, fpdm, fphm, fpzt, scbz, kprq, kpsj, kprqsj, tspz, skpbh, skm, ewm, ewmLen, jym, xhdwsbh, xhdwmc, xhdwdzdh, xhdwyhzh, ghdwsbh, ghdwmc, ghdwdzdh, ghdwyhzh, bmbbbh, hsslbs, zhsl, hjje, hjse, jshj, bz, skr, fhr, kpr, jmbbh, zyspmc, spsm, qdbz, ssyf, kpjh, tzdbh, yfpdm, yfphm, zfrq, zfr, qmcs, qmz, ykfsje, sftb, tbsj, VersionCode)VALUES(@Id, @yylxdm, @fplxdm, @fpdm, @fphm, @fpzt, @scbz, @kprq, @kpsj, @kprqsj, @tspz, @skpbh, @skm, @ewm, @ewmLen, @jym, @xhdwsbh, @xhdwmc, @xhdwdzdh, @xhdwyhzh, @ghdwsbh, @ghdwmc, @ghdwdzdh, @ghdwyhzh, @bmbbbh, @hsslbs, @zhsl, @hjje, @hjse, @jshj, @bz, @skr, @fhr, @kpr, @jmbbh, @zyspmc, @spsm, @qdbz, @ssyf, @kpjh, @tzdbh, @yfpdm, @yfphm, @zfrq, @zfr, @qmcs, @qmz, @ykfsje, @sftb, @tbsj, @VersionCode)";

            updateFpSql = @"update T_Fp026 set Id=@Id,yylxdm=@yylxdm,fplxdm=@fplxdm,fpdm=@fpdm,fphm=@fphm,fpzt=@fpzt,scbz=@scbz,kprq=@kprq,kpsj=@kpsj,kprqsj=@kprqsj,tspz=@tspz,skpbh=@skpbh,skm=@skm,ewm=@ewm,ewmLen=@ewmLen,jym=@jym,xhdwsbh=@xhdwsbh,xhdwmc=@xhdwmc,xhdwdzdh=@xhdwdzdh,xhdwyhzh=@xhdwyhzh,ghdwsbh=@ghdwsbh,ghdwmc=@ghdwmc,ghdwdzdh=@ghdwdzdh,ghdwyhzh=@ghdwyhzh,bmbbbh=@bmbbbh,hsslbs=@hsslbs,zhsl=@zhsl,hjje=@hjje,hjse=@hjse,jshj=@jshj,bz=@bz,skr=@skr,fhr=@fhr,kpr=@kpr,jmbbh=@jmbbh,zyspmc=@zyspmc,spsm=@spsm,qdbz=@qdbz,ssyf=@ssyf,kpjh=@kpjh,tzdbh=@tzdbh,yfpdm=@yfpdm,yfphm=@yfphm,zfrq=@zfrq,zfr=@zfr,qmcs=@qmcs,qmz=@qmz,ykfsje=@ykfsje,sftb=@sftb,tbsj=@tbsj,VersionCode=@VersionCode where Id=@Id";

            insertSqlMx = @"insert into T_Fp026_mx (Id,fp_Id,fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,sl,se,hsbz,spbm,zxbm,yhzcbs,slbs,zzstsgl,sftb,tbsj,VersionCode,qdbz,kcje)VALUES (@Id,@fp_Id,@fphxz,@spmc,@spsm,@ggxh,@dw,@spsl,@dj,@je,@sl,@se,@hsbz,@spbm,@zxbm,@yhzcbs,@slbs,@zzstsgl,@sftb,@tbsj,@VersionCode,@qdbz,@kcje)";

            insertSqlQtxm = @"insert into T_Fp026_Qtxm (Id,fp_Id,fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,sl,se,hsbz,sftb,tbsj,VersionCode)VALUES (@Id,@fp_Id,@fphxz,@spmc,@spsm,@ggxh,@dw,@spsl,@dj,@je,@sl,@se,@hsbz,@sftb,@tbsj,@VersionCode)";
        }

        #region 重写

        public override IEnumerable<Ifp> QueryUnSysFp(string conStr)
        {
            string sql = GetUnSysFpQuerySql();
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                // Dapper's Query buffers rows by default, so they are read before the using block
                // closes the connection. The base SQL returns at most 100 rows with sftb = 0,
                // ordered by id.
                return conn.Query<T_Fp026>(sql);
            }
        }

        public override IEnumerable<Ifp_mx> QueryUnSysFpMx(string connStr, string fpid)
        {
            string sql = GetUnSysFpMxQuerySql(fpid);
            using (IDbConnection conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                return conn.Query<T_Fp026_mx>(sql);
            }
        }

        public override List<string> GetFpViewConfig()
        {
            // Three pipe-separated rows that line up by position: captions, property names of the
            // row type, then one number per column. Each row holds 8 entries, so a column added to
            // one row must be added to the other two.
            return new List<string>()
            {
               ("发票类型|发票代码|发票号码|开票机号|开票日期|合计金额|合计税额|发票状态"),
               ("fplxdmmc|fpdm|fphm|kpjh|kprqsj|hjje|hjse|fpzt_dis"),
               ("93|100|81|100|120|100|79|200")
            }; ;
        }



        public override List<string> GetFpMxViewConfig()
        {
            // Same three-row layout as GetFpViewConfig, with 34 entries in each row.
            return new List<string>()
            {
       "发票类型代码|发票代码|发票号码|开票机号|购货单位名称|购货单位识别号|购货单位地址电话|购货单位银行帐号|开票日期|所属月份|合计金额|合计税额|开票人|收款人|复核人|发票状态|清单标志|作废日期|商品名称|商品税目|规格型号|单位|商品数量|单价|金额|扣除金额|税率|税额|含税标志|商品编码|纳税人自行编码|优惠政策标识|0税率标识|增值税特殊管理",
       "fplxdmmc|fpdm|fphm|kpjh|ghdwmc|ghdwsbh|ghdwdzdh|ghdwyhzh|kprqsj|ssyf|hjje|hjse|kpr|skr|fhr|fpzt_dis|qdbz_dis|zfrq_dis|spmc|spsm|ggxh|dw|spsl|dj|je|kcje|sl|se|hsbz|spbm|zxbm|yhzcbs|slbs|zzstsgl",
       "103|86|81|82|183|124|120|134|100|78|79|79|77|58|73|141|79|85|82|83|83|56|79|129|100|89|59|57|85|122|100|100|100|100"
            }; ;
        }


        public override IEnumerable<IBaseVFpMx> QueryV_Fpmx(DateTime startTime, DateTime endTime,
            string fplxdm,
            string fphm, bool isSelectFeiPiao, string conStr)
        {
            // The fplxdm argument, not the field, picks the view, so "026" reads V_Fp026mx.
            string sql = GetQueryV_FpmxSql(startTime, endTime, fplxdm, fphm, isSelectFeiPiao);
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<V_026FpMx>(sql);
            }
        }

        public override IEnumerable<IVBaseVFp> QueryV_Fpcx(DateTime startTime, DateTime endTime,
              string fplxdm,
              string fpzt, string fphm, string conStr)
        {
            // fpzt "-1" adds no status filter, and "2,3,4" matches any of those three states.
            string sql = GetQueryV_FpcxSql(startTime, endTime, fplxdm, fpzt, fphm);
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<V_026Fp>(sql);
            }
        }

        public override List<SellaVia.Common.Util.Mode.ComBoxMode> GetInvoiceTypes()
        {
            List<SellaVia.Common.Util.Mode.ComBoxMode> list = new List<SellaVia.Common.Util.Mode.ComBoxMode>();
            list.Add(new SellaVia.Common.Util.Mode.ComBoxMode("电子发票", "026"));
            return list;
        }


        #endregion
    }
}
