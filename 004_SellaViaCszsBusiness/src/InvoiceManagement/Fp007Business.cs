/*
 * Supplies the T_Fp007 table SQL and query overrides for FpBusinessBase. The constructor fills the
 * four inherited SQL fields for header, detail and other-item tables. Each query gets its SQL from
 * a base helper, runs it through Dapper on a per-call SQLiteConnection, and maps rows to typed
 * models. The two view queries map onto the V_004Fp and V_004Fpmx models.
 */
using Dapper;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SellaVia.Common.Util.Mode;

namespace SellaVia.Cszs.Business.InvoiceManagement
{
    public class Fp007Business : FpBusinessBase
    {

        /// <summary>
        /// The type code only reaches the base constructor; the SQL strings below are fixed to
        /// T_Fp007 tables.
        /// </summary>
        public Fp007Business(string _fplxdm)
            : base(_fplxdm)
        {

            // Unlike the T_Fp004 insert, this column list has no skm, ewmLen or tzdbh, so bound
            // objects need no such properties.
            this.insertFpSql = "insert into T_Fp007 (Id,yylxdm,fplxdm,fpdm,fphm,fpzt,scbz,kprq,kpsj,kprqsj,tspz,skpbh,jym,xhdwsbh,xhdwmc,xhdwdzdh,xhdwyhzh,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,bmbbbh,hsslbs,zhsl,hjje,hjse,jshj,bz,skr,fhr,kpr,jmbbh,zyspmc,spsm,qdbz,ssyf,kpjh,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje,sftb,tbsj,VersionCode)VALUES (@Id,@yylxdm,@fplxdm,@fpdm,@fphm,@fpzt,@scbz,@kprq,@kpsj,@kprqsj,@tspz,@skpbh,@jym,@xhdwsbh,@xhdwmc,@xhdwdzdh,@xhdwyhzh,@ghdwsbh,@ghdwmc,@ghdwdzdh,@ghdwyhzh,@bmbbbh,@hsslbs,@zhsl,@hjje,@hjse,@jshj,@bz,@skr,@fhr,@kpr,@jmbbh,@zyspmc,@spsm,@qdbz,@ssyf,@kpjh,@yfpdm,@yfphm,@zfrq,@zfr,@qmcs,@qmz,@ykfsje,@sftb,@tbsj,@VersionCode)";
            // Id is in both SET and WHERE, so it is written back with the same value it was
            // matched on. A missing Id updates nothing.
            this.updateFpSql = "update T_Fp007 set Id=@Id,yylxdm=@yylxdm,fplxdm=@fplxdm,fpdm=@fpdm,fphm=@fphm,fpzt=@fpzt,scbz=@scbz,kprq=@kprq,kpsj=@kpsj,kprqsj=@kprqsj,tspz=@tspz,skpbh=@skpbh,jym=@jym,xhdwsbh=@xhdwsbh,xhdwmc=@xhdwmc,xhdwdzdh=@xhdwdzdh,xhdwyhzh=@xhdwyhzh,ghdwsbh=@ghdwsbh,ghdwmc=@ghdwmc,ghdwdzdh=@ghdwdzdh,ghdwyhzh=@ghdwyhzh,bmbbbh=@bmbbbh,hsslbs=@hsslbs,zhsl=@zhsl,hjje=@hjje,hjse=@hjse,jshj=@jshj,bz=@bz,skr=@skr,fhr=@fhr,kpr=@kpr,jmbbh=@jmbbh,zyspmc=@zyspmc,spsm=@spsm,qdbz=@qdbz,ssyf=@ssyf,kpjh=@kpjh,yfpdm=@yfpdm,yfphm=@yfphm,zfrq=@zfrq,zfr=@zfr,qmcs=@qmcs,qmz=@qmz,ykfsje=@ykfsje,sftb=@sftb,tbsj=@tbsj,VersionCode=@VersionCode where Id=@Id";
            // kcje is listed last, but binding is by parameter name, so column order does not
            // affect which value lands where.
            this.insertSqlMx = "insert into T_Fp007_mx (Id,fp_Id,fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,sl,se,hsbz,spbm,zxbm,yhzcbs,slbs,zzstsgl,sftb,tbsj,VersionCode,qdbz,kcje)VALUES (@Id,@fp_Id,@fphxz,@spmc,@spsm,@ggxh,@dw,@spsl,@dj,@je,@sl,@se,@hsbz,@spbm,@zxbm,@yhzcbs,@slbs,@zzstsgl,@sftb,@tbsj,@VersionCode,@qdbz,@kcje)";
            this.insertSqlQtxm = "insert into T_Fp007_Qtxm (Id,fp_Id,fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,sl,se,hsbz,sftb,tbsj,VersionCode)VALUES (@Id,@fp_Id,@fphxz,@spmc,@spsm,@ggxh,@dw,@spsl,@dj,@je,@sl,@se,@hsbz,@sftb,@tbsj,@VersionCode)";
        }
        public override IEnumerable<Ifp> QueryUnSysFp(string conStr)
        {
            var sql = this.GetUnSysFpQuerySql();
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                // Query buffers by default, so the rows are already read when the connection is
                // disposed.
                return conn.Query<T_Fp007>(sql);
            }
        }

