/*
 * Checks reachability with one ICMP echo and a one-second timeout, returning false instead of
 * throwing on ping errors.
 */
using System;
using System.Net.NetworkInformation;

namespace Ixdenex.bas.Helper
{
    public static class NetHelper
    {
        public static bool Ping(string ip)
        {
            try
            {
                using (var ping = new Ping()) return ping.Send(ip, 1000).Status == IPStatus.Success;
            }
            catch (Exception ex) when (ex is PingException || ex is InvalidOperationException)
            {
                return false;
            }
        }
    }
}
