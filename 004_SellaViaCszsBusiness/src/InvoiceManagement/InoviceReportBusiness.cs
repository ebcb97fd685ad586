/*
 * Builds invoice statistics from a local SQLite database for one invoice type code. QueryFp loads
 * rows with status, amount, tax and rate as strings. GetInvoceReport turns those rows into ten
 * report rows, sums of amount or tax broken down by rate. GetInvoceToalDics counts invoices by
 * status and adds the ending stock taken from a device query. SetJePrecent and SetSePrecent do the
 * rate split: they sum through CountList, then use RemoveData to strip matched rows so only the
 * rest are summed as "other".
 */
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;


namespace SellaVia.Cszs.Business.InvoiceManagement
{
    /// <summary>
    /// Every member is static and the class has no fields, so calls share nothing beyond their
    /// arguments.
    /// </summary>
    public class InoviceReportBusiness
    {
        /// <summary>
        /// 根据查验数据统计
        /// </summary>
        /// <param name="fpTotalItems"></param>
        /// <returns></returns>
        public static List<InoviceReportMode> GetInvoceReport(List<FpTotalItemMode> fpTotalItems)
        {
            // Rows 1–4 sum amounts (je) for status codes "3", "0", "4" and "1", row 5 sums "0" and
            // "1" together, rows 6–9 repeat 1–4 with tax (se), and row 10 is derived from rows 7
            // and 9.
            List<InoviceReportMode> invoceReport = new List<InoviceReportMode>();
            InoviceReportMode inoviceMode1 = new InoviceReportMode();
            inoviceMode1.ProjectName = "销项正废金额";
            // FindAll returns a new list, so the removals done inside the helpers never shrink the
            // caller's fpTotalItems.
            SetJePrecent(inoviceMode1, fpTotalItems.FindAll(p => p.fpzt == "3"));
            invoceReport.Add(inoviceMode1);
            InoviceReportMode inoviceMode2 = new InoviceReportMode();
            inoviceMode2.ProjectName = "销项正数金额";
            SetJePrecent(inoviceMode2, fpTotalItems.FindAll(p => p.fpzt == "0"));
            invoceReport.Add(inoviceMode2);
            InoviceReportMode inoviceMode3 = new InoviceReportMode();
            inoviceMode3.ProjectName = "销项负废金额";
            SetJePrecent(inoviceMode3, fpTotalItems.FindAll(p => p.fpzt == "4"));
            invoceReport.Add(inoviceMode3);
            InoviceReportMode inoviceMode4 = new InoviceReportMode();
            inoviceMode4.ProjectName = "销项负数金额";
            SetJePrecent(inoviceMode4, fpTotalItems.FindAll(p => p.fpzt == "1"));
            invoceReport.Add(inoviceMode4);
            InoviceReportMode inoviceMode5 = new InoviceReportMode();
            // Positive and negative invoices together: negative rows carry negative amounts.
            inoviceMode5.ProjectName = "实际销售金额";
            SetJePrecent(inoviceMode5, fpTotalItems.FindAll(p => p.fpzt == "0" || p.fpzt == "1"));
            invoceReport.Add(inoviceMode5);
            InoviceReportMode inoviceMode6 = new InoviceReportMode();
            inoviceMode6.ProjectName = "销项正废税额";
            SetSePrecent(inoviceMode6, fpTotalItems.FindAll(p => p.fpzt == "3"));
            invoceReport.Add(inoviceMode6);
            InoviceReportMode inoviceMode7 = new InoviceReportMode();
            inoviceMode7.ProjectName = "销项正数税额";
            SetSePrecent(inoviceMode7, fpTotalItems.FindAll(p => p.fpzt == "0"));
            invoceReport.Add(inoviceMode7);
            InoviceReportMode inoviceMode8 = new InoviceReportMode();
            inoviceMode8.ProjectName = "销项负废税额";
            SetSePrecent(inoviceMode8, fpTotalItems.FindAll(p => p.fpzt == "4"));
            invoceReport.Add(inoviceMode8);
            InoviceReportMode inoviceMode9 = new InoviceReportMode();
            inoviceMode9.ProjectName = "销项负数税额";
            SetSePrecent(inoviceMode9, fpTotalItems.FindAll(p => p.fpzt == "1"));
            invoceReport.Add(inoviceMode9);
            InoviceReportMode inoviceMode10 = new InoviceReportMode();

            inoviceMode10.ProjectName = "实际销项税额";
            // Math.Abs makes the subtraction give the same result whether negative-invoice tax is
            // stored signed or unsigned. Example: positive tax 100 and negative tax -30 (or 30)
            // give 100 - 30 = 70.
            inoviceMode10.Total = inoviceMode7.Total - Math.Abs(inoviceMode9.Total);
            inoviceMode10.Percentage17 = inoviceMode7.Percentage17 - Math.Abs(inoviceMode9.Percentage17);
            inoviceMode10.Percentage13 = inoviceMode7.Percentage13 - Math.Abs(inoviceMode9.Percentage13);
            inoviceMode10.Percentage11 = inoviceMode7.Percentage11 - Math.Abs(inoviceMode9.Percentage11);
            inoviceMode10.Percentage6 = inoviceMode7.Percentage6 - Math.Abs(inoviceMode9.Percentage6);
            inoviceMode10.Percentage4 = inoviceMode7.Percentage4 - Math.Abs(inoviceMode9.Percentage4);
            inoviceMode10.PercentageOther = inoviceMode7.PercentageOther - Math.Abs(inoviceMode9.PercentageOther);

            invoceReport.Add(inoviceMode10);
            return invoceReport;
        }