        public override IEnumerable<Ifp_mx> QueryUnSysFpMx(string connStr, string fpid)
        {
            var sql = this.GetUnSysFpMxQuerySql(fpid);
            using (IDbConnection conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                // fpid only shapes the SQL built by the base helper; the rows are mapped to
                // T_Fp007_mx.
                return conn.Query<T_Fp007_mx>(sql);
            }
        }

        /// <summary>
        /// 发票查看视图配置信息
        /// </summary>
        public override List<string> GetFpViewConfig()
        {
            // Label, property-name and number strings pair up by position, eight entries each. All
            // three must change together.
            return new List<string>() {
                "发票类型|发票代码|发票号码|开票机号|开票日期|合计金额|合计税额|发票状态",
                "fplxdmmc|fpdm|fphm|kpjh|kprqsj|hjje|hjse|fpzt_dis",
                "93|100|81|100|120|100|79|200"
            };
        }
        /// <summary>
        /// 发票明细查看视图配置信息
        /// </summary>
        /// <returns></returns>
        public override List<string> GetFpMxViewConfig()
        {
            // Same positional layout with 34 entries per string. A column added to one string must
            // be added at the same position in the others.
            return new List<string>() {
                "发票类型代码|发票代码|发票号码|开票机号|购货单位名称|购货单位识别号|购货单位地址电话|购货单位银行帐号|开票日期|所属月份|合计金额|合计税额|开票人|收款人|复核人|发票状态|清单标志|作废日期|商品名称|商品税目|规格型号|单位|商品数量|单价|金额|扣除金额|税率|税额|含税标志|商品编码|纳税人自行编码|优惠政策标识|0税率标识|增值税特殊管理",
                "fplxdmmc|fpdm|fphm|kpjh|ghdwmc|ghdwsbh|ghdwdzdh|ghdwyhzh|kprqsj|ssyf|hjje|hjse|kpr|skr|fhr|fpzt_dis|qdbz_dis|zfrq_dis|spmc|spsm|ggxh|dw|spsl|dj|je|kcje|sl|se|hsbz|spbm|zxbm|yhzcbs|slbs|zzstsgl",
                "103|86|81|82|183|124|120|134|100|78|79|79|77|58|73|141|79|85|82|83|83|56|79|129|100|89|59|57|85|122|100|100|100|100"
            };
        }
        /// <summary>
        /// 返回发票类型
        /// </summary>
        /// <returns></returns>
        public override List<ComBoxMode> GetInvoiceTypes()
        {
            var items = new List<ComBoxMode>();
            // One entry, with the value "007" matching this class's table family.
            items.Add(new ComBoxMode("普通发票", "007"));
            return items;
        }

        /// <summary>
        /// 查询发票明细
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="fplxdm"></param>
        /// <param name="fphm"></param>
        /// <param name="isSelectFeiPiao"></param>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public override IEnumerable<IBaseVFpMx> QueryV_Fpmx(DateTime startTime, DateTime endTime, string fplxdm, string fphm, bool isSelectFeiPiao, string conStr)
        {
            var sql = this.GetQueryV_FpmxSql(startTime, endTime, fplxdm, fphm, isSelectFeiPiao);
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                // Detail-view rows map onto V_004Fpmx. Dapper fills only the properties that type
                // has and leaves other returned columns unmapped.
                return conn.Query<V_004Fpmx>(sql);
            }
        }

        /// <summary>
        /// 查询发票
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="fplxdm"></param>
        /// <param name="fpzt"></param>
        /// <param name="fphm"></param>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public override IEnumerable<IVBaseVFp> QueryV_Fpcx(DateTime startTime, DateTime endTime, string fplxdm, string fpzt, string fphm, string conStr)
        {
            var sql = this.GetQueryV_FpcxSql(startTime, endTime, fplxdm, fpzt, fphm);
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                // Header-view rows likewise map onto V_004Fp, so that type decides which returned
                // columns are kept.
                return conn.Query<V_004Fp>(sql);
            }
        }
    }
}
