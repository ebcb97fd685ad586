/*
 * Source of a request: unknown (0), the invoice API, Excel import, or a web request.
 */
namespace SellaVia.ImportInvoiceLauncher.Mode
{
    

    public enum RequestFromType
    {
        UnKonw = 0,
        

        //发票请求接口
        FromIskpApi = 1,
        
        FormExcleInpurt=2,
        FormWebRequest = 3,
    }
}