        /// <summary>
        /// 设置税额
        /// </summary>
        /// <param name="invoiceReport"></param>
        /// <param name="fpTotalItems"></param>
        private static void SetSePrecent(InoviceReportMode invoiceReport, List<FpTotalItemMode> fpTotalItems)
        {
            // Total covers every row of the status group, including rows with an empty rate, so it
            // equals the five rate buckets plus PercentageOther.
            invoiceReport.Total = CountList(fpTotalItems.Select(p => p.se).ToList());
            // Rows whose rate is null or empty are left out of the rate buckets but stay in
            // fpTotalItems, so they end up in PercentageOther.
            List<FpTotalItemMode> totalItems = fpTotalItems.FindAll(p => !string.IsNullOrEmpty(p.sl)).ToList();

            // A rate matches when written either as a percent or as a decimal fraction. Any other
            // spelling, such as "0.170", matches no bucket and falls into PercentageOther.
            List<FpTotalItemMode> items17 = totalItems.FindAll(p => p.sl == "17%" || p.sl == "0.17");
            invoiceReport.Percentage17 = CountList(items17.Select(p => p.se).ToList());

            List<FpTotalItemMode> items13 = totalItems.FindAll(p => p.sl == "13%" || p.sl == "0.13");
            invoiceReport.Percentage13 = CountList(items13.Select(p => p.se).ToList());

            List<FpTotalItemMode> items11 = totalItems.FindAll(p => p.sl == "11%" || p.sl == "0.11");
            invoiceReport.Percentage11 = CountList(items11.Select(p => p.se).ToList());


            List<FpTotalItemMode> items6 = totalItems.FindAll(p => p.sl == "6%" || p.sl == "0.06");
            invoiceReport.Percentage6 = CountList(items6.Select(p => p.se).ToList());

            List<FpTotalItemMode> items4 = totalItems.FindAll(p => p.sl == "4%" || p.sl == "0.04");
            invoiceReport.Percentage4 = CountList(items4.Select(p => p.se).ToList());

            // Matched rows are removed from the working list so the final sum counts only rows
            // that matched no bucket. The five filters are disjoint, so no row is removed twice.
            RemoveData(fpTotalItems, items17);
            RemoveData(fpTotalItems, items13);
            RemoveData(fpTotalItems, items11);
            RemoveData(fpTotalItems, items6);
            RemoveData(fpTotalItems, items4);

            // Example: rows 17% with se 10, 9% with se 4 and an empty rate with se 2 give
            // Percentage17 = 10, PercentageOther = 6 and Total = 16.
            invoiceReport.PercentageOther = CountList(fpTotalItems.Select(p => p.se).ToList());






        }
        /// <summary>
        /// 删除包含的项目
        /// </summary>
        /// <param name="fpTotalItems"></param>
        /// <param name="removeItems"></param>
        public static void RemoveData(List<FpTotalItemMode> fpTotalItems, List<FpTotalItemMode> removeItems)
        {
            // List.Remove deletes the first equal element. Because removeItems was filtered from
            // the same list, each matched row is taken out once.
            foreach (FpTotalItemMode mode in removeItems)
            {
                fpTotalItems.Remove(mode);
            }
        }

