/*
 * Report row holding a project name, a Total and six decimal buckets named by percentage. Nothing
 * here computes them or checks that they add up to Total.
 */
namespace SellaVia.Cszs.Mode.InvoiceManagement
{
    public class   InoviceReportMode
    {
        public string ProjectName { get; set; }

        public decimal Total { get; set; }
        public decimal Percentage17 { get; set; }

        public decimal Percentage13 { get; set; }

        public decimal Percentage11 { get; set; }

        public decimal Percentage6 { get; set; }

        public decimal Percentage4 { get; set; }

        public decimal PercentageOther { get; set; }


    }
}
