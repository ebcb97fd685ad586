/*
 * Checks the invoice import sheet and the kp folder settings. Sheet builds a DataTable with every
 * import column, and Line gives the column-and-value pairs of one type 026 invoice line.
 * ExcleKpCheckBussiness.CheckExcel returns an empty string for a good sheet, fills in a default,
 * and otherwise lists faults by sheet row or names a missing column. KpSystemBusiness writes the
 * import, backup and rule folders into a GBK system.ini and reads them back. KpCheckTests checks
 * KpCheckHelper's amount, tax and name-length checks on an invoice wrapper.
 */
using System.Data;
using System.IO;
using System.Text;
using SellaVia.SkpSdkApi.Check;
using SellaVia.SkpSdkApi.kp;
using Xunit;

namespace SellaVia.Tests
{
    public class KpFilesTests
    {
        /// <summary>
        /// Every sheet gets all of these columns; cells a Line leaves unset stay DBNull.
        /// </summary>
        static readonly string[] Columns = { "单据号", "发票类型代码", "购方名称", "购方税号", "购方地址电话", "购方银行帐号", "复核人", "收款人", "货物名称",
            "计量单位", "规格", "数量", "金额", "税率", "商品税目", "折扣金额", "税额", "折扣税额", "单价", "含税标志", "商品编码", "纳税人自行编码",
            "使用优惠政策标识", "零税率标识", "增值税特殊管理", "购买方手机号码", "购买方电子邮箱", "购买方微信帐号" };

        /// <summary>An import sheet as loaded from Excel, one invoice line a row.</summary>
        public static DataTable Sheet(params string[][] rows)
        {
            var t = new DataTable();
            foreach (var c in Columns) t.Columns.Add(c);
            foreach (var r in rows)
            {
                var row = t.NewRow();
                // Each row array alternates column name and value; an odd-length array would run
                // past its end at r[i + 1].
                for (int i = 0; i < r.Length; i += 2) row[r[i]] = r[i + 1];
                t.Rows.Add(row);
            }
            return t;
        }

        /// <summary>
        /// With quantity 1, je serves as both unit price and amount; the defaults give 100.00 ×
        /// 0.13 = 13.00 tax.
        /// </summary>
        static string[] Line(string djh, string hsbz, string je = "100.00", string se = "13.00") => new[] { "单据号", djh, "发票类型代码", "026",
            "购方名称", "购方公司", "货物名称", "办公用品", "数量", "1", "单价", je, "金额", je, "税率", "0.13", "税额", se, "含税标志", hsbz, "商品编码", "1060201070000000000" };

        [Fact]
        public void ImportSheetCheckPassesAGoodSheetAndNamesTheRowsOfAFaultyOne()
        {
            var good = Sheet(Line("A1", "0"));
            Assert.Equal("", ExcleKpCheckBussiness.CheckExcel(good));
            // The good line never sets 使用优惠政策标识, so CheckExcel itself fills it with "0".
            Assert.Equal("0", good.Rows[0]["使用优惠政策标识"]);

            // Row numbers count the header as row 1, so the second data row is reported as 第3行 and
            // the good first row (第2行) not at all.
            var faulty = ExcleKpCheckBussiness.CheckExcel(Sheet(Line("A1", "0"), Line("", "2")));
            Assert.Contains("第3行：单据号为空", faulty);
            Assert.Contains("第3行：含税标志为空或值不对", faulty);
            Assert.DoesNotContain("第2行", faulty);

            var noColumn = Sheet(Line("A1", "0"));
            noColumn.Columns.Remove("税额");
            // A missing column gives that single message, ended by \r\n, with no row checks.
            Assert.Equal("缺少列:税额\r\n", ExcleKpCheckBussiness.CheckExcel(noColumn));

            // A sheet with its headers only, and a rate written in words, are told to the user too.
            var empty = Sheet(Line("A1", "0"));
            empty.Rows.Clear();
            Assert.Equal("导入数据模板错误！", ExcleKpCheckBussiness.CheckExcel(empty));
            var wordRate = Sheet(Line("A1", "0"));
            wordRate.Rows[0]["税率"] = "百分之十三";
            Assert.Contains("第2行：税率输入类型错误", ExcleKpCheckBussiness.CheckExcel(wordRate));
        }

        [Fact]
        public void KpImportFoldersAreWrittenToAndReadFromSystemIni()
        {
            var dir = TestPaths.NewTempDir();
            var ini = Path.Combine(dir, "system.ini");
            // The ini starts with importTime=0; reading it back after saving gives "1".
            File.WriteAllText(ini, "[importfp]\r\nimportTime=0\r\n", Encoding.GetEncoding("GBK"));
            string imp = Path.Combine(dir, "导入"), bak = Path.Combine(dir, "bak"), rul = Path.Combine(dir, "rul");
            KpSystemBusiness.SaveAppSetingDzfpExportPath(ini, imp, bak, rul);

            // Saving also creates the import folder.
            Assert.True(Directory.Exists(imp));
            var read = KpSystemBusiness.GetSystemIniDzfpDir(ini);
            Assert.Equal(imp, read.filedir_imp);
            Assert.Equal(rul, read.filedir_rul);
            Assert.Equal("1", read.importTime);
            Assert.Contains("filedir_imp=" + imp, File.ReadAllText(ini, Encoding.GetEncoding("GBK")));
        }
    }
}

namespace SellaVia.Tests
{
    using SellaVia.SkpSdkApi.SkpApi.BaseMode;
    using SellaVia.SkpSdkApi.SkpApi.FpKjMode;

    public class KpCheckTests
    {
        [Fact]
        public void AnInvoiceRequestIsCheckedForAmountsTaxAndNameLengths()
        {
            // 2 × 50 = 100.00, and 100.00 × 0.13 = 13.00, so both checks pass and JsCheck returns
            // "".
            var line = new T_Fpkj026_mx { spmc = "办公用品", spsl = "2", dj = "50", je = "100.00", sl = "0.13", se = "13.00" };
            var fp = new SingleFpkjWarper(new T_Fpkj026 { RequestId = "R1", fplxdm = "026", ghdwmc = "购方公司", xhdwmc = "销方公司" });
            fp.FpFyxms.Add(line);
            Assert.Equal("", KpCheckHelper.JsCheck(fp));

            // A tax of 15.00 no longer equals 100.00 × 0.13.
            line.se = "15.00";
            Assert.StartsWith("商品金额乘以税率与税额不符", KpCheckHelper.JsCheck(fp));
            line.se = "13.00";
            // With tax restored, a price of 60 gives 2 × 60 = 120, which differs from the amount
            // 100.00.
            line.dj = "60";
            Assert.StartsWith("商品单价乘以数量与金额不符", KpCheckHelper.JsCheck(fp));

            fp.FpItem.ghdwmc = new string('购', 51);
            // A buyer name of 51 characters fails, and the message starts with the RequestId R1.
            Assert.Equal("R1购货单位名称长度错误", KpCheckHelper.Check026(fp));
        }
    }
}