        /// <summary>
        /// 计量金额
        /// </summary>
        /// <param name="invoiceReport"></param>
        /// <param name="fpTotalItems"></param>
        private static void SetJePrecent(InoviceReportMode invoiceReport, List<FpTotalItemMode> fpTotalItems)
        {
            // Same steps as SetSePrecent, but summing the amount field je instead of the tax field
            // se.
            invoiceReport.Total = CountList(fpTotalItems.Select(p => p.je).ToList());

            List<FpTotalItemMode> totalItems = fpTotalItems.FindAll(p => !string.IsNullOrEmpty(p.sl)).ToList();

            List<FpTotalItemMode> items17 = totalItems.FindAll(p => p.sl == "17%" || p.sl == "0.17");
            invoiceReport.Percentage17 = CountList(items17.Select(p => p.je).ToList());

            List<FpTotalItemMode> items13 = totalItems.FindAll(p => p.sl == "13%" || p.sl == "0.13");
            invoiceReport.Percentage13 = CountList(items13.Select(p => p.je).ToList());

            List<FpTotalItemMode> items11 = totalItems.FindAll(p => p.sl == "11%" || p.sl == "0.11");
            invoiceReport.Percentage11 = CountList(items11.Select(p => p.je).ToList());


            List<FpTotalItemMode> items6 = totalItems.FindAll(p => p.sl == "6%" || p.sl == "0.06");
            invoiceReport.Percentage6 = CountList(items6.Select(p => p.je).ToList());

            List<FpTotalItemMode> items4 = totalItems.FindAll(p => p.sl == "4%" || p.sl == "0.04");
            invoiceReport.Percentage4 = CountList(items4.Select(p => p.je).ToList());

            RemoveData(fpTotalItems, items17);
            RemoveData(fpTotalItems, items13);
            RemoveData(fpTotalItems, items11);
            RemoveData(fpTotalItems, items6);
            RemoveData(fpTotalItems, items4);

            invoiceReport.PercentageOther = CountList(fpTotalItems.Select(p => p.je).ToList());


        }
        /// <summary>
        /// 统计列表数据
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public static decimal CountList(List<string> items)
        {
            // An empty list returns 0.
            decimal total = 0;
            foreach (string item in items)
            {
                // Null or empty strings are skipped rather than treated as zero. Any other
                // non-numeric text makes Convert.ToDecimal throw, which aborts the whole report.
                if (!string.IsNullOrEmpty(item))
                {
                    // Convert.ToDecimal parses with the current culture, so the decimal separator
                    // in stored values must match it.
                    total = total + Convert.ToDecimal(item);
                }
            }
            return total;

        }

