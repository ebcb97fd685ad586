/*
 * Declares only a settable string fp_Id, the same member as its FPQueryMode namesake.
 */
namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    public interface Ifp_qtxm_mx
    {
        string fp_Id { get; set; }
    }
}
