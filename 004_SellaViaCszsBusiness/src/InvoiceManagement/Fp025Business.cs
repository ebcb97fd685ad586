/*
 * Handles code "025" invoices, stored as header rows in T_Fp025 with detail lines in T_Fp025_mx.
 * The constructor fills base-class fields with statements for inserting and updating headers and
 * for inserting detail lines. Each query method opens its own SQLite connection, runs SQL built by
 * the base class and maps rows with Dapper to the 025 record or view types. The two view-config
 * methods give captions, field names and widths for the header list and the detail list.
 */
using System;
using System.Collections.Generic;
using SellaVia.Common.Util.Mode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.Cszs.SdkCore;
using SellaVia.Common.Util;
using System.Data;
using System.Data.SQLite;
using Dapper;


namespace SellaVia.Cszs.Business.InvoiceManagement
{
    public class Fp025Business : FpBusinessBase
    {
        public Fp025Business(string _fplxdm)
            : base(_fplxdm)
        {
            // The column list and the VALUES list must keep the same order, since SQL pairs them
            // by position.
            this.insertFpSql = @"insert into T_Fp025 (Id,yylxdm,fplxdm,fpdm,fphm,fpzt,scbz,kprq,kpsj,kprqsj,tspz,skpbh,skm,xhdwsbh,xhdwmc,xhdwdzdh,xhdwyhzh,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,bmbbbh,zhsl,hjje,hjse,jshj,bz,skr,fhr,kpr,jmbbh,zyspmc,spsm,qdbz,ssyf,kpjh,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje,sftb,tbsj,VersionCode)VALUES (@Id,@yylxdm,@fplxdm,@fpdm,@fphm,@fpzt,@scbz,@kprq,@kpsj,@kprqsj,@tspz,@skpbh,@skm,@xhdwsbh,@xhdwmc,@xhdwdzdh,@xhdwyhzh,@ghdwsbh,@ghdwmc,@ghdwdzdh,@ghdwyhzh,@bmbbbh,@zhsl,@hjje,@hjse,@jshj,@bz,@skr,@fhr,@kpr,@jmbbh,@zyspmc,@spsm,@qdbz,@ssyf,@kpjh,@yfpdm,@yfphm,@zfrq,@zfr,@qmcs,@qmz,@ykfsje,@sftb,@tbsj,@VersionCode)";
            // Rewrites every column except Id, yylxdm, fplxdm, fpdm and fphm; the row to change is
            // found by Id.
            this.updateFpSql = "update T_Fp025 set fpzt=@fpzt,scbz=@scbz,kprq=@kprq,kpsj=@kpsj,kprqsj=@kprqsj,tspz=@tspz,skpbh=@skpbh,skm=@skm,xhdwsbh=@xhdwsbh,xhdwmc=@xhdwmc,xhdwdzdh=@xhdwdzdh,xhdwyhzh=@xhdwyhzh,ghdwsbh=@ghdwsbh,ghdwmc=@ghdwmc,ghdwdzdh=@ghdwdzdh,ghdwyhzh=@ghdwyhzh,bmbbbh=@bmbbbh,zhsl=@zhsl,hjje=@hjje,hjse=@hjse,jshj=@jshj,bz=@bz,skr=@skr,fhr=@fhr,kpr=@kpr,jmbbh=@jmbbh,zyspmc=@zyspmc,spsm=@spsm,qdbz=@qdbz,ssyf=@ssyf,kpjh=@kpjh,yfpdm=@yfpdm,yfphm=@yfphm,zfrq=@zfrq,zfr=@zfr,qmcs=@qmcs,qmz=@qmz,ykfsje=@ykfsje,sftb=@sftb,tbsj=@tbsj,VersionCode=@VersionCode where Id=@Id";
            // Each detail line carries its own Id plus fp_Id. As with the header insert, its
            // column and VALUES lists must stay in the same order.
            this.insertSqlMx = @"insert into T_Fp025_mx (Id,fp_Id,fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,sl,se,hsbz,hsdj,hsje,spbm,zxbm,yhzcbs,slbs,zzstsgl,sftb,tbsj,VersionCode,qdbz,kcje)VALUES (@Id,@fp_Id,@fphxz,@spmc,@spsm,@ggxh,@dw,@spsl,@dj,@je,@sl,@se,@hsbz,@hsdj,@hsje,@spbm,@zxbm,@yhzcbs,@slbs,@zzstsgl,@sftb,@tbsj,@VersionCode,@qdbz,@kcje)";
            this.insertSqlQtxm = "";
        }



