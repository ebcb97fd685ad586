/*
 * Holds the invoice logic that all invoice-type subclasses share: GetFpBussiness picks a subclass
 * by type code, and each subclass supplies its SQL strings and its query and layout overrides. The
 * helpers here build SQL whose table or view name comes from a type code. Syncing uses a
 * connection and transaction owned by the caller: SelectMaxDateTime must run first to set
 * MaxDateTime, which SyncFp compares against each invoice before it inserts or updates.
 * UpdateSysFp marks rows as synced, and the static methods query lookup tables and export customer
 * and product lists as XML.
 */
using Dapper;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Xml;

namespace SellaVia.Cszs.Business.InvoiceManagement
{
    /// <summary>
    /// 发票业务处理
    /// </summary>
    public abstract class FpBusinessBase
    {
        /// <summary>
        /// Largest kprqsj in the main table, set by SelectMaxDateTime and read by SyncFp. Until it
        /// is set it holds DateTime.MinValue, so any later date counts as new.
        /// </summary>
        public DateTime MaxDateTime;

        public NLog.Logger Log = null;

        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string fplxdm;

        /// <summary>
        /// 插入主表SQL
        /// </summary>
        public string insertFpSql;

        /// <summary>
        /// 更新主表SQL
        /// </summary>
        public string updateFpSql;

        /// <summary>
        /// 插入附加项目SQL
        /// </summary>
        public string insertSqlQtxm;

        /// <summary>
        /// 插入明细SQL
        /// </summary>
        public string insertSqlMx;

        /// <summary>
        /// fplxdm becomes the suffix of every table name the base builds (T_Fp + fplxdm), so it
        /// must match the subclass's tables. The SQL fields stay null until the subclass
        /// constructor fills them.
        /// </summary>
        public FpBusinessBase(string _fplxdm)
        {
            fplxdm = _fplxdm;
            Log = NLog.LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// 获得发票查询界面配置
        /// </summary>
        /// <returns></returns>
        public abstract List<string> GetFpViewConfig();

        /// <summary>
        /// 获得发票明细查询界面配置
        /// </summary>
        /// <returns></returns>
        public abstract List<string> GetFpMxViewConfig();

        /// <summary>
        /// 查询发票明细（模糊查询）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="fplxdm"></param>
        /// <param name="fphm"></param>
        /// <param name="isSelectFeiPiao"></param>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public abstract IEnumerable<IBaseVFpMx> QueryV_Fpmx(
            DateTime startTime, DateTime endTime,
            string fplxdm, string fphm, bool isSelectFeiPiao,
             string conStr);

        /// <summary>
        /// 未上报的发票查询
        /// </summary>
        /// <param name="connStr"></param>
        /// <returns></returns>
        public abstract IEnumerable<Ifp> QueryUnSysFp(string connStr);

        /// <summary>
        /// 未上报的发票明细查询
        /// </summary>
        /// <param name="connStr"></param>
        /// <param name="fpid"></param>
        /// <returns></returns>
        public abstract IEnumerable<Ifp_mx> QueryUnSysFpMx(string connStr, string fpid);

        /// <summary>
        /// 获得当前授权可用的发票类型
        /// </summary>
        /// <returns></returns>
        public abstract List<SellaVia.Common.Util.Mode.ComBoxMode> GetInvoiceTypes();

        /// <summary>
        /// 获得查询未上报发票的SQL语句
        /// </summary>
        /// <returns></returns>
        public string GetUnSysFpQuerySql()
        {
            // Only rows with sftb = 0 are read, ordered by id. SQLite's limit 0,100 means offset 0
            // and at most 100 rows, so later rows are reached only after earlier ones stop having
            // sftb = 0.
            return "select * from T_Fp" + fplxdm + " where sftb =0  order by id limit 0,100";
        }

        /// <summary>
        /// 获得查询未上报发票明细的SQL语句
        /// </summary>
        /// <returns></returns>
        public string GetUnSysFpMxQuerySql(string fpid)
        {
            // fpid is passed through QuoteSqlText, so it is compared as a quoted text literal.
            return "select * from T_Fp" + fplxdm + "_mx where sftb=0 and fp_Id=" + QuoteSqlText(fpid) + " ";
        }

