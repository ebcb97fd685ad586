/*
 * Handles invoice code "005", whose records live in the single table T_Fp005 with no detail rows.
 * The constructor stores the header insert and update statements in base-class fields and leaves
 * both detail statements empty. Unsynced rows and the invoice list are read through SQL built by
 * the base class, each on its own SQLite connection. Every detail-related method returns null, and
 * the list view has captions and field names but no widths.
 */
using System;
using System.Collections.Generic;
using SellaVia.Common.Util.Mode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.FPGrantMode;
using SellaVia.Common.Util;
using SellaVia.Cszs.SdkCore;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using Dapper;

namespace SellaVia.Cszs.Business.InvoiceManagement
{
    public class Fp005Business : FpBusinessBase
    {

        public Fp005Business(string _fplxdm)
            : base(_fplxdm)
        {
            // SQL pairs the column list with the VALUES list by position, so both lists must keep
            // the same order. Dapper fills each @name from the member of that name on the object
            // passed in.
            this.insertFpSql = @"insert into T_Fp005 (Id,yylxdm,fplxdm,fpdm,fphm,fpzt,scbz,kprq,kpsj,kprqsj,skpbh,skm,ghdwmc,sfzhm,ghfsbh,scqymc,cllx,cpxh,cd,hgzh,jkzmsh,sjdh,fdjhm,cjhm,jshj,xhdwmc,dh,nsrsbh,zh,dz,khyh,zzssl,zzsse,swjgdm,swjgmc,bhsj,wspzhm,dw,xcrs,bmbbbh,spbm,zxbm,yhzcbs,slbs,zzstsgl,bz,kpr,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje,sftb,tbsj,VersionCode)VALUES (@Id,@yylxdm,@fplxdm,@fpdm,@fphm,@fpzt,@scbz,@kprq,@kpsj,@kprqsj,@skpbh,@skm,@ghdwmc,@sfzhm,@ghfsbh,@scqymc,@cllx,@cpxh,@cd,@hgzh,@jkzmsh,@sjdh,@fdjhm,@cjhm,@jshj,@xhdwmc,@dh,@nsrsbh,@zh,@dz,@khyh,@zzssl,@zzsse,@swjgdm,@swjgmc,@bhsj,@wspzhm,@dw,@xcrs,@bmbbbh,@spbm,@zxbm,@yhzcbs,@slbs,@zzstsgl,@bz,@kpr,@yfpdm,@yfphm,@zfrq,@zfr,@qmcs,@qmz,@ykfsje,@sftb,@tbsj,@VersionCode)";
            // Rewrites every column except Id, yylxdm, fplxdm, fpdm and fphm, which stay as
            // inserted; the row is found by Id.
            this.updateFpSql = "update T_Fp005 set fpzt=@fpzt,scbz=@scbz,kprq=@kprq,kpsj=@kpsj,kprqsj=@kprqsj,skpbh=@skpbh,skm=@skm,ghdwmc=@ghdwmc,sfzhm=@sfzhm,ghfsbh=@ghfsbh,scqymc=@scqymc,cllx=@cllx,cpxh=@cpxh,cd=@cd,hgzh=@hgzh,jkzmsh=@jkzmsh,sjdh=@sjdh,fdjhm=@fdjhm,cjhm=@cjhm,jshj=@jshj,xhdwmc=@xhdwmc,dh=@dh,nsrsbh=@nsrsbh,zh=@zh,dz=@dz,khyh=@khyh,zzssl=@zzssl,zzsse=@zzsse,swjgdm=@swjgdm,swjgmc=@swjgmc,bhsj=@bhsj,wspzhm=@wspzhm,dw=@dw,xcrs=@xcrs,bmbbbh=@bmbbbh,spbm=@spbm,zxbm=@zxbm,yhzcbs=@yhzcbs,slbs=@slbs,zzstsgl=@zzstsgl,bz=@bz,kpr=@kpr,yfpdm=@yfpdm,yfphm=@yfphm,zfrq=@zfrq,zfr=@zfr,qmcs=@qmcs,qmz=@qmz,ykfsje=@ykfsje,sftb=@sftb,tbsj=@tbsj,VersionCode=@VersionCode where Id=@Id";
            // Both detail statements are empty because this code keeps no detail rows.
            // SyncDbFpToServedrBussiness gives 005 invoices an empty detail list instead of
            // calling QueryUnSysFpMx.
            this.insertSqlMx = "";
            this.insertSqlQtxm = "";
        }

