/*
 * Builds a named-pipe WCF client factory for the IKpSystemWcfServer contract from the given url,
 * returning a new factory on every call without caching it.
 */
using SellaVia.Common.Util.Wcf;


namespace SellaVia.Common.UpdateCore.Core
{
    public class ClientHelper
    {
        public static NetNamedPipeBindingClientFactory<IKpSystemWcfServer> GetSkpWcfClient(string url)
        {
            NetNamedPipeBindingClientFactory<IKpSystemWcfServer> channelFactory = new NetNamedPipeBindingClientFactory<IKpSystemWcfServer>(url);
            return channelFactory;
        }
    }
}