        private static string QuoteSqlText(string value)
        {
            // Wraps the value in single quotes and doubles any quote inside it: a'b becomes
            // 'a''b', and null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        public void UpdateSysFp(string connStr, string fpId, string fplxdm, ref string error)
        {
            SellaVia.Cszs.Mode.HttpSysData.UpdateSysMode update = new Cszs.Mode.HttpSysData.UpdateSysMode();
            DynamicParameters parameters = new DynamicParameters(update);
            parameters.Add("fpId", fpId);
            string mainSql = string.Format("update T_Fp{0} set sftb=@sftb, VersionCode=@VersionCode,tbsj=@tbsj where id=@fpId", fplxdm);
            // For "005" only the main table is updated, with no transaction, and a failure to open
            // is also caught into error.
            if (fplxdm == "005")
            {
                using (IDbConnection conn = new SQLiteConnection(connStr))
                {
                    try
                    {
                        conn.Open();
                        int afrows = conn.Execute(mainSql, parameters);
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }
                }
            }
            else
            {
                // Other types also mark their detail rows, matched by fp_Id, in the same
                // transaction, so both tables change together or, on error, neither does.
                string MXSQL = string.Format("update T_Fp{0}_mx set sftb=@sftb, VersionCode=@VersionCode,tbsj=@tbsj where fp_Id=@fpId", fplxdm);
                using (IDbConnection conn = new SQLiteConnection(connStr))
                {
                    // Open sits outside the try here, so a failure to open throws to the caller
                    // instead of filling error.
                    conn.Open();
                    IDbTransaction transaction = conn.BeginTransaction();
                    try
                    {
                        conn.Execute(mainSql, parameters, transaction);
                        conn.Execute(MXSQL, parameters, transaction);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                        transaction.Rollback();
                    }
                }
            }
        }

        public virtual string GetQueryV_FpmxSql(DateTime startTime, DateTime endTime,
             string fplxdm, string fphm,
                bool isSelectFeiPiao)
        {
            // The code "004007" selects the shared view V_Fpmx. Any other code names its own view,
            // so "026" gives V_Fp026mx.
            string tableName = "V_Fpmx";
            if (fplxdm != "004007")
            {
                tableName = "V_Fp" + fplxdm + "mx";
            }
            // Both bounds are inclusive and are embedded as quoted text in yyyy-MM-dd HH:mm:ss
            // form.
            string sql = string.Format("select * from {0}  where  kprqsj>='{1}' and kprqsj<='{2}' ", tableName,
                           startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!isSelectFeiPiao)
            {
                // Unless isSelectFeiPiao is true, rows whose fpzt is '2', '3' or '4' are left out.
                sql += string.Format(" and (fpzt <> '{0}' and fpzt <>'{1}' and fpzt <>'{2}')", "4", "3", "2");
            }
            if (!string.IsNullOrEmpty(fphm))
            {
                // The invoice number must match exactly; this is not a LIKE match.
                sql += string.Format(" and fphm ={0} ", QuoteSqlText(fphm));
            }
            return sql;
        }

        public virtual string GetQueryV_FpcxSql(DateTime startTime, DateTime endTime,
            string fplxdm,
            string fpzt, string fphm)
        {
            // Uses the same view-name rule as GetQueryV_FpmxSql: "004007" reads V_Fp, and any
            // other code reads V_Fp plus the code.
            string tableName = "V_Fp";
            if (fplxdm != "004007")
            {
                tableName = "V_Fp" + fplxdm;
            }
            string sql = string.Format("select * from {0}  where  kprqsj>='{1}' and kprqsj<='{2}' ", tableName,
                startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // The exact string "2,3,4" matches any of those states, "-1" adds no filter, and
            // anything else is compared as a quoted literal. null is not "-1", so it becomes fpzt
            // = ''.
            if (fpzt == "2,3,4")
            {
                sql += string.Format(" and (fpzt ={0} or fpzt ={1} or fpzt={2}) ", "4", "3", "2");
            }
            else if (fpzt != "-1")
            {
                sql += string.Format(" and fpzt ={0} ", QuoteSqlText(fpzt));
            }

            if (!string.IsNullOrEmpty(fphm))
            {
                sql += string.Format(" and fphm ={0} ", QuoteSqlText(fphm));
            }
            return sql;
        }

        /// <summary>
        /// Maps a type code to its subclass and passes the same code on as fplxdm. Only these five
        /// codes are recognised; any other value, including null, returns null, which callers must
        /// check.
        /// </summary>
        public static FpBusinessBase GetFpBussiness(string Value)
        {
            #region 增值税发票
            if (Value == "004")
            {
                return new Fp004Business("004");
            }
            if (Value == "007")
            {
                return new Fp007Business("007");
            }
            if (Value == "005")
            {
                return new Fp005Business("005");
            }
            #endregion

            if (Value == "026")
            {
                return new Fp026Business("026");
            }
            if (Value == "025")
            {
                return new Fp025Business("025");
            }

            return null;

        }

        /// <summary>
        /// 查询客户历史信息表
        /// </summary>
        /// <param name="ghdwmc"></param>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public static IEnumerable<T_Jckhxx> QueryJckhxx(string ghdwmc, string conStr)
        {
            // The %-wrapped parameter is always supplied, for a contains match, but is referenced
            // only when a name is given. With no name, every row is returned.
            string sql = string.Format("select * from T_Jckhxx");
            if (!string.IsNullOrEmpty(ghdwmc))
            {
                sql += " where ghdwmc like @ghdwmc";
            }
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<T_Jckhxx>(sql, new { ghdwmc = "%" + ghdwmc + "%" });
            }
        }

        /// <summary>
        /// 查询商品编码
        /// </summary>
        /// <param name="spbm"></param>
        /// <param name="spmc"></param>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public static IEnumerable<T_Jcspml> QueryJcspml(string spbm, string spmc, string conStr)
        {
            // where 1=1 lets each optional filter begin with and. When both filters are given a
            // row must match both; when neither is given, all rows come back.
            string sql = string.Format("select * from T_Jcspml where 1=1 ");
            if (!string.IsNullOrEmpty(spbm))
            {
                sql += " and spbm like @spbm";
            }
            if (!string.IsNullOrEmpty(spmc))
            {
                sql += " and  spmc like @spmc";
            }
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<T_Jcspml>(sql, new { spbm = "%" + spbm + "%", spmc = "%" + spmc + "%" });
            }
        }

