// A stand-in for the DSP device: the console program that plays one device on a loopback address.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace DspDevice
{
    public static class Program
    {
        /// <summary>DspDevice &lt;ip&gt; [port (5061)] [alias]; runs until it is stopped (Ctrl+C, kill).</summary>
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: DspDevice <loopback ip, e.g. 127.0.0.2> [port] [alias]");
                return;
            }
            var ip = IPAddress.Parse(args[0]);
            var port = args.Length > 1 ? int.Parse(args[1]) : 5061;
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            using (var device = new Device(ip, port, args.Length > 2 ? args[2] : "DSP " + ip,
                       Path.Combine(dir, "Config", "Topo", "default.xml"), Path.Combine(dir, "users.txt")))
            {
                device.Start();
                Console.WriteLine("DSP device stand-in {0}:{1}, topology key {2}", ip, port, device.TopoKey);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