        /// <summary>
        /// Rows chosen by the base class's unsynced-invoice SQL are mapped to T_Fp025.
        /// </summary>
        public override IEnumerable<Ifp> QueryUnSysFp(string conStr)
        {
            var sql = this.GetUnSysFpQuerySql();
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<T_Fp025>(sql);
            }
        }

        /// <summary>
        /// Reads the detail lines for one invoice id. SyncDbFpToServedrBussiness.QueryUnSysFp calls
        /// this once per unsynced header, so each header costs one more connection.
        /// </summary>
        public override IEnumerable<Ifp_mx> QueryUnSysFpMx(string connStr, string fpid)
        {
            var sql = this.GetUnSysFpMxQuerySql(fpid);
            using (IDbConnection conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                return conn.Query<T_Fp025_mx>(sql);
            }
        }

        /// <summary>
        /// isSelectFeiPiao and fphm are passed unchanged to the base SQL builder.
        /// </summary>
        public override IEnumerable<IBaseVFpMx> QueryV_Fpmx(DateTime startTime, DateTime endTime, string fplxdm, string fphm, bool isSelectFeiPiao, string conStr)
        {
            var sql = this.GetQueryV_FpmxSql(startTime, endTime, fplxdm, fphm, isSelectFeiPiao);
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<V_025Fpmx>(sql);
            }
        }

        public override IEnumerable<IVBaseVFp> QueryV_Fpcx(DateTime startTime, DateTime endTime, string fplxdm, string fpzt, string fphm, string conStr)
        {
            var sql = this.GetQueryV_FpcxSql(startTime, endTime, fplxdm, fpzt, fphm);
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<V_025Fp>(sql);
            }
        }

        /// <summary>
        /// Eight captions, eight field names and eight widths pair by position, e.g. the fifth
        /// column shows kprqsj with width 120.
        /// </summary>
        public override List<string> GetFpViewConfig()
        {
            List<string> configs = new List<string>();
            var header = "发票类型|发票代码|发票号码|开票机号|开票日期|合计金额|合计税额|发票状态";
            var fieldNames = "fplxdmmc|fpdm|fphm|kpjh|kprqsj|hjje|hjse|fpzt_dis";
            var widths = "93|100|81|100|120|100|79|200";

            configs.Add(header);
            configs.Add(fieldNames);
            configs.Add(widths);
            return configs;
        }
        /// <summary>
        /// Each string holds 34 entries that pair by position, e.g. the fifth column shows ghdwmc
        /// under 购货单位名称 with width 183. Adding a column means inserting one entry at the same
        /// position in all three strings.
        /// </summary>
        public override List<string> GetFpMxViewConfig()
        {
            List<string> configs = new List<string>();
            var header = "发票类型代码|发票代码|发票号码|开票机号|购货单位名称|购货单位识别号|购货单位地址电话|购货单位银行帐号|开票日期|所属月份|合计金额|合计税额|开票人|收款人|复核人|发票状态|清单标志|作废日期|商品名称|商品税目|规格型号|单位|商品数量|单价|金额|扣除金额|税率|税额|含税标志|商品编码|纳税人自行编码|优惠政策标识|0税率标识|增值税特殊管理";
            var fieldNames = "fplxdmmc|fpdm|fphm|kpjh|ghdwmc|ghdwsbh|ghdwdzdh|ghdwyhzh|kprqsj|ssyf|hjje|hjse|kpr|skr|fhr|fpzt_dis|qdbz_dis|zfrq_dis|spmc|spsm|ggxh|dw|spsl|dj|je|kcje|sl|se|hsbz|spbm|zxbm|yhzcbs|slbs|zzstsgl";

            var widths = "103|86|81|82|183|124|120|134|100|78|79|79|77|58|73|141|79|85|82|83|83|56|79|129|100|89|59|57|85|122|100|100|100|100";

            configs.Add(header);
            configs.Add(fieldNames);
            configs.Add(widths);
            return configs;
        }

        /// <summary>
        /// Only one entry, so no combined choice is offered for this code.
        /// </summary>
        public override List<ComBoxMode> GetInvoiceTypes()
        {
            var result = new List<ComBoxMode>();
            result.Add(new ComBoxMode("卷式发票", "025"));
            return result;
        }
    }
}
