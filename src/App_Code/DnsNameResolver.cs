using System.Net;
using System.Net.Sockets;

namespace ZentaNor.App_Code
{
    static class DnsNameResolver
    {
        /// <summary>
        /// The canonical name the domain's DNS alias (the load balancer's name) points to, keeping
        /// a ":port" suffix. An IP address, or a name that doesn't resolve, is returned unchanged.
        /// </summary>
        public static string GetBalancerFreeDomain(string domain)
        {
            string host = domain;
            string port = string.Empty;
            int colon = domain.LastIndexOf(':');
            if (colon > -1)
            {
                host = domain.Substring(0, colon);
                port = domain.Substring(colon);
            }
            IPAddress address;
            if (IPAddress.TryParse(host, out address))
            {
                return domain;
            }
            try
            {
                return Dns.GetHostEntry(host).HostName + port;
            }
            catch (SocketException ex)
            {
                LogController.AddError(ex);
                return domain;
            }
        }
    }
}