        /// <summary>
        /// Rows selected by the base class's unsynced-invoice SQL are mapped to T_Fp005. The
        /// connection is opened and closed within the call.
        /// </summary>
        public override IEnumerable<Ifp> QueryUnSysFp(string conStr)
        {
            var sql = this.GetUnSysFpQuerySql();
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<T_Fp005>(sql);
            }
        }

        /// <summary>
        /// Returns null, not an empty list, so any caller must check before enumerating.
        /// </summary>
        public override IEnumerable<Ifp_mx> QueryUnSysFpMx(string connStr, string fpid)
        {
            return null;
        }

        /// <summary>
        /// Returns three pipe-separated strings: captions, field names and widths. The 43 captions
        /// pair by position with the 43 field names, and the widths string is empty here.
        /// </summary>
        public override List<string> GetFpViewConfig()
        {
            List<string> configs = new List<string>();
            var header = "发票代码|发票号码|发票状态|开票日期时间|税控盘编号|购货单位名称|身份证号码/组织机构代码|购货方识别号|生产企业名称|车辆类型|厂牌型号|产地|合格证号|进口证明书号|商检单号|发动机号码|车架号码/车辆识别代号|价税合计|销货单位名称|电话|纳税人识别号|销方帐号|销方地址|开户银行|增值税税率或征收率|增值税税额|税务机关代码|税务机关名称|不含税价|完税凭证号码|吨位|限乘人数|编码表版本号|优惠政策标识|0税率标识|增值税特殊管理|开票人|原发票代码|原发票号码|作废日期|作废人|已开负数金额|备注";
            var fieldNames = "fpdm|fphm|fpzt_dis|kprqsj|skpbh|ghdwmc|sfzhm|ghfsbh|scqymc|cllx|cpxh|cd|hgzh|jkzmsh|sjdh|fdjhm|cjhm|jshj|xhdwmc|dh|nsrsbh|zh|dz|khyh|zzssl|zzsse|swjgdm|swjgmc|bhsj|wspzhm|dw|xcrs|bmbbbh|yhzcbs|slbs|zzstsgl|kpr|yfpdm|yfphm|zfrq|zfr|ykfsje|bz";
            var widths = "";

            configs.Add(header);
            configs.Add(fieldNames);
            configs.Add(widths);
            return configs;
        }
        public override List<string> GetFpMxViewConfig()
        {
            return null;
        }

        /// <summary>
        /// Only one entry, so this code offers no combined choice.
        /// </summary>
        public override List<ComBoxMode> GetInvoiceTypes()
        {
            var result = new List<ComBoxMode>();
            result.Add(new ComBoxMode("机动车发票", "005"));
            return result;
        }

        public override IEnumerable<IBaseVFpMx> QueryV_Fpmx(DateTime startTime, DateTime endTime, string fplxdm, string fphm, bool isSelectFeiPiao, string conStr)
        {
            return null;
        }

        /// <summary>
        /// The SQL comes from the base class's builder, and rows map to V_005Fp on a connection
        /// used only for this call.
        /// </summary>
        public override IEnumerable<IVBaseVFp> QueryV_Fpcx(DateTime startTime, DateTime endTime, string fplxdm, string fpzt, string fphm, string conStr)
        {
            var sql = this.GetQueryV_FpcxSql(startTime, endTime, fplxdm, fpzt, fphm);
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<V_005Fp>(sql);
            }
        }
    }
}
