/*
 * Checks the info-table print control from import through to its print workbook. Import writes an
 * XML document to a fresh temp file and puts the path into the control's private field, where the
 * file picker would have put it. It then invokes the control's private parsing and UI-loading
 * methods by reflection. The fact checks that the seller name is shown and has the control write
 * its workbook. It reads every cell of the named sheet back with NPOI, then imports a document
 * with an unreadable date and checks that the print flag ends up cleared.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using SellaVia.XxbglgjLauncher;
using SellaVia.XxbglgjLauncher.From;
using SellaVia.XxbglgjLauncher.From.Control;
using SellaVia.XxbglgjLauncher.Mode;
using Xunit;

namespace SellaVia.Tests
{
    public class InfoTableTests
    {
        public const string SampleXml = "<Root><RedInvReqBill><SellerName>测试销售方</SellerName><SellTaxCode>91330100MA2XXXXX1A</SellTaxCode>" +
            "<BuyerName>测试购买方</BuyerName><BuyTaxCode>91330100MA2YYYYY2B</BuyTaxCode><TypeCode>3300171130</TypeCode><InvNo>00012345</InvNo>" +
            "<Amount>-100.00</Amount><Tax>-13.00</Tax><ResBillNo>3301011712000123</ResBillNo><Date>2017-07-25</Date></RedInvReqBill>" +
            "<GoodsMx><GoodsName>办公用品</GoodsName><GoodsNum>-1</GoodsNum><GoodsPrice>100</GoodsPrice><GoodsJE>-100.00</GoodsJE>" +
            "<GoodsTaxRate>0.13</GoodsTaxRate><GoodsSE>-13.00</GoodsSE></GoodsMx></Root>";

        /// <summary>
        /// GetMethod throws AmbiguousMatchException if the name is overloaded. Invoke wraps any
        /// exception raised inside the target in a TargetInvocationException, and the last
        /// assertion relies on that.
        /// </summary>
        static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        /// <summary>Imports the XML into the print form the way its import button does, once the file is picked.</summary>
        public static PrintControl Import(Form host, string xml)
        {
            // Each import gets its own new temp folder, so a second import never writes over the
            // first file.
            var file = Path.Combine(TestPaths.NewTempDir(), "info.xml");
            File.WriteAllText(file, xml);
            var print = host.Controls.Find("printControl1", true).OfType<PrintControl>().Single();
            // Takes the place of the file picker: the path goes straight into the private field,
            // and this must happen before duXml is called.
            typeof(PrintControl).GetField("filePanth", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(print, file);
            Call(print, "duXml");
            // print.fp is read when this line runs, so it carries whatever duXml left in it.
            Call(print, "LodeUi", print.fp);
            return print;
        }

        [Fact]
        public void X1_ImportedInfoTableIsShownAndWrittenIntoThePrintWorkbook()
        {
            using (var home = new HomePagFrom())
            using (var form = new InfoManageFrom(new FPMode()))
            {
                Assert.Single(Descendants(home).OfType<HomePagControl>());
                form.Show();
                var print = Import(form, SampleXml);
                Assert.Contains(Descendants(print), c => c.Text == "测试销售方");

                // Deleting the workbook first makes sure the file read below is the one
                // PrintAddData writes, not one left by an earlier run.
                File.Delete(ConfigHelper.PrintData1245Path);
                Call(print, "PrintAddData");
                var sheet = new HSSFWorkbook(File.OpenRead(ConfigHelper.PrintData1245Path)).GetSheet("红字发票信息表");
                var cells = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null)
                    .SelectMany(r => r.Cells).Select(c => c.ToString()).ToList();
                Assert.Contains(cells, c => c.Contains("测试销售方"));
                Assert.Contains(cells, c => c.Contains("办公用品"));
                Assert.Contains(cells, c => c.Contains("2017年07月25日"));
                // No cell may still hold text of the form "$[", so no template placeholder
                // survives in the written sheet.
                Assert.DoesNotContain(cells, c => c.Contains("$["));

                // A second file with a date it can't read leaves nothing to print, not a mix of the two.
                var isPrint = typeof(PrintControl).GetField("isPrint", BindingFlags.Instance | BindingFlags.NonPublic);
                isPrint.SetValue(print, true);
                // Only the date is swapped for an unparseable value. The failure inside the
                // private method reaches the test wrapped by Invoke.
                Assert.ThrowsAny<TargetInvocationException>(() => Import(form, SampleXml.Replace("2017-07-25", "2017年")));
                Assert.False((bool)isPrint.GetValue(print));
            }
        }

        /// <summary>
        /// Depth-first listing of all nested child controls, each control before its own children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Descendants(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
    }
}
