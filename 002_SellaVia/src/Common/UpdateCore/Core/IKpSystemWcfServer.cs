/*
 * WCF contract through which another process can ask a running app to stop for an update, or ask
 * whether it may exit or be updated; each operation answers with a string.
 */
using System;
using System.ServiceModel;

namespace SellaVia.Common.UpdateCore.Core
{
    [ServiceContract(Namespace = "http://www.vendor.example/", Name = "KpSystemWcfServer")]
    public interface IKpSystemWcfServer
    {

        [OperationContract]
        String RequestStopForUpdateApp();

        [OperationContract]
        String CheckIsCanExitApp();

        [OperationContract]
        String CheckIsCanUpdateApp();

    }
}