        /// <summary>
        /// 查询机动车商品编码
        /// </summary>
        /// <param name="spbm"></param>
        /// <param name="cllx"></param>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public static IEnumerable<T_JdcJcspml> QueryJdcJcspml(string spbm, string cllx, string conStr)
        {
            // Same pattern as QueryJcspml, filtering on cllx instead of spmc.
            string sql = string.Format("select * from T_JdcJcspml where 1=1 ");
            if (!string.IsNullOrEmpty(spbm))
            {
                sql += " and spbm like @spbm";
            }
            if (!string.IsNullOrEmpty(cllx))
            {
                sql += " and  cllx like @cllx";
            }
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                return conn.Query<T_JdcJcspml>(sql, new { spbm = "%" + spbm + "%", cllx = "%" + cllx + "%" });
            }
        }

        /// <summary>
        /// 格式化机动车商品编码
        /// </summary>
        /// <param name="jdcJcspmls"></param>
        /// <returns></returns>
        public static List<T_Jcspml> JdcSpmlFormat(IEnumerable<T_JdcJcspml> jdcJcspmls)
        {
            // Converts the rows one to one. cllx is copied into spmc and hsbz is fixed at 1. sl is
            // set to an empty string, so these rows match no rate group in ExportJcspbmXml and are
            // exported under category 103.
            List<T_Jcspml> jcspmls = new List<T_Jcspml>();
            foreach (T_JdcJcspml item in jdcJcspmls)
            {
                T_Jcspml jcspml = new T_Jcspml();
                jcspml.kprqsj = item.kprqsj;
                jcspml.fplxdm = item.fplxdm;
                jcspml.spmc = item.cllx;
                jcspml.spbm = item.spbm;
                jcspml.zxbm = item.zxbm;
                jcspml.yhzcbs = item.yhzcbs;
                jcspml.slbs = item.slbs;
                jcspml.zzstsgl = item.zzstsgl;
                jcspml.sl = "";
                jcspml.hsbz = 1;
                jcspml.ggxh = "";
                jcspml.dw = "";
                jcspmls.Add(jcspml);
            }
            return jcspmls;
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
        public abstract IEnumerable<IVBaseVFp> QueryV_Fpcx(DateTime startTime, DateTime endTime,
            string fplxdm,
            string fpzt, string fphm, string conStr);


        /// <summary>
        /// 查询数据库中最大的开票日期
        /// </summary>
        /// <param name="conn"></param>
        public void SelectMaxDateTime(IDbConnection conn)
        {
            // Uses the caller's connection with no transaction. It must run before SyncFp so that
            // MaxDateTime reflects the table.
            string sql = string.Format("select Max(Kprqsj)from t_Fp" + fplxdm);
            MaxDateTime = conn.ExecuteScalar<DateTime>(sql);
        }

        public void SyncFp_mx(IDbConnection conn, IDbTransaction transaction, Ifp_mx fpFyxm)
        {
            // Binds @names from the passed object's properties, and the caller's transaction
            // commits or rolls back this row together with its invoice.
            conn.Execute(this.insertSqlMx, fpFyxm, transaction);
        }

        public void SyncFp_Qtxm(IDbConnection conn, IDbTransaction transaction, Ifp_qtxm_mx fpQtxm)
        {
            conn.Execute(this.insertSqlQtxm, fpQtxm, transaction);
        }

        /// <summary>
        /// Returns true only when it inserted the invoice. An insert happens when kprqsj is later
        /// than MaxDateTime, or when no fpzt is stored for this Id (a missing row, or a null or
        /// empty stored value). Otherwise a stored fpzt of 2, 3 or 4 leaves the row alone; failing
        /// that, an incoming fpzt of 2, 3 or 4 overwrites the row. For example, stored "1" with
        /// incoming "3" gives an update and false.
        /// </summary>
        public bool SyncFp(IDbConnection conn, IDbTransaction transaction,
            Ifp fp)
        {
            bool result = false;
            if (fp.kprqsj > MaxDateTime)
            {
                result = true;
            }

            string fpzt = null;
            string fpxztSql = string.Format("select fpzt from T_Fp{0} where Id =@Id", fplxdm);
            // The lookup runs inside the caller's transaction, so it sees rows inserted earlier in
            // the same sync.
            fpzt = conn.ExecuteScalar<string>(fpxztSql, new { Id = fp.Id },
                                        transaction);
            if (string.IsNullOrEmpty(fpzt))
            {
                result = true;
            }

            if (result)
            {
                // Either condition alone leads here, so a newer kprqsj causes an insert even when
                // a row with this Id was found.
                int rs = conn.Execute(this.insertFpSql, fp, transaction);
                return result;
            }

            if (fpzt == "2" || fpzt == "3" || fpzt == "4")
            {
                return false;
            }
            if (fp.fpzt == "2" || fp.fpzt == "3" || fp.fpzt == "4")
            {
                conn.Execute(this.updateFpSql, fp, transaction);
                return false;
            }
            return false;

        }

        #region 导出发票字典 
        /// <summary>
        /// 导出客户编码信息XML  
        /// </summary>
        /// <param name="jckhuxxs"></param>
        /// <returns></returns>
        public static string ExportJckhxxXml(List<T_Jckhxx> jckhuxxs)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "GB2312", null);
            XmlElement root = xmlDoc.DocumentElement;
            // DocumentElement is still null here, so InsertBefore with a null reference node
            // appends the GB2312 declaration ahead of the Data root added next.
            xmlDoc.InsertBefore(xmldecl, root);
            XmlElement element1 = null;
            //创建根节点
            element1 = xmlDoc.CreateElement("Data");
            xmlDoc.AppendChild(element1);
            //在根节点上添加属性
            element1.SetAttribute("TYPE", "KEHUBIANMA");
            //创建子节点  发票分类编码
            XmlElement Fenlei = xmlDoc.CreateElement("FENLEI");
            element1.AppendChild(Fenlei);

