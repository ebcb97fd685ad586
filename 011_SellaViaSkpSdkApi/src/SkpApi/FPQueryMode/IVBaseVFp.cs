/*
 * Declares string properties for invoice fields plus a GetRequestId method whose result
 * implementers supply.
 */
namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
   public interface IVBaseVFp
    {
         string qdbz { get; set; }
         string fpdm { get;  set; }
         string fphm { get; set; }
         string hjje { get;  set; }
         string hjse { get;  set; }
         string jshj { get;  set; }
         string GetRequestId();
    }
}
