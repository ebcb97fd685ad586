/*
 * Pairs a submit request object with its XML text; both start null.
 */
namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public class RequestSkpKpWarper
    {
        public RequestSubmitSkpKpMode RequestSubmitSkpKp { get; set; }
        public string RequestXml { get; set; }
        public RequestSkpKpWarper()
        { 
        }

    }
}
