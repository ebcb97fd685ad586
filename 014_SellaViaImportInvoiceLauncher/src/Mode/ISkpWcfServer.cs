/*
 * WCF service contract with one operation, which sends a NewRegSkpMode registration request and
 * returns ReplyRegisterSkp.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    [ServiceContract]
    public interface ISkpWcfServer
    {
        
        //注册税控盘
        [OperationContract]
        ReplyRegisterSkp RegisterSkp(NewRegSkpMode newRegSkp);
    }
  
}
