/*
 * Holds the server the client reaches; it must be set before Drop, which reads it.
 */
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.Client.Access.Proxy
{
    public static class ServerProvider
    {
        public static IServer Server { get; set; }
    }
}
