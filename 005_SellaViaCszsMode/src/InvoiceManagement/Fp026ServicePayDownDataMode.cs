/*
 * Plain model with nsrsbh, order_num, a long time value and ck, with no logic.
 */
namespace SellaVia.Cszs.Mode.InvoiceManagement
{
    public class Fp026ServicePayDownDataMode
    {
        public string nsrsbh { get; set; }

        public string order_num { get; set; }

        public long time { get; set; }

        public string ck { set; get; }

    }
}
