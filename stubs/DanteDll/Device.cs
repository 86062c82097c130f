// A stand-in for the native Dante library (DanteDll): a device, its channels and a route record.
using System;
using System.Collections.Generic;

namespace DanteDll
{
    public class Channel
    {
        public string name;
    }

    /// <summary>
    /// Transmit channel srcChId of device src feeding receive channel dstChId of device dst;
    /// channels count from 1.
    /// </summary>
    public class ConnectBase
    {
        public string src;
        public int srcChId;
        public string dst;
        public int dstChId;

        public ConnectBase(string src, int srcChId, string dst, int dstChId)
        {
            this.src = src;
            this.srcChId = srcChId;
            this.dst = dst;
            this.dstChId = dstChId;
        }
    }

    /// <summary>
    /// What the library knows of a device on the wire: its name and channels as read when it was
    /// found; UpdateName rereads the channel names, Rename changes the name on the wire.
    /// </summary>
    public class Device
    {
        internal readonly Node Node;
        private readonly string _name;
        private readonly List<Channel> _rx = new List<Channel>();
        private readonly List<Channel> _tx = new List<Channel>();

        internal Device(Node node, int maxChannels)
        {
            Node = node;
            _name = node.Name;
            for (int i = 0; i < Math.Min(node.Rx.Length, maxChannels); i++) _rx.Add(new Channel());
            for (int i = 0; i < Math.Min(node.Tx.Length, maxChannels); i++) _tx.Add(new Channel());
            UpdateName();
        }

        public string GetName() => _name;

        public int GetChannelCount(bool isRx) => (isRx ? _rx : _tx).Count;

        public Channel GetChannel(bool isRx, int ch) => (isRx ? _rx : _tx)[ch - 1];

        public void UpdateName()
        {
            for (int i = 0; i < _rx.Count; i++) _rx[i].name = Node.Rx[i];
            for (int i = 0; i < _tx.Count; i++) _tx[i].name = Node.Tx[i];
        }

        /// <summary>IPv4 address in network byte order, as IPAddress(long) reads it.</summary>
        public uint GetIp() => Node.Ip;

        public void Rename(string name) => Node.Name = name;
    }
}
