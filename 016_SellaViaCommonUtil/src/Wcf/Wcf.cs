using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace SellaVia.Common.Util.Wcf
{
    /// <summary>
    /// Channel factory for a service reached over a named pipe at url.
    /// </summary>
    public class NetNamedPipeBindingClientFactory<T> : ChannelFactory<T>
    {
        public NetNamedPipeBindingClientFactory(string url) : base(new NetNamedPipeBinding(), new EndpointAddress(url))
        {
        }
    }

    public static class ServiceRegister
    {
        private static readonly List<ServiceHost> Hosts = new List<ServiceHost>();

        /// <summary>
        /// Opens each service type on a named pipe at address, for the [ServiceContract] interface it implements.
        /// </summary>
        public static void RegisterPipeLine(string address, Type[] serviceTypes)
        {
            foreach (Type type in serviceTypes)
            {
                Type contract = type.GetInterfaces().First(i => i.IsDefined(typeof(ServiceContractAttribute), true));
                ServiceHost host = new ServiceHost(type, new Uri(address));
                host.AddServiceEndpoint(contract, new NetNamedPipeBinding(), "");
                host.Open();
                lock (Hosts) Hosts.Add(host);
            }
        }
    }
}
