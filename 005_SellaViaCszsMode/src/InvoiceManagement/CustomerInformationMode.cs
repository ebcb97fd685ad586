namespace SellaVia.Cszs.Mode.InvoiceManagement
{
    /// <summary>
    /// Links an invoice number to the counterparty name shown for it.
    /// </summary>
    public class CustomerInformationMode
    {
        /// <summary>
        /// 业务网发票编号
        /// </summary>
        public string InvoiceNum { get; set; }


        /// <summary>
        /// 对方名称，
        /// 如果是销项，取购方名称
        /// 如果是进项，取销方名称
        /// </summary>
        public string CustomerName { get; set; }


    }
}
