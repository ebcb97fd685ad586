/*
 * Declares an invoice record of string fields and a DateTime kprqsj, with GetJckhxx taking an
 * fplxdm string and SetKprqsj taking nothing; implementers define both.
 */
using SellaVia.SkpSdkApi.SkpApi.BaseMode;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    public  interface Ifp
    {
        string qdbz { get;  set; }
        string yfpdm { get; set; }
        string Id { get; set; }
        string fpzt { get;  set; }
        string fpdm { get; set; }
        string fplxdm { get; set; }
        string fphm { get; set; }
        string kprq { get; set; }
        string kpsj { get; set; }
        System.DateTime kprqsj { get; set; }
        T_Jckhxx GetJckhxx(string fplxdm);
        void SetKprqsj();
    }
}