            //发票分类编码
            XmlElement fplbItem = xmlDoc.CreateElement("Row");
            fplbItem.SetAttribute("BM", "100");
            fplbItem.SetAttribute("PID", "0");
            fplbItem.SetAttribute("MC", "默认");
            fplbItem.SetAttribute("O_BM", "100");
            fplbItem.SetAttribute("O_PID", "0");
            Fenlei.AppendChild(fplbItem);
            //客户信息
            XmlElement KehuItem = xmlDoc.CreateElement("KHXX");
            // Customers are numbered upward from 10000001 under the single category 100, with BM
            // and O_BM equal: three customers get 10000001, 10000002 and 10000003. Null or empty
            // fields export as empty attributes, and an empty list gives an empty KHXX element.
            int start = 10000001;
            for (int i = 0; i < jckhuxxs.Count; i++)
            {
                fplbItem = xmlDoc.CreateElement("Row");
                fplbItem.SetAttribute("BM", start.ToString());
                fplbItem.SetAttribute("PID", "100");
                fplbItem.SetAttribute("MC", ExportGetValue(jckhuxxs[i].ghdwmc));
                fplbItem.SetAttribute("JM", "QLSHBYYCNJL");
                fplbItem.SetAttribute("NSRSBH", ExportGetValue(jckhuxxs[i].ghdwsbh));
                fplbItem.SetAttribute("DZ", ExportGetValue(jckhuxxs[i].ghdwdzdh));
                fplbItem.SetAttribute("YHZH", ExportGetValue(jckhuxxs[i].ghdwyhzh));
                fplbItem.SetAttribute("YJDZ", "");
                fplbItem.SetAttribute("O_BM", start.ToString());
                fplbItem.SetAttribute("O_PID", "100");
                start++;
                KehuItem.AppendChild(fplbItem);
            }

