using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// Service contract to the central server for device registration.
    /// </summary>
    public interface ISkpWcfServer
    {
        
        //注册税控盘
        ReplyRegisterSkp RegisterSkp(NewRegSkpMode newRegSkp);
    }
  
}