        /// <summary>
        /// 获取发票统计信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetInvoceToalDics(DateTime startTime, DateTime endTime, string conStr, UserLoginMode userLogin, string fplxdm)
        {
            Dictionary<string, string> dicTotal = new Dictionary<string, string>();
            List<string> datas = new List<string>();
            // The type code becomes part of the table name, so each invoice type has its own
            // table. The dates are passed as query parameters.
            string sql = string.Format("select fpzt  from T_Fp{0}  where  kprqsj>=@startTime and kprqsj<=@endTime ", fplxdm);
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                // Dates are sent as "yyyy-MM-dd HH:mm:ss" text, so the comparison is a string
                // comparison on kprqsj. It is correct only when stored values use the same format.
                // Both bounds are inclusive.
                datas = conn.Query<string>(sql, new { startTime = startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime = endTime.ToString("yyyy-MM-dd HH:mm:ss") }).ToList();
            }
            // Entries with a single space have no data source here. They stay in the dictionary so
            // the key set is the same on every call.
            dicTotal.Add("期初始库存份数", " ");
            dicTotal.Add("正数发票份数", datas.FindAll(p => p == "0").Count.ToString());
            dicTotal.Add("负数发票份数", datas.FindAll(p => p == "1").Count.ToString());
            dicTotal.Add("购进发票份数", " ");
            // Status codes "2" and "3" are both counted as positive voided invoices. In
            // GetInvoceReport, by contrast, only "3" is summed.
            dicTotal.Add("正数废票份数", datas.FindAll(p => p == "3" || p == "2").Count.ToString());
            dicTotal.Add("负数废票份数", datas.FindAll(p => p == "4").Count.ToString());
            dicTotal.Add("退回发票份数", " ");
            // The ending stock comes from a device query built from the logged-in user's
            // registration data and passwords, not from the database.
            FpGpxx result = AccessSkpHelper.GetGpxxcxReply(userLogin.RegSkpxx.nsrsbh, userLogin.RegSkpxx.skpbh, fplxdm, userLogin.yhcs.Skpkl, userLogin.yhcs.keypwd);
            // On a non-success return code, the device's message text is stored as the ending
            // stock value so the caller still gets the key.
            if (result.returncode != "00000000")
            {
                dicTotal.Add("期末库存份数", result.returnmsg);
            }
            else
            {
                // A number is shown only when exactly one stock item comes back. Zero or several
                // items leave a blank.
                if (result.GpxcItems.Count == 1)
                {
                    dicTotal.Add("期末库存份数", result.GpxcItems[0].syfs);
                }
                else
                {
                    dicTotal.Add("期末库存份数", " ");
                }
            }


            return dicTotal;
        }


        /// <summary>
        /// 查询发票信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="fplxdm"></param>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public static List<FpTotalItemMode> QueryFp(DateTime startTime, DateTime endTime, string fplxdm, string conStr)
        {
            string sql = "";
            List<FpTotalItemMode> fpTotalItems = new List<FpTotalItemMode>();
            // Type "005" keeps its amounts on the header table. Every other type keeps them on a
            // detail table joined by fp_Id.
            if (fplxdm != "005")
            {
                // The join yields one row per detail line, each repeating the header's fpzt. A
                // header with three lines therefore counts three times in the report sums.
                sql = string.Format("select fpzt,je,se,sl from T_Fp{0} inner Join T_Fp{0}_mx on T_Fp{0}.Id=T_Fp{0}_mx.fp_Id  where  kprqsj>=@startTime and kprqsj<=@endTime ", fplxdm);
            }
            else
            {
                // Columns are aliased to je, se and sl so both queries produce the same column
                // names for mapping into FpTotalItemMode.
                sql = string.Format("select fpzt, bhsj as je ,zzsse as se,zzssl as sl  from T_Fp{0}  where  kprqsj>=@startTime and kprqsj<=@endTime ", fplxdm);
            }
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                // Dapper fills FpTotalItemMode by matching column names to its properties. An
                // empty date range yields an empty list, and GetInvoceReport then reports zeros.
                fpTotalItems.AddRange(conn.Query<FpTotalItemMode>(sql, new { startTime = startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime = endTime.ToString("yyyy-MM-dd HH:mm:ss") }).ToList());
            }
            return fpTotalItems;




        }
    }
}
