/*
 * Supplies the T_Fp004 table SQL and query overrides for FpBusinessBase. The constructor fills
 * four inherited SQL fields: header insert, header update, detail-line insert and other-item
 * insert. Each query override takes SQL text from a base-class helper, opens its own
 * SQLiteConnection, maps rows through Dapper into typed models, and disposes the connection before
 * returning. The view-config methods and GetInvoiceTypes return fixed data.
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
    public class Fp004Business : FpBusinessBase
    {

        /// <summary>
        /// The type code goes straight to the base constructor, but the SQL below always targets
        /// T_Fp004 tables whatever code is passed.
        /// </summary>
        public Fp004Business(string _fplxdm)
            : base(_fplxdm)
        {

            // Each @name parameter matches a column name, so Dapper fills it from the same-named
            // property of the bound object. A new column needs a matching property and a VALUES
            // entry.
            this.insertFpSql = "insert into T_Fp004 (Id,yylxdm,fplxdm,fpdm,fphm,fpzt,scbz,kprq,kpsj,kprqsj,tspz,skpbh,skm,ewmLen,jym,xhdwsbh,xhdwmc,xhdwdzdh,xhdwyhzh,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,bmbbbh,hsslbs,zhsl,hjje,hjse,jshj,bz,skr,fhr,kpr,jmbbh,zyspmc,spsm,qdbz,ssyf,kpjh,tzdbh,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje,sftb,tbsj,VersionCode)VALUES (@Id,@yylxdm,@fplxdm,@fpdm,@fphm,@fpzt,@scbz,@kprq,@kpsj,@kprqsj,@tspz,@skpbh,@skm,@ewmLen,@jym,@xhdwsbh,@xhdwmc,@xhdwdzdh,@xhdwyhzh,@ghdwsbh,@ghdwmc,@ghdwdzdh,@ghdwyhzh,@bmbbbh,@hsslbs,@zhsl,@hjje,@hjse,@jshj,@bz,@skr,@fhr,@kpr,@jmbbh,@zyspmc,@spsm,@qdbz,@ssyf,@kpjh,@tzdbh,@yfpdm,@yfphm,@zfrq,@zfr,@qmcs,@qmz,@ykfsje,@sftb,@tbsj,@VersionCode)";
            // Id is only the WHERE key and is absent from SET, so an update never changes a row's
            // Id; if no row has that Id, nothing is written.
            this.updateFpSql = "update T_Fp004 set yylxdm=@yylxdm,fplxdm=@fplxdm,fpdm=@fpdm,fphm=@fphm,fpzt=@fpzt,scbz=@scbz,kprq=@kprq,kpsj=@kpsj,kprqsj=@kprqsj,tspz=@tspz,skpbh=@skpbh,skm=@skm,ewmLen=@ewmLen,jym=@jym,xhdwsbh=@xhdwsbh,xhdwmc=@xhdwmc,xhdwdzdh=@xhdwdzdh,xhdwyhzh=@xhdwyhzh,ghdwsbh=@ghdwsbh,ghdwmc=@ghdwmc,ghdwdzdh=@ghdwdzdh,ghdwyhzh=@ghdwyhzh,bmbbbh=@bmbbbh,hsslbs=@hsslbs,zhsl=@zhsl,hjje=@hjje,hjse=@hjse,jshj=@jshj,bz=@bz,skr=@skr,fhr=@fhr,kpr=@kpr,jmbbh=@jmbbh,zyspmc=@zyspmc,spsm=@spsm,qdbz=@qdbz,ssyf=@ssyf,kpjh=@kpjh,tzdbh=@tzdbh,yfpdm=@yfpdm,yfphm=@yfphm,zfrq=@zfrq,zfr=@zfr,qmcs=@qmcs,qmz=@qmz,ykfsje=@ykfsje,sftb=@sftb,tbsj=@tbsj,VersionCode=@VersionCode where Id=@Id ";
            // Detail rows refer to their header through fp_Id, so fp_Id must hold the header row's
            // Id.
            this.insertSqlMx = " insert into T_Fp004_mx(Id, fp_Id, fphxz, spmc, spsm, ggxh, dw, spsl, dj, je, kcje, sl, se, hsbz, spbm, zxbm, yhzcbs, slbs, zzstsgl, sftb, tbsj, VersionCode,qdbz)VALUES(@Id, @fp_Id, @fphxz, @spmc, @spsm, @ggxh, @dw, @spsl, @dj, @je, @kcje, @sl, @se, @hsbz, @spbm, @zxbm, @yhzcbs, @slbs, @zzstsgl, @sftb, @tbsj, @VersionCode,@qdbz)";
            this.insertSqlQtxm = "insert into T_Fp004_Qtxm (Id,fp_Id,fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,sl,se,hsbz,sftb, tbsj,VersionCode)VALUES (@Id,@fp_Id,@fphxz,@spmc,@spsm,@ggxh,@dw,@spsl,@dj,@je,@sl,@se,@hsbz, @sftb, @tbsj,@VersionCode)";
        }
        public override IEnumerable<Ifp> QueryUnSysFp(string conStr)
        {
            // The row selection is decided in the base helper; this override only picks T_Fp004 as
            // the mapped type.
            var sql = this.GetUnSysFpQuerySql();
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                // Dapper's Query buffers rows by default, so they are fully read before the using
                // block closes the connection.
                return conn.Query<T_Fp004>(sql);
            }
        }

        public override IEnumerable<Ifp_mx> QueryUnSysFpMx(string connStr, string fpid)
        {
            // fpid is used only by the base helper that builds the SQL. Rows map to T_Fp004_mx.
            var sql = this.GetUnSysFpMxQuerySql(fpid);
            using (IDbConnection conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                return conn.Query<T_Fp004_mx>(sql);
            }
        }

        /// <summary>
        /// 发票查看视图配置信息
        /// </summary>
        public override List<string> GetFpViewConfig()
        {
            // Three pipe-separated strings line up by position: display labels, property names,
            // and a number per column. Each has eight entries, so editing one string needs the
            // same edit in the others.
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
            // Same positional layout as GetFpViewConfig, with 34 entries in each of the three
            // strings.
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
            // A single entry whose value "004" matches the type code of the T_Fp004 tables.
            var items = new List<ComBoxMode>();
            items.Add(new ComBoxMode("专用发票", "004"));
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
            // isSelectFeiPiao and the filters are passed unchanged to the base helper, which
            // decides their effect on the SQL.
            var sql = this.GetQueryV_FpmxSql(startTime, endTime, fplxdm, fphm, isSelectFeiPiao);
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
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
            // Same pattern as QueryV_Fpmx, with an fpzt filter in place of isSelectFeiPiao. Rows
            // map to V_004Fp.
            var sql = this.GetQueryV_FpcxSql(startTime, endTime, fplxdm, fpzt, fphm);
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<V_004Fp>(sql);
            }
        }


    }
}
