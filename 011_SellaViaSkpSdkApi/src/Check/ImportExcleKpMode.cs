/*
 * Converts invoice data between three shapes: DataTable rows, flat ImportExcleKpMode records (one
 * per detail line, each repeating its invoice's header fields), and an ImportKpMode header holding
 * ImportKpMxMode lines. LoadExcle reads a table into flat records, and GetDataTable writes flat
 * records back into a table with a fixed column order. One GetExcleKpModes overload splits an
 * ImportKpMode into flat records; the other groups flat records by order_num back into an
 * ImportKpMode. Each conversion builds new objects and keeps no state between calls.
 */
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SellaVia.SkpSdkApi.Check
{
    /// <summary>
    /// One instance is one detail line plus a copy of its invoice header; every field holds cell
    /// text as a string.
    /// </summary>
    public class ImportExcleKpMode
    {
        /// <summary>
        /// 根据DataTable构立ImportKpMode
        /// </summary>
        public static List<ImportExcleKpMode> LoadExcle(DataTable inpurtDateTable)
        {
            // Rows become records one for one, in table order; no values are validated here.
            List<ImportExcleKpMode> importkps = new List<ImportExcleKpMode>();
            foreach (DataRow excelDataRow in inpurtDateTable.Rows)
            {
                ImportExcleKpMode excleKp = new ImportExcleKpMode();
                // The record is added before it is filled; the list holds the same reference, so
                // the assignments below still reach it.
                importkps.Add(excleKp);

                // The indexer throws for a column the table lacks, so every column read this way
                // must exist, as CheckExcel's column check requires. This test holds for empty
                // cells too, which come back as DBNull.Value and turn into "".
                if (excelDataRow["单据号"] != null)
                {
                    excleKp.order_num = excelDataRow["单据号"].ToString().Trim();
                }
                if (excelDataRow["发票类型代码"] != null)
                {
                    excleKp.fplxdm = excelDataRow["发票类型代码"].ToString().Trim();
                }
                // 开票人 and 备注 are guarded with Columns.Contains, so a table without them still
                // loads, with kpr and bz left null.
                if (excelDataRow.Table.Columns.Contains("开票人"))
                {
                    excleKp.kpr = excelDataRow["开票人"].ToString().Trim();
                }
                if (excelDataRow["购方名称"] != null)
                {
                    excleKp.gfmc = excelDataRow["购方名称"].ToString().Trim();
                }
                if (excelDataRow["购方税号"] != null)
                {
                    excleKp.gfsh = excelDataRow["购方税号"].ToString().Trim();
                }

                if (excelDataRow["购方地址电话"] != null)
                {
                    excleKp.gfdzdh = excelDataRow["购方地址电话"].ToString().Trim();
                }
                if (excelDataRow["购方银行帐号"] != null)
                {
                    excleKp.gfyhzh = excelDataRow["购方银行帐号"].ToString().Trim();
                }
                if (excelDataRow.Table.Columns.Contains("备注"))
                {
                    excleKp.bz = excelDataRow["备注"].ToString().Trim();
                }
                if (excelDataRow["复核人"] != null)
                {
                    excleKp.fhr = excelDataRow["复核人"].ToString().Trim();
                }
                if (excelDataRow["收款人"] != null)
                {
                    excleKp.skr = excelDataRow["收款人"].ToString().Trim();
                }
                if (excelDataRow["货物名称"] != null)
                {
                    excleKp.hwmc = excelDataRow["货物名称"].ToString().Trim();
                }
                if (excelDataRow["计量单位"] != null)
                {
                    excleKp.jldw = excelDataRow["计量单位"].ToString().Trim();
                }
                if (excelDataRow["规格"] != null)
                {
                    excleKp.gg = excelDataRow["规格"].ToString().Trim();
                }
                if (excelDataRow["数量"] != null)
                {
                    // spsl takes the 数量 cell, while sl takes the 税率 cell below.
                    excleKp.spsl = excelDataRow["数量"].ToString().Trim();
                }
                if (excelDataRow["金额"] != null)
                {
                    excleKp.je = excelDataRow["金额"].ToString().Trim();
                }
                if (excelDataRow["税率"] != null)
                {
                    excleKp.sl = excelDataRow["税率"].ToString().Trim();
                }
                if (excelDataRow["商品税目"] != null)
                {
                    excleKp.spsm = excelDataRow["商品税目"].ToString().Trim();
                }
                if (excelDataRow["折扣金额"] != null)
                {
                    excleKp.zkje = excelDataRow["折扣金额"].ToString().Trim();
                }
                if (excelDataRow["税额"] != null)
                {
                    excleKp.se = excelDataRow["税额"].ToString().Trim();
                }
                if (excelDataRow["折扣税额"] != null)
                {
                    excleKp.zkse = excelDataRow["折扣税额"].ToString().Trim();
                }
                if (excelDataRow["单价"] != null)
                {
                    excleKp.dj = excelDataRow["单价"].ToString().Trim();
                }
                if (excelDataRow["含税标志"] != null)
                {
                    excleKp.hsbz = excelDataRow["含税标志"].ToString().Trim();
                }
                if (excelDataRow["商品编码"] != null)
                {
                    excleKp.spbm = excelDataRow["商品编码"].ToString().Trim();
                }
                if (excelDataRow["纳税人自行编码"] != null)
                {
                    excleKp.nsrzxbm = excelDataRow["纳税人自行编码"].ToString().Trim();
                }
                if (excelDataRow["使用优惠政策标识"] != null)
                {
                    excleKp.yhzcbs = excelDataRow["使用优惠政策标识"].ToString().Trim();
                }
                if (excelDataRow["零税率标识"] != null)
                {
                    excleKp.lslbs = excelDataRow["零税率标识"].ToString().Trim();
                }
                if (excelDataRow["增值税特殊管理"] != null)
                {
                    excleKp.zzstsgl = excelDataRow["增值税特殊管理"].ToString().Trim();
                }
                if (excelDataRow["购买方手机号码"] != null)
                {
                    excleKp.gfsjhm = excelDataRow["购买方手机号码"].ToString().Trim();
                }
                if (excelDataRow["购买方电子邮箱"] != null)
                {
                    excleKp.gfdzyx = excelDataRow["购买方电子邮箱"].ToString().Trim();
                }
                if (excelDataRow["购买方微信帐号"] != null)
                {
                    excleKp.gfwxh = excelDataRow["购买方微信帐号"].ToString().Trim();
                }

            }
            return importkps;
        }

        #region 主表
        public string order_num { get; set; }

        /// <summary>
        /// ImportKpMode has no matching field, so kpr is lost whenever records pass through the
        /// grouped form.
        /// </summary>
        public string kpr { get; set; }

        public string fplxdm { get; set; }

        public string gfmc { get; set; }

        public string gfsh { get; set; }

        public string gfdzdh { get; set; }

        public string gfyhzh { get; set; }

        public string bz { get; set; }

        public string fhr { get; set; }

        public string skr { get; set; }
        #endregion
        #region 明细

        public string hwmc { get; set; }

        public string jldw { get; set; }

        public string gg { get; set; }

        public string spsl { get; set; }

        public string je { get; set; }

        public string sl { get; set; }

        public string spsm { get; set; }

        public string zkje { get; set; }

        public string se { get; set; }

        public string zkse { get; set; }

        public string dj { get; set; }

        public string hsbz { get; set; }

        public string spbm { get; set; }

        public string nsrzxbm { get; set; }

        public string yhzcbs { get; set; }

        public string lslbs { get; set; }

        public string zzstsgl { get; set; }

        public string gfsjhm { get; set; }

        public string gfdzyx { get; set; }

        public string gfwxh { get; set; }
        #endregion


        /// <summary>
        /// 组合一个对象
        /// </summary>
        public static List<ImportExcleKpMode> GetExcleKpModes(ImportKpMode importKp)
        {
            // Each spitems line becomes one flat record with the header fields copied onto it; kpr
            // stays null, and xfyhzh and xfdzdh are not carried over. An empty spitems gives an
            // empty list.
            List<ImportExcleKpMode> importExcleKps = new List<ImportExcleKpMode>();


            foreach (ImportKpMxMode item in importKp.spitems)
            {
                ImportExcleKpMode importExcleKp = new ImportExcleKpMode();
                importExcleKp.order_num = importKp.order_num;
                importExcleKp.fplxdm = importKp.fplxdm;
                importExcleKp.gfmc = importKp.gfmc;
                importExcleKp.gfsh = importKp.gfsh;
                importExcleKp.gfdzdh = importKp.gfdzdh;
                importExcleKp.gfyhzh = importKp.gfyhzh;
                importExcleKp.bz = importKp.bz;
                importExcleKp.fhr = importKp.fhr;
                importExcleKp.skr = importKp.skr;
                importExcleKp.hwmc = item.hwmc;
                importExcleKp.jldw = item.jldw;

                importExcleKp.gg = item.gg;
                importExcleKp.spsl = item.spsl;
                importExcleKp.je = item.je;
                importExcleKp.sl = item.sl;
                importExcleKp.spsm = item.spsm;
                importExcleKp.zkje = item.zkje;
                importExcleKp.se = item.se;
                importExcleKp.zkse = item.zkse;
                importExcleKp.dj = item.dj;
                importExcleKp.hsbz = item.hsbz;
                importExcleKp.spbm = item.spbm;
                importExcleKp.nsrzxbm = item.nsrzxbm;
                importExcleKp.yhzcbs = item.yhzcbs;
                importExcleKp.lslbs = item.lslbs;
                importExcleKp.zzstsgl = item.zzstsgl;

                importExcleKp.gfsjhm = item.gfsjhm;
                importExcleKp.gfdzyx = item.gfdzyx;
                importExcleKp.gfwxh = item.gfwxh;
                importExcleKps.Add(importExcleKp);
            }

            return importExcleKps;
        }

        /// <summary>
        /// 组合一个list
        /// </summary>
        public static ImportKpMode GetExcleKpModes(List<ImportExcleKpMode> kpItems)
        {


            //第一步按单据号分组
            var oredernumSplit = kpItems.GroupBy(p => p.order_num, p => p);


            // The return inside this loop means only the first group becomes the result, that is,
            // the order_num seen first in kpItems; records with other order numbers are not
            // included. An empty list skips the loop and returns null.
            foreach (var importExcleKps in oredernumSplit)
            {
                ImportKpMode importKp = new ImportKpMode();

                // The header comes from the first record of the group only; differing header
                // values in later records of the same group are ignored.
                foreach (ImportExcleKpMode importExcleKpMode in importExcleKps)
                {
                    importKp.order_num = importExcleKpMode.order_num;
                    importKp.fplxdm = importExcleKpMode.fplxdm;
                    importKp.gfmc = importExcleKpMode.gfmc;
                    importKp.gfsh = importExcleKpMode.gfsh;
                    importKp.gfdzdh = importExcleKpMode.gfdzdh;
                    importKp.gfyhzh = importExcleKpMode.gfyhzh;
                    importKp.bz = importExcleKpMode.bz;
                    importKp.fhr = importExcleKpMode.fhr;
                    importKp.skr = importExcleKpMode.skr;
                    break;
                }


                ImportKpMxMode importKpMxM = null;
                // Every record in the group, the first one included, becomes a detail line in its
                // original order.
                foreach (ImportExcleKpMode importExcleKpMode in importExcleKps)
                {


                    importKpMxM = new ImportKpMxMode();
                    importKpMxM.hwmc = importExcleKpMode.hwmc;
                    importKpMxM.jldw = importExcleKpMode.jldw;
                    importKpMxM.gg = importExcleKpMode.gg;
                    importKpMxM.spsl = importExcleKpMode.spsl;
                    importKpMxM.je = importExcleKpMode.je;
                    importKpMxM.sl = importExcleKpMode.sl;
                    importKpMxM.spsm = importExcleKpMode.spsm;
                    importKpMxM.zkje = importExcleKpMode.zkje;
                    importKpMxM.se = importExcleKpMode.se;
                    importKpMxM.zkse = importExcleKpMode.zkse;
                    importKpMxM.dj = importExcleKpMode.dj;
                    importKpMxM.hsbz = importExcleKpMode.hsbz;
                    importKpMxM.spbm = importExcleKpMode.spbm;
                    importKpMxM.nsrzxbm = importExcleKpMode.nsrzxbm;
                    importKpMxM.yhzcbs = importExcleKpMode.yhzcbs;
                    importKpMxM.lslbs = importExcleKpMode.lslbs;
                    importKpMxM.zzstsgl = importExcleKpMode.zzstsgl;
                    importKpMxM.gfsjhm = importExcleKpMode.gfsjhm;
                    importKpMxM.gfdzyx = importExcleKpMode.gfdzyx;
                    importKpMxM.gfwxh = importExcleKpMode.gfwxh;




                    // spitems is created by its field initializer, so lines can be added without
                    // any setup.
                    importKp.spitems.Add(importKpMxM);

                }
                return importKp;

            }
            return null;

        }

        /// <summary>
        /// 转换为datatable
        /// </summary>
        public static DataTable GetDataTable(List<ImportExcleKpMode> exImportKps)
        {
            //导出模板
            DataTable dtbl = new DataTable();
            // This fixes the column order of the output table. It includes 开票人 and 备注 on top of
            // CheckExcel's list, so the table can be fed back to CheckExcel and LoadExcle.
            string columns = "单据号|发票类型代码|开票人|购方名称|购方税号|购方地址电话|购方银行帐号|备注|复核人|收款人|货物名称|计量单位|规格|数量|金额|税率|商品税目|折扣金额|税额|折扣税额|单价|含税标志|商品编码|纳税人自行编码|使用优惠政策标识|零税率标识|增值税特殊管理|购买方手机号码|购买方电子邮箱|购买方微信帐号";
            var colsArry = columns.Split('|');
            foreach (string col in colsArry)
            {
                // Every column is typed as string, which matches the string properties written
                // into it.
                DataColumn dc = new DataColumn(col, System.Type.GetType("System.String"));
                dtbl.Columns.Add(dc);

            }
            // Each record becomes one row, in list order.
            foreach (ImportExcleKpMode excleKp in exImportKps)
            {
                DataRow row = dtbl.NewRow();
                row["单据号"] = excleKp.order_num;
                row["发票类型代码"] = excleKp.fplxdm;
                row["开票人"] = excleKp.kpr;
                row["购方名称"] = excleKp.gfmc;
                row["购方税号"] = excleKp.gfsh;
                row["购方地址电话"] = excleKp.gfdzdh;
                row["购方银行帐号"] = excleKp.gfyhzh;
                row["备注"] = excleKp.bz;
                row["复核人"] = excleKp.fhr;
                row["收款人"] = excleKp.skr;

                row["货物名称"] = excleKp.hwmc;
                row["计量单位"] = excleKp.jldw;
                row["规格"] = excleKp.gg;
                row["数量"] = excleKp.spsl;
                row["金额"] = excleKp.je;
                row["税率"] = excleKp.sl;
                row["商品税目"] = excleKp.spsm;
                row["折扣金额"] = excleKp.zkje;
                row["税额"] = excleKp.se;
                row["折扣税额"] = excleKp.zkse;
                row["单价"] = excleKp.dj;
                row["含税标志"] = excleKp.hsbz;
                row["商品编码"] = excleKp.spbm;
                row["纳税人自行编码"] = excleKp.nsrzxbm;
                row["使用优惠政策标识"] = excleKp.yhzcbs;
                row["零税率标识"] = excleKp.lslbs;
                row["增值税特殊管理"] = excleKp.zzstsgl;

                row["购买方手机号码"] = excleKp.gfsjhm;
                row["购买方电子邮箱"] = excleKp.gfdzyx;
                row["购买方微信帐号"] = excleKp.gfwxh;
                dtbl.Rows.Add(row);
            }
            // An empty input list still yields a table with all columns and no rows.
            return dtbl;
        }

    }

}