            element1.AppendChild(KehuItem);
            return XmlHelper.FormatXml(xmlDoc.OuterXml);
        }


        /// <summary>
        /// 导出商品编码信息XML
        /// </summary>
        /// <param name="jcspmls"></param>
        /// <returns></returns>
        public static string ExportJcspbmXml(List<T_Jcspml> jcspmls)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "GB2312", null);
            XmlElement root = xmlDoc.DocumentElement;
            xmlDoc.InsertBefore(xmldecl, root);
            XmlElement element1 = null;
            //创建根节点
            element1 = xmlDoc.CreateElement("Data");
            xmlDoc.AppendChild(element1);
            //在根节点上添加属性
            element1.SetAttribute("TYPE", "SPBIANMA");
            //创建子节点  发票分类编码
            XmlElement Fenlei = xmlDoc.CreateElement("FENLEI");
            element1.AppendChild(Fenlei);


            #region 创建税收分类编码
            // Five fixed categories, 100 to 104, are declared. Product rows go only under 100 to
            // 103, so 104 stays empty.
            XmlElement fplbItem = xmlDoc.CreateElement("Row");
            fplbItem.SetAttribute("BM", "100");
            fplbItem.SetAttribute("PID", "0");
            fplbItem.SetAttribute("MC", "一般货物");
            fplbItem.SetAttribute("OLD_BM", "100");
            fplbItem.SetAttribute("OLD_PID", "0");
            Fenlei.AppendChild(fplbItem);

            fplbItem = xmlDoc.CreateElement("Row");
            fplbItem.SetAttribute("BM", "101");
            fplbItem.SetAttribute("PID", "0");
            fplbItem.SetAttribute("MC", "简易征收");
            fplbItem.SetAttribute("OLD_BM", "101");
            fplbItem.SetAttribute("OLD_PID", "0");
            Fenlei.AppendChild(fplbItem);

            fplbItem = xmlDoc.CreateElement("Row");
            fplbItem.SetAttribute("BM", "102");
            fplbItem.SetAttribute("PID", "0");
            fplbItem.SetAttribute("MC", "一般商品13%");
            fplbItem.SetAttribute("OLD_BM", "102");
            fplbItem.SetAttribute("OLD_PID", "0");
            Fenlei.AppendChild(fplbItem);

            fplbItem = xmlDoc.CreateElement("Row");
            fplbItem.SetAttribute("BM", "103");
            fplbItem.SetAttribute("PID", "0");
            fplbItem.SetAttribute("MC", "代码转换");
            fplbItem.SetAttribute("OLD_BM", "103");
            fplbItem.SetAttribute("OLD_PID", "0");
            Fenlei.AppendChild(fplbItem);

            fplbItem = xmlDoc.CreateElement("Row");
            fplbItem.SetAttribute("BM", "104");
            fplbItem.SetAttribute("PID", "0");
            fplbItem.SetAttribute("MC", "劳务");
            fplbItem.SetAttribute("OLD_BM", "104");
            fplbItem.SetAttribute("OLD_PID", "0");
            Fenlei.AppendChild(fplbItem);

            #endregion

            // newlist starts as a copy of all products. Each rate group removes its matches, so
            // whatever is left, including rows with an empty sl, goes to category 103.
            List<T_Jcspml> newlist = new List<T_Jcspml>();
            newlist.AddRange(jcspmls);

            //一般货物
            XmlElement SPXX = xmlDoc.CreateElement("SPXX");
            // Each rate is matched as an exact string, with or without a trailing percent sign.
            // Any other spelling falls through to 103.
            List<T_Jcspml> CurList = jcspmls.FindAll(p => p.sl == "0.17%" || p.sl == "0.17").ToList();
            foreach (var item in CurList)
            {
                newlist.Remove(item);
            }
            // Each group numbers its BM values from its own base, and the bases are 100000 apart
            // (10000001, 10100001, 10200001, 10300001). A group of more than 100000 rows would
            // reach the next group's numbers.
            CreateItem(xmlDoc, SPXX, 10000001, "100", CurList);

            //简易征收
            CurList = jcspmls.FindAll(p => p.sl == "0.06%" || p.sl == "0.06").ToList();
            foreach (var item in CurList)
            {
                newlist.Remove(item);
            }
            CreateItem(xmlDoc, SPXX, 10100001, "101", CurList);


            CurList = jcspmls.FindAll(p => p.sl == "0.13%" || p.sl == "0.13").ToList();
            foreach (var item in CurList)
            {
                newlist.Remove(item);
            }
            CreateItem(xmlDoc, SPXX, 10200001, "102", CurList);

            CreateItem(xmlDoc, SPXX, 10300001, "103", newlist);
            element1.AppendChild(SPXX);

            string rs = XmlHelper.FormatXml(xmlDoc.OuterXml);
            return rs;
        }

        /// <summary>
        /// start is passed by value, so each call numbers from its own base, and BM equals OLD_BM
        /// for every row. JM is the pinyin helper's result for the name, upper-cased. SL comes from
        /// Dis_sl rather than sl.
        /// </summary>
        private static void CreateItem(XmlDocument xmlDoc, XmlElement SPXX, int start, string pid, List<T_Jcspml> jcspmls)
        {
            for (int i = 0; i < jcspmls.Count; i++)
            {
                XmlElement Item = xmlDoc.CreateElement("Row");
                Item.SetAttribute("BM", start.ToString());
                Item.SetAttribute("PID", pid);
                Item.SetAttribute("MC", ExportGetValue(jcspmls[i].spmc));
                Item.SetAttribute("JM", SellaVia.Common.ExtendUtil.Helper.WordHelper.GetFirstPinyin(ExportGetValue(jcspmls[i].spmc)).ToUpper()); ;
                Item.SetAttribute("SPSM", ExportGetValue(jcspmls[i].spsm));
                Item.SetAttribute("GGXH", ExportGetValue(jcspmls[i].ggxh));
                Item.SetAttribute("JLDW", ExportGetValue(jcspmls[i].dw));
                Item.SetAttribute("DJ", "");
                Item.SetAttribute("OLD_BM", start.ToString());
                Item.SetAttribute("OLD_PID", pid);
                Item.SetAttribute("SL", ExportGetValue(jcspmls[i].Dis_sl));
                Item.SetAttribute("HSBZ", ExportGetValue(jcspmls[i].hsbz.ToString()));
                Item.SetAttribute("SPFLBM", "");
                Item.SetAttribute("SPFLBMPID", "");
                Item.SetAttribute("SCBM", "");
                Item.SetAttribute("SLLX", "");
                Item.SetAttribute("SYYHBZ", "");
                Item.SetAttribute("YHZC", "");
                SPXX.AppendChild(Item);
                start++;
            }
        }

        private static string ExportGetValue(string str)
        {
            // Null and empty both become an empty string, so SetAttribute never receives null.
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            else
            {
                return str;
            }
        }
        #endregion

    }

}
