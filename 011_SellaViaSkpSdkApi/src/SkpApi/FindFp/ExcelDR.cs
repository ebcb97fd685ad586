/*
 * Groups checked sheet rows by order number and builds one issue request per group through a
 * single generic routine, for types 004, 007 or 026. Each group's first row supplies the buyer and
 * header fields, and every row becomes a goods line. A nonzero discount adds a negative line
 * directly after its row. Optional fields are set by reflection, so a target class without such a
 * property skips it, and a blank cell never overwrites a default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SellaVia.SkpSdkApi.Check;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;

namespace SellaVia.SkpSdkApi.SkpApi.FindFp
{
    /// <summary>
    /// Turns a checked import sheet (ExcleKpCheckBussiness.CheckExcel) into issue requests, one per
    /// 单据号, keyed by it; a row with 折扣金额 gets a discount line after it.
    /// </summary>
    public static class ExcelDR
    {
        public static Dictionary<string, SingleFpkjWarper> ZHexcel004(DataTable dt, string kpyxm, string tspz)
        {
            return Convert<T_Fpkj004, T_Fpkj004_mx>(dt, kpyxm, tspz);
        }

        public static Dictionary<string, SingleFpkjWarper> ZHexcel007(DataTable dt, string kpyxm, string tspz)
        {
            return Convert<T_Fpkj007, T_Fpkj007_mx>(dt, kpyxm, tspz);
        }

        public static Dictionary<string, SingleFpkjWarper> ZHexcel026(DataTable dt, string kpyxm, string tspz)
        {
            return Convert<T_Fpkj026, T_Fpkj026_mx>(dt, kpyxm, tspz);
        }

        private static Dictionary<string, SingleFpkjWarper> Convert<TFp, TMx>(DataTable dt, string kpyxm, string tspz)
            where TFp : Ifpkj, new() where TMx : Ifpkj_mx, new()
        {
            var result = new Dictionary<string, SingleFpkjWarper>();
            // GroupBy keeps order numbers in first-appearance order and keeps the rows within each
            // group in sheet order. So lines, and the discount line after each, appear in sheet
            // order.
            foreach (var order in ImportExcleKpMode.LoadExcle(dt).GroupBy(p => p.order_num))
            {
                ImportExcleKpMode first = order.First();
                TFp fp = new TFp();
                fp.RequestId = order.Key;
                fp.ghdwmc = first.gfmc;
                fp.ghdwsbh = first.gfsh;
                fp.ghdwdzdh = first.gfdzdh;
                fp.ghdwyhzh = first.gfyhzh;
                Set(fp, "bz", first.bz);
                Set(fp, "fhr", first.fhr);
                Set(fp, "skr", first.skr);
                // A non-empty operator name overrides kpr for every request. A null or empty one
                // falls back to the first row's kpr.
                Set(fp, "kpr", string.IsNullOrEmpty(kpyxm) ? first.kpr : kpyxm);
                Set(fp, "tspz", tspz);
                Set(fp, "tel", first.gfsjhm);
                Set(fp, "email", first.gfdzyx);
                SingleFpkjWarper warper = new SingleFpkjWarper(fp);
                foreach (ImportExcleKpMode row in order)
                {
                    TMx mx = NewLine<TMx>(fp, row);
                    warper.FpFyxms.Add(mx);
                    // decimal.Parse uses the current culture and throws on text it cannot read.
                    // "0" or "0.00" counts as no discount, so no extra line is added.
                    if (!string.IsNullOrEmpty(row.zkje) && decimal.Parse(row.zkje) != 0)
                    {
                        // A row that carries a discount is marked 2, and the discount line that
                        // follows is marked 1. Rows without a discount keep the line type's
                        // default.
                        mx.fphxz = 2;
                        TMx zk = NewLine<TMx>(fp, row);
                        zk.fphxz = 1;
                        zk.spsl = null;
                        zk.dj = null;
                        // Forced negative and formatted to two decimals whatever sign the sheet
                        // uses. For example, "5" and "-5" both give "-5.00".
                        zk.je = (-Math.Abs(decimal.Parse(row.zkje))).ToString("f2");
                        // Tax follows the same sign rule. A blank zkse leaves the discount line's
                        // tax null, not zero.
                        zk.se = string.IsNullOrEmpty(row.zkse) ? null : (-Math.Abs(decimal.Parse(row.zkse))).ToString("f2");
                        warper.FpFyxms.Add(zk);
                    }
                }
                // GroupBy keys are distinct, so each order number is written exactly once here.
                result[order.Key] = warper;
            }
            return result;
        }

        private static TMx NewLine<TMx>(Ifpkj fp, ImportExcleKpMode row) where TMx : Ifpkj_mx, new()
        {
            TMx mx = new TMx();
            mx.RequestId = fp.RequestId;
            // The request id doubles as fp_Id, tying each line to the header built for the same
            // order number.
            mx.fp_Id = fp.RequestId;
            mx.spmc = row.hwmc;
            mx.dw = row.jldw;
            mx.ggxh = row.gg;
            mx.spsl = row.spsl;
            mx.dj = row.dj;
            mx.je = row.je;
            mx.sl = row.sl;
            mx.se = row.se;
            // A blank flag becomes 0. Text that is not a valid int throws FormatException and
            // stops the whole conversion.
            mx.hsbz = string.IsNullOrEmpty(row.hsbz) ? 0 : System.Convert.ToInt32(row.hsbz);
            mx.spbm = row.spbm;
            mx.yhzcbs = row.yhzcbs;
            mx.slbs = row.lslbs;
            Set(mx, "spsm", row.spsm);
            Set(mx, "zxbm", row.nsrzxbm);
            Set(mx, "zzstsgl", row.zzstsgl);
            return mx;
        }

        /// <summary>
        /// Looks up a public property by exact name and writes it only if the property exists and
        /// the value is non-empty. A matching property that is not a string would throw at
        /// SetValue.
        /// </summary>
        private static void Set(object o, string name, string value)
        {
            var pi = o.GetType().GetProperty(name);
            if (pi != null && !string.IsNullOrEmpty(value))
                pi.SetValue(o, value, null);
        }
    }
}
