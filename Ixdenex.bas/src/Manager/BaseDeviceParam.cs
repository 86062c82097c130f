using System.Net;
using static Ixdenex.bas.Core.Protocal;

namespace Ixdenex.bas.Manager
{
    /// <summary>A part of a device's state that takes the device's replies; without an address of its own it follows the current device.</summary>
    public abstract class BaseDeviceParam
    {
        private IPAddress _ip;

        public IPAddress Ip
        {
            get { return _ip ?? DevManager.Ip; }
            set { _ip = value; }
        }

        public abstract void Process(CorePackData packData);
    }
}
