/*
 * Holds one UdpClient, bound to the given address on a port the OS picks (port 0), with broadcast
 * enabled. UdpInit must succeed before Send does anything. Send returns false while no client
 * exists, including after UdpEnd.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Ixdenex.bas.Core
{
    /// <summary>The client's one UDP socket: searches and requests go out from it and every reply comes back to it.</summary>
    public static class UDP
    {
        internal static UdpClient Client { get; private set; }

        /// <summary>The address devices see this client at (the host's first IPv4 address when bound to any).</summary>
        public static IPAddress LocalIP { get; private set; }

        public static bool UdpInit(IPAddress localIp)
        {
            try
            {
                Client = new UdpClient(new IPEndPoint(localIp, 0)) { EnableBroadcast = true };
                // When bound to Any, LocalIP falls back to loopback if name lookup fails or finds
                // no IPv4 address.
                LocalIP = !localIp.Equals(IPAddress.Any) ? localIp : HostAddress();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static IPAddress HostAddress()
        {
            try
            {
                return Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? IPAddress.Loopback;
            }
            catch (SocketException)
            {
                return IPAddress.Loopback;
            }
        }

        public static bool UdpEnd()
        {
            var client = Client;
            // The property is cleared before Close, so a later Send sees null and returns false.
            Client = null;
            client?.Close();
            return true;
        }

        internal static bool Send(byte[] data, IPEndPoint target)
        {
            var client = Client;
            if (client == null) return false;
            try
            {
                // The lock serializes concurrent senders on the shared client. A disposed client
                // from a racing UdpEnd is caught as ObjectDisposedException.
                lock (client) client.Send(data, data.Length, target);
                return true;
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
                return false;
            }
        }
    }
}
