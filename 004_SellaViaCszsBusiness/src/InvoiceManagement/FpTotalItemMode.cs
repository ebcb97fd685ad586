namespace SellaVia.Cszs.Business.InvoiceManagement
{
    /// <summary>
    /// One invoice line for the summary report: status, amount, tax and rate as stored.
    /// </summary>
    public class FpTotalItemMode
    {
        public string fpzt { get; set; }
        public string je { get; set; }
        public string se { get; set; }
        public string sl { get; set; }
    }
}
