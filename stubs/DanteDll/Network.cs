// A stand-in for the native Dante library (DanteDll): an in-memory network of a few devices whose
// subscriptions are kept per receive channel, as Dante keeps them (transmit device and channel name).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DanteDll
{
    internal class Node
    {
        public string Name;
        public readonly uint Ip;
        public readonly string[] Rx, Tx;
        public readonly string[] SubDevice, SubChannel;

        public Node(string name, byte host, int rx, int tx)
        {
            Name = name;
            Ip = 169u | 254u << 8 | 1u << 16 | (uint)host << 24;
            Rx = Enumerable.Range(1, rx).Select(i => "RX" + i).ToArray();
            Tx = Enumerable.Range(1, tx).Select(i => "TX" + i).ToArray();
            SubDevice = new string[rx];
            SubChannel = new string[rx];
        }
    }

    public class CNetwork
    {
        /// <summary>Feeds receive channel dstChId of dstDevice from the transmit channel so named.</summary>
        public bool Subscribe(string dstDevice, int dstChId, string srcDevice, string srcChannelName)
        {
            Node dst = Network.Find(dstDevice);
            if (dst == null) return false;
            dst.SubDevice[dstChId - 1] = srcDevice;
            dst.SubChannel[dstChId - 1] = srcChannelName;
            Network.Changes++;
            return true;
        }
    }

    public class Network
    {
        // The wire every Network object browses, as all of them would see the same LAN.
        internal static readonly List<Node> Wire = new List<Node>
        {
            new Node("Dante-1", 11, 4, 4), new Node("Dante-2", 12, 2, 2), new Node("Dante-3", 13, 8, 2),
        };
        internal static int Changes;

        private readonly int _maxDevices;
        private readonly int _maxChannels;
        private int _seenChanges = -1;

        public ObservableCollection<Device> Devices { get; } = new ObservableCollection<Device>();
        public CNetwork CNetwork { get; } = new CNetwork();

        public Network(int maxDevices, int maxChannels)
        {
            _maxDevices = maxDevices;
            _maxChannels = maxChannels;
        }

        internal static Node Find(string name) => Wire.FirstOrDefault(n => n.Name == name);

        /// <summary>
        /// Rereads the device list. A device keeps its object while it keeps the name it was found
        /// under; a renamed one comes back as a new object.
        /// </summary>
        public void RetrieveDevices()
        {
            List<Node> nodes = Wire.Take(_maxDevices).ToList();
            foreach (Device d in Devices.Where(d => !nodes.Contains(d.Node) || d.Node.Name != d.GetName()).ToList())
                Devices.Remove(d);
            foreach (Node n in nodes.Where(n => Devices.All(d => d.Node != n)))
                Devices.Add(new Device(n, _maxChannels));
        }

        /// <summary>True when subscriptions changed since the last call.</summary>
        public bool RetrieveConnects()
        {
            bool changed = _seenChanges != Changes;
            _seenChanges = Changes;
            return changed;
        }

        public ConnectBase GetConnect(ConnectBase cb)
        {
            Node dst = Find(cb.dst), src = Find(cb.src);
            if (dst == null || src == null || dst.SubDevice[cb.dstChId - 1] != src.Name
                || dst.SubChannel[cb.dstChId - 1] != src.Tx[cb.srcChId - 1])
                return null;
            return new ConnectBase(cb.src, cb.srcChId, cb.dst, cb.dstChId);
        }

        public void Unsubscribe(ConnectBase cb) => CNetwork.Subscribe(cb.dst, cb.dstChId, null, null);

        /// <summary>The device so named, rereading the device list first when refresh is set.</summary>
        public Device GetDevice(string name, bool refresh)
        {
            if (refresh) RetrieveDevices();
            return Devices.FirstOrDefault(d => d.GetName() == name);
        }
    }
}
