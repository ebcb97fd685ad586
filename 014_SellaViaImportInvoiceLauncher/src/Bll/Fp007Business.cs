/*
 * Handles type "007" invoices. The constructor fills the inherited type code and the SQL text that
 * maps records to T_Fpkj007 and T_Fpkj007_mx. The Get…Config methods supply grid layouts. The two
 * QueryV_ methods fetch issued invoices from the device through the logged-in registration and
 * filter them in memory. The request methods read local SQLite rows keyed by RequestId. Incoming
 * issuing XML goes through AddSkpKpRquest, which decodes it, stamps one RequestId on the header
 * and every line, and passes it to the inherited AddRequestKp. Request007Kp and GetSkpKpWarper
 * turn stored headers and lines into device submissions using the same registration.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SellaVia.Common.Util.Mode;
using Dapper;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System.Data.SQLite;


#endregion


namespace SellaVia.ImportInvoiceLauncher.Bll
{
    /// <summary>
    /// 电子普通发票 业务处理层
    /// </summary>
   public class Fp007Business : FpBusinessBase
    {

       public Fp007Business()
       {
           // QueryRequestKp also reads this code to build its table name, giving T_Fpkj007.
           fplxdm = "007";
            insertFpSql =
  @"insert into T_Fpkj007 (Id,yylxdm,fplxdm,fpdm,fphm,fpzt,scbz,kprq,kpsj,kprqsj,tspz,skpbh,jym,xhdwsbh,xhdwmc,xhdwdzdh,xhdwyhzh,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,bmbbbh,hsslbs,zhsl,hjje,hjse,jshj,bz,skr,fhr,kpr,jmbbh,zyspmc,spsm,qdbz,ssyf,kpjh,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje,sftb,tbsj,VersionCode,nsrsbh,returncode,returnmsg,RequestTime,RequestId,kplx,zsfs,kpzdbs,kce,kzzz1,kzzz2)VALUES (@Id,@yylxdm,@fplxdm,@fpdm,@fphm,@fpzt,@scbz,@kprq,@kpsj,@kprqsj,@tspz,@skpbh,@jym,@xhdwsbh,@xhdwmc,@xhdwdzdh,@xhdwyhzh,@ghdwsbh,@ghdwmc,@ghdwdzdh,@ghdwyhzh,@bmbbbh,@hsslbs,@zhsl,@hjje,@hjse,@jshj,@bz,@skr,@fhr,@kpr,@jmbbh,@zyspmc,@spsm,@qdbz,@ssyf,@kpjh,@yfpdm,@yfphm,@zfrq,@zfr,@qmcs,@qmz,@ykfsje,@sftb,@tbsj,@VersionCode,@nsrsbh,@returncode,@returnmsg,@RequestTime ,@RequestId,@kplx,@zsfs,@kpzdbs,@kce,@kzzz1,@kzzz2)";

            // The update finds the row by RequestId, not Id, and overwrites every other column, Id
            // included. The header must therefore already carry its RequestId before this runs.
            updateFpSql =
@"update T_Fpkj007 set Id=@Id,yylxdm=@yylxdm,fplxdm=@fplxdm,fpdm=@fpdm,fphm=@fphm,fpzt=@fpzt,scbz=@scbz,kprq=@kprq,kpsj=@kpsj,kprqsj=@kprqsj,tspz=@tspz,skpbh=@skpbh,jym=@jym,xhdwsbh=@xhdwsbh,xhdwmc=@xhdwmc,xhdwdzdh=@xhdwdzdh,xhdwyhzh=@xhdwyhzh,ghdwsbh=@ghdwsbh,ghdwmc=@ghdwmc,ghdwdzdh=@ghdwdzdh,ghdwyhzh=@ghdwyhzh,bmbbbh=@bmbbbh,hsslbs=@hsslbs,zhsl=@zhsl,hjje=@hjje,hjse=@hjse,jshj=@jshj,bz=@bz,skr=@skr,fhr=@fhr,kpr=@kpr,jmbbh=@jmbbh,zyspmc=@zyspmc,spsm=@spsm,qdbz=@qdbz,ssyf=@ssyf,kpjh=@kpjh,yfpdm=@yfpdm,yfphm=@yfphm,zfrq=@zfrq,zfr=@zfr,qmcs=@qmcs,qmz=@qmz,ykfsje=@ykfsje,sftb=@sftb,tbsj=@tbsj,VersionCode=@VersionCode,nsrsbh=@nsrsbh,returncode=@returncode,returnmsg=@returnmsg ,RequestTime =@RequestTime ,kplx=@kplx ,zsfs=@zsfs,kpzdbs=@kpzdbs,kce=@kce,kzzz1=@kzzz1,kzzz2=@kzzz2 where RequestId=@RequestId";

            // Line rows carry both fp_Id and RequestId. QueryBaseFpWarper reloads lines by
            // RequestId alone.
            insertSqlMx =
@"insert into T_Fpkj007_mx (Id,fp_Id,fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,sl,se,hsbz,spbm,zxbm,yhzcbs,slbs,zzstsgl,sftb,tbsj,VersionCode,qdbz,kcje,RequestId )VALUES (@Id,@fp_Id,@fphxz,@spmc,@spsm,@ggxh,@dw,@spsl,@dj,@je,@sl,@se,@hsbz,@spbm,@zxbm,@yhzcbs,@slbs,@zzstsgl,@sftb,@tbsj,@VersionCode,@qdbz,@kcje,@RequestId )";
        }


       public override List<ComBoxMode> GetInvoiceTypes()
       {
           // Only one invoice type is offered, so any type selector built from this list has a
           // single entry.
           var list = new List<ComBoxMode>();

           list.Add(new ComBoxMode("普通发票", "007"));
           return list;
       }

       /// <summary>
       /// 开票结果列表显示配置
       /// </summary>
       public override List<string> GetFpKjViewConfig()
       {
           // The three strings line up position by position: headers, the property name bound to
           // each column, and the column width. Adding a column means adding a segment to all
           // three at the same place.
           return new List<string>()
           {
               "订单号|提示信息|发票代码|发票号码|合计金额|合计税额|提交开票时间|开票日期|开票结果码", "RequestId|returnmsg|fpdm|fphm|hjje|hjse|RequestTime|kprqsj|returncode", "157|233|100|100|80|80|143|100|102"
           };

       }


       /// <summary>
       /// 发票浏览配置
       /// </summary>
       public override List<string> GetFpViewConfig()
       {
           // Follows the same three-part layout as the result grid: headers, property names,
           // widths. All three must keep equal segment counts.
           return new List<string>()
           {
               "发票类型|发票状态|发票代码|发票号码|合计金额|合计税额|开票机号|开票日期", "fplxdmmc|fpzt_dis|fpdm|fphm|hjje|hjse|kpjh|kprqsj", "93|100|81|100|120|100|79|200"
           };
       }


       
       /// <summary>
       /// 发票明细浏览配置
       /// </summary>

       public override List<string> GetFpMxViewConfig()
       {
           // This layout pairs header and line fields in one row. It fits the flattened rows
           // produced by QueryV_Fpmx, where invoice fields repeat for each line item.
           return new List<string>()
           {
               "发票类型代码|发票代码|发票号码|开票机号|购货单位名称|购货单位识别号|购货单位地址电话|购货单位银行帐号|开票日期|所属月份|合计金额|合计税额|开票人|收款人|复核人|发票状态|清单标志|作废日期|商品名称|商品税目|规格型号|单位|商品数量|单价|金额|扣除金额|税率|税额|含税标志|商品编码|纳税人自行编码|优惠政策标识|0税率标识|增值税特殊管理", "fplxdmmc|fpdm|fphm|kpjh|ghdwmc|ghdwsbh|ghdwdzdh|ghdwyhzh|kprqsj|ssyf|hjje|hjse|kpr|skr|fhr|fpzt_dis|qdbz_dis|zfrq_dis|spmc|spsm|ggxh|dw|spsl|dj|je|kcje|sl|se|hsbz|spbm|zxbm|yhzcbs|slbs|zzstsgl", "103|86|81|82|183|124|120|134|100|78|79|79|77|58|73|141|79|85|82|83|83|56|79|129|100|89|59|57|85|122|100|100|100|100"
           
           };
       }




       public override IEnumerable<IBaseVFpMx> QueryV_Fpmx(DateTime startTime, DateTime endTime, string fplxdm, string fphm,
           bool isSelectFeiPiao, string conStr)
       {


           //根据时间获取该时间内的发票信息
                     //查询发票回掉数据            
           T_RegSkpxx regSkp = ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx;
            // Asks the device for invoices of the given type in the time window, using the current
            // login's taxpayer id, device number and passwords. The last argument is the same
            // fixed value used in QueryV_Fpcx.
            string info = AccessSkpHelper.GetFpxx2(((BaseSkp) regSkp).nsrsbh, ((BaseSkp) regSkp).skpbh, fplxdm,
                startTime, endTime, regSkp.skpkl,
               regSkp.keypwd, 54428800);

       
           // Decoding yields one wrapper per invoice, each holding a header in FpItem and its line
           // items in FpFyxms.
           var mutilFpWarper = Fp007SkpHelper.DecodeMutilFpQuery(info);

           var Fpwarpers = mutilFpWarper.FpWarpers;

           var list = new List<V_004Fpmx>();
           foreach (var item in Fpwarpers)
           {
               var fpItem = (T_Fp007) item.FpItem;

               if (!string.IsNullOrEmpty(fphm))
               {
                   // This is a substring match, unlike QueryV_Fpcx which needs an exact number.
                   // For example, filter "123" keeps invoice "00012345".
                   if (fpItem.fphm.IndexOf(fphm) < 0)
                   {
                       continue;
                   }
               }


               if (!isSelectFeiPiao)
               {
                   // Unless isSelectFeiPiao is true, invoices whose status is "2", "3" or "4" are
                   // left out. The same three codes make up the "2,3,4" group in QueryV_Fpcx.
                   if (fpItem.fpzt=="4"||fpItem.fpzt=="3"||fpItem.fpzt=="2")
                   {
                       continue;

                   }


               }
               // Emits one row per line item, copying the header fields into each. An invoice with
               // three lines gives three rows, and one with no lines gives none.
               foreach (var fpFyxm in item.FpFyxms)
               {

                   // The casts assume the decoder produced 007 record types. Any other type throws
                   // InvalidCastException.
                   var detailItem = (T_Fp007_mx) fpFyxm;
                   V_004Fpmx v = new V_004Fpmx();
                   v.fplxdm = "007";
                   v.fpdm = fpItem.fpdm;
                   v.fphm = fpItem.fphm;

                   v.kpjh = fpItem.kpjh;
                   v.ghdwmc = fpItem.ghdwmc;
                   v.ghdwsbh = fpItem.ghdwsbh;
                   v.ghdwdzdh = fpItem.ghdwdzdh;
                   v.ghdwyhzh = fpItem.ghdwyhzh;
                   v.kprqsj = fpItem.kprqsj;
                   v.ssyf = fpItem.ssyf;
                   v.hjje = fpItem.hjje;

                   v.qdbz = fpItem.qdbz;
                   v.fpzt = fpItem.fpzt;
                   v.kpr = fpItem.kpr;
                   v.skr = fpItem.skr;
                   v.fhr = fpItem.fhr;

                   v.spmc = detailItem.spmc;
                   v.spsm = detailItem.spsm;
                   v.ggxh = detailItem.ggxh;
                   v.dw = detailItem.dw;
                   v.spsl = detailItem.spsl;
                   v.dj = detailItem.dj;
                   v.je = detailItem.je;
                   v.kcje = detailItem.kcje;
                   v.sl = detailItem.sl;
                   v.se = detailItem.se;
                   v.hsbz = detailItem.hsbz;
                   v.spbm = detailItem.spbm;
                   v.yhzcbs = detailItem.yhzcbs;
                   v.slbs = detailItem.slbs;
                   v.zzstsgl = detailItem.zzstsgl;

                   list.Add(v);
               }

           }


           // Rows keep the device's invoice order, with lines in their original order within each
           // invoice.
           return list;

       }



       /// <summary>
       /// 发票查询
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
       public override IEnumerable<IVBaseVFp> QueryV_Fpcx(DateTime startTime, DateTime endTime, string fplxdm,
           string fpzt, string fphm, string conStr,string qdbz ,string fpdm)
       {



           T_RegSkpxx regSkp = ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx;
           // Same device query as QueryV_Fpmx. Here each invoice becomes one summary row, and all
           // filtering happens afterwards in memory.
           string info = AccessSkpHelper.GetFpxx2(((BaseSkp)regSkp).nsrsbh, ((BaseSkp)regSkp).skpbh, fplxdm,
              startTime, endTime, regSkp.skpkl,
             regSkp.keypwd, 54428800);
      
          var mutilFpWarper = Fp007SkpHelper.DecodeMutilFpQuery(info);
          List<SingleFpQueryWarper> Fpwarpers = mutilFpWarper.FpWarpers;

          List<V_FpkpTs026> list = new List<V_FpkpTs026>();

          foreach (SingleFpQueryWarper item in Fpwarpers)
          {

              T_Fp007 fpItem = (T_Fp007)item.FpItem;
              V_FpkpTs026 v = new V_FpkpTs026();
              v.fplxdm = fpItem.fplxdm;
              v.fpdm = fpItem.fpdm;
              v.fphm = fpItem.fphm;
              v.kpjh = fpItem.kpjh;
              v.kprqsj = fpItem.kprqsj;
              v.hjje = fpItem.hjje;
              v.hjse = fpItem.hjse;
              v.jshj = fpItem.jshj;
              v.fpzt = fpItem.fpzt;
              v.qdbz = fpItem.qdbz;
              list.Add(v);

          }

          // The fpzt argument has three modes. "2,3,4" keeps any of those three statuses, "-1"
          // keeps everything, and any other value must equal the status exactly.
          if (fpzt == "2,3,4")
          {

              list =
                  list.FindAll(
                      p =>
                          p.fpzt == "4" || p.fpzt == "3" ||
                          p.fpzt == "2").ToList();
          }
          else
          {
              if (fpzt != "-1")
              {
                  list = list.FindAll(p => p.fpzt == fpzt).ToList();
              }
          }


           if (!string.IsNullOrEmpty(fphm))
           {

               // Exact match on invoice number, so a partial number returns nothing here.
               list = list.FindAll(p => p.fphm == fphm).ToList();
           }

           if (qdbz != "-1")
           {

               // "-1" turns the list-flag filter off. A null qdbz is not "-1", so it keeps only
               // rows whose qdbz is null.
               list = list.FindAll(p => p.qdbz== qdbz).ToList();
           }


           if (!string.IsNullOrWhiteSpace(fpdm))
           {

               // Null, empty or whitespace-only invoice codes skip this filter.
               list = list.FindAll(p => p.fpdm== fpdm).ToList();
           }


           IEnumerable<IVBaseVFp> result = list;
           return result;
       }



       public static T_Fpkj007 QueryFp(string requestId)
       {
           // Each call opens its own connection to the local SQLite file and disposes it when the
           // block ends.
           string conStr = SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath);

           using (IDbConnection cnn = new SQLiteConnection(conStr))
           {
               cnn.Open();
               var sql = "select  * from  T_Fpkj007 where requestId=@requestId";

               // A null requestId is bound as an empty string. QuerySingleOrDefault returns null
               // when no row matches and throws when more than one does, so RequestId is expected
               // to be unique in this table.
               return (cnn.QuerySingleOrDefault<T_Fpkj007>(sql, new { requestId = requestId ?? "" }));
           }
       }

       public override V_FpkpTs026 QueryFpByRequestId(string requestId)
       {
           string conStr = SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath);

           using (IDbConnection cnn = new SQLiteConnection(conStr))
           {
               cnn.Open();
               var sql = "select  * from  T_Fpkj007 where requestId=@requestId";

               // Reads the same row as QueryFp but maps it onto the view type. Columns without a
               // matching property are ignored.
               return (cnn.QuerySingleOrDefault<V_FpkpTs026>(sql, new { requestId = requestId ?? "" }));
           }
       }





       /// <summary>
       /// Rebuilds a header and its lines from local storage on one connection. If no header
       /// matches, FpItem stays null while any lines with that RequestId are still added.
       /// </summary>
       public static SingleFpkjWarper QueryBaseFpWarper(string requestId)
       {
           var baseWarper = new SingleFpkjWarper();
           string conStr = SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath);

           using (IDbConnection cnn = new SQLiteConnection(conStr))
           {
               cnn.Open();
               var sql = "select  * from  T_Fpkj007  where requestId=@requestId";
               baseWarper.FpItem = cnn.QuerySingleOrDefault<T_Fpkj007>(sql, new { requestId = requestId ?? "" });

               string sql2 = "select  * from  T_Fpkj007_mx  where requestId=@requestId";

               // Lines are matched on RequestId, which AddSkpKpRquest stamps on the header and
               // every line before storing.
               var listms = cnn.Query<T_Fpkj007_mx>(sql2, new { requestId = requestId ?? "" }).ToList();
               baseWarper.FpFyxms.AddRange(listms);

           }
           return baseWarper;
       }



       /// <summary>
       /// 开票请求查询
       /// </summary>
       /// <param name="startTime"></param>
       /// <param name="endTime"></param>
       /// <param name="kpjglx"></param>
       /// <returns></returns>
       public override List<V_FpkpTs026> QueryRequestKp(DateTime startTime, DateTime endTime, string kpjglx, string requestId,string skpbh, string qdbz, string fpdm,
           string fphm)
       {


           List<V_FpkpTs026> list = null;
           string conStr = SQLiteHelper.GetSqliteConnectStr(IskpParamConfig.PresonSqliteFilePath);
           string sql = "";
           var parameters = new DynamicParameters();


           // kpjglx picks the result set. "0" returns all requests, "1" only those that got an
           // invoice code (fpdm not null), and any other value only those still without one.
           if (kpjglx == "0")
           {

               // The time bounds are written into the SQL as yyyy-MM-dd HH:mm:ss text and both
               // ends are inclusive. For example, 2:05 pm becomes "14:05:00". The table name comes
               // from fplxdm, here T_Fpkj007.
               sql =
                   string.Format(
                       "select RequestId,fpdm,fphm,hjje,hjse,kpjh,RequestTime,kprqsj,returncode,returnmsg from T_Fpkj{0} where  RequestTime>='{1}' and RequestTime<='{2}'",
                       fplxdm, startTime.ToString("yyyy-MM-dd HH:mm:ss"),
                       endTime.ToString("yyyy-MM-dd HH:mm:ss"));

           }
           else if (kpjglx == "1")
           {

               sql =
                   string.Format(
                       "select RequestId,fpdm,fphm,hjje,hjse,kpjh,RequestTime,kprqsj,returncode,returnmsg from T_Fpkj{0} where  RequestTime>='{1}' and RequestTime<='{2}' and fpdm is not null",
                       fplxdm, startTime.ToString("yyyy-MM-dd HH:mm:ss"),
                       endTime.ToString("yyyy-MM-dd HH:mm:ss"));
           }
           else
           {
               sql =
                   string.Format(
                       "select RequestId,fpdm,fphm,hjje,hjse,kpjh,RequestTime,kprqsj,returncode,returnmsg from T_Fpkj{0} where  RequestTime>='{1}' and RequestTime<='{2}' and fpdm is  null",
                       fplxdm, startTime.ToString("yyyy-MM-dd HH:mm:ss"),
                       endTime.ToString("yyyy-MM-dd HH:mm:ss"));
           }

           // Each optional filter below appends an AND clause and binds its value as a parameter,
           // so user input never enters the SQL text.
           if (!string.IsNullOrEmpty(requestId))
           {
               sql = sql + " and RequestId=@RequestId";
               parameters.Add("RequestId", requestId);
           }

           // "-1" means no list-flag filter. A null qdbz is bound as an empty string.
           if (qdbz != "-1")
           {
               sql = sql + " and qdbz=@qdbz";
               parameters.Add("qdbz", qdbz ?? "");
           }

           if (!string.IsNullOrWhiteSpace(fpdm))
           {

               sql = sql + " and fpdm=@fpdm";
               parameters.Add("fpdm", fpdm);
           }

           if (!string.IsNullOrWhiteSpace(fphm))
           {
               sql = sql + " and fphm=@fphm";
               parameters.Add("fphm", fphm);
           }

           // The device-number condition is always applied, with null bound as an empty string.
           // Results come newest first.
           sql = sql + " and skpbh =@skpbh order by RequestTime desc ";
           parameters.Add("skpbh", skpbh ?? "");

           using (IDbConnection cnn = new SQLiteConnection(conStr))
           {
               cnn.Open();
               list = cnn.Query<V_FpkpTs026>(sql, parameters).ToList();

           }
           return list;

       }


       /// <summary>
       /// 添加内存中开票请求
       /// </summary>
       /// <param name="xml"></param>
       /// <param name="requestId"></param>
       /// <returns></returns>
       public override bool AddSkpKpRquest(string xml, string requestId, out SingleFpkjWarper baseFpkjWarper, Fp026PushInforMode pushInfor)
       {

           //发票信息
           baseFpkjWarper = Fp007SkpHelper.DecodeKp(xml);

           // A decode that yields no header is treated as malformed input, and the raw XML goes
           // into the exception message.
           if (baseFpkjWarper.FpItem == null)
           {
               throw new Exception("开票xml格式有误：" + xml);
           }

           // One RequestId ties the header to its lines. updateFpSql and QueryBaseFpWarper locate
           // records by it.
           baseFpkjWarper.FpItem.RequestId = requestId;

           foreach (var fyxm in baseFpkjWarper.FpFyxms)
           {

               fyxm.RequestId = baseFpkjWarper.FpItem.RequestId;
           }

           // The stored result of the inherited AddRequestKp is returned, and baseFpkjWarper stays
           // available to the caller through the out parameter.
           var result = AddRequestKp(baseFpkjWarper);
           return result;

       }




       /// <summary>
       /// 获取SkpKpWarper
       /// </summary>
       /// <param name="singleFpkjWarper"></param>
       /// <param name="regSkpxx"></param>
       /// <param name="kpyxm"></param>
       /// <param name="requestId"></param>
       public static SkpKpWarper GetSkpKpWarper(SingleFpkjWarper singleFpkjWarper, T_RegSkpxx regSkpxx,
           string kpyxm, string requestId)
       {
           // Builds the device submission for a single invoice, with the RequestId supplied by the
           // caller rather than read from the header.
           var warpr = new SkpKpWarper();

           T_Fpkj007 fpkj = (T_Fpkj007)singleFpkjWarper.FpItem;
           // Invoice kind, tax-inclusive flag and seller name are forced onto the caller's header
           // object in place. The seller name comes from the registration, and the object keeps
           // these values after the call.
           fpkj.kplx = "0";
           fpkj.hsslbs = "0";
           fpkj.xhdwmc = regSkpxx.nsrmc;

           // The XML is encoded from the already adjusted header, the registration and the line
           // items. The submit envelope then repeats the taxpayer id, device number, type "007"
           // and the request id.
           warpr.RequestSkpKp.RequestXml = fpkj.EncodeSkpKpXml(regSkpxx, singleFpkjWarper.FpFyxms);
           warpr.RequestSkpKp.RequestSubmitSkpKp = new RequestSubmitSkpKpMode();
           warpr.RequestSkpKp.RequestSubmitSkpKp.Nsrsbh = regSkpxx.nsrsbh;
           warpr.RequestSkpKp.RequestSubmitSkpKp.Skpbh = regSkpxx.skpbh;
           warpr.RequestSkpKp.RequestSubmitSkpKp.Fplxdm = "007";
           warpr.RequestSkpKp.RequestSubmitSkpKp.RequestId = requestId;
           return warpr;
       }


       /// <summary>
       /// 007请求开票
       /// </summary>
       /// <param name="skpKpWarpersx"></param>
       /// <returns></returns>
      public static List< SkpKpWarper >Request007Kp(List<SingleFpkjWarper> skpKpWarpersx)
      {

          // The registration is read once from the login singleton and shared by every item in the
          // batch.
          T_RegSkpxx regSkpxx = ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx;
          List<SkpKpWarper> listx = new List<SkpKpWarper>();

          foreach (SingleFpkjWarper singleFpkjWarper in skpKpWarpersx)
          {
            // Each item gets the same treatment as in GetSkpKpWarper, except the RequestId is
            // taken from its own header.
            SingleFpkjWarper x=  singleFpkjWarper;

              var warpr = new SkpKpWarper();
              T_Fpkj007 fpkj = (T_Fpkj007)x.FpItem;
              fpkj.kplx = "0";
              fpkj.hsslbs = "0";
              fpkj.xhdwmc = regSkpxx.nsrmc;

              warpr.RequestSkpKp.RequestXml = fpkj.EncodeSkpKpXml(regSkpxx, x.FpFyxms);
              warpr.RequestSkpKp.RequestSubmitSkpKp = new RequestSubmitSkpKpMode();
              warpr.RequestSkpKp.RequestSubmitSkpKp.Nsrsbh = regSkpxx.nsrsbh;
              warpr.RequestSkpKp.RequestSubmitSkpKp.Skpbh = regSkpxx.skpbh;
              warpr.RequestSkpKp.RequestSubmitSkpKp.Fplxdm = "007";
              warpr.RequestSkpKp.RequestSubmitSkpKp.RequestId = x.FpItem.RequestId;
              listx.Add(warpr);


          }










          // The output has one submission per input wrapper in the same order. An empty input
          // gives an empty list.
          return listx;




      }



    }




    
}
