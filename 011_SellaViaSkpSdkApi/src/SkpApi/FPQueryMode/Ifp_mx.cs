/*
 * Declares fp_Id and GetJcspml, which takes an Ifp and returns a T_Jcspml.
 */
using SellaVia.SkpSdkApi.SkpApi.BaseMode;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
  public  interface Ifp_mx
    {
        string fp_Id { get; set; }
        T_Jcspml GetJcspml(Ifp fpdm);
    }
}
