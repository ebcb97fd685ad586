/*
 * Declares only a settable string fp_Id, the same shape as its FpKjMode namesake.
 */
namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
  public  interface Ifp_qtxm_mx
    {

        string fp_Id { get; set; }
    }
}
