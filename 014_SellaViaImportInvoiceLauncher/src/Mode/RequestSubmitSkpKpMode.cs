/*
 * Extends BaseRequestMode with four string identifiers, including a RequestId; the empty
 * constructor leaves them all null.
 */
namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public class RequestSubmitSkpKpMode: BaseRequestMode
    {
        public RequestSubmitSkpKpMode()
        { 
        }

        public string Nsrsbh { get; set; }
        public string Skpbh { get; set; }
        public string Fplxdm { get; set; }
        public string RequestId { get; set; }

    }
}
