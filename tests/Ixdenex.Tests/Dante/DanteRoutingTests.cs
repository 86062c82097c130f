/*
 * Tests Dante routing on a network created as Network(20, 20). The first test subscribes one
 * crossing of the receive and transmit grid through CNetwork, expects UpdateConnect to mark only
 * that cell, then unsubscribes it. The second expects UpdateTo, matching devices by name, to
 * report a renamed device as one addition and one removal; the finally block restores the old
 * name.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DanteDll;
using DanteUi;
using Xunit;

namespace Ixdenex.Tests.Dante
{
    public class DanteRoutingTests
    {
        [Fact]
        public void ClickingACrossingSubscribesWithTheTransmitChannelNameThenUnsubscribes()
        {
            var network = new Network(20, 20);
            network.RetrieveDevices();
            Device rx = network.Devices[0], tx = network.Devices[1];
            var route = new RouteControl(rx, tx, network);
            var txHeader = new DeviceControl(tx, false);
            // The crossing at [1][0] is the cell checked below; its neighbour [0][0] must stay
            // unconnected.
            ConnectBase crossing = route.ConnectBases[1][0];

            // The subscription names the transmit channel by the name the transmit header shows
            // for channel 0.
            network.CNetwork.Subscribe(crossing.dst, crossing.dstChId, crossing.src, txHeader.ChnNames[0]);
            route.UpdateConnect();
            Assert.True(route.IsConnects[1][0]);
            Assert.False(route.IsConnects[0][0]);

            network.Unsubscribe(crossing);
            route.UpdateConnect();
            Assert.False(route.IsConnects[1][0]);
        }

        [Fact]
        public void PollMatchesDevicesByNameSoARenameIsOneRemovalAndOneAddition()
        {
            var network = new Network(20, 20);
            network.RetrieveDevices();
            var shown = new ObservableCollection<Device>(network.Devices);
            Device device = shown[2];
            string name = device.GetName();
            // Right after retrieval the lists match by name, so UpdateTo must report no change.
            Assert.False(network.Devices.UpdateTo(shown, out _, out _, (s, d) => s.GetName() == d.GetName()));

            device.Rename("Renamed");
            try
            {
                network.RetrieveDevices();
                Assert.True(network.Devices.UpdateTo(shown, out var adds, out var dels, (s, d) => s.GetName() == d.GetName()));
                Assert.Equal("Renamed", Assert.Single(adds).GetName());
                Assert.Same(device, Assert.Single(dels));
            }
            finally
            {
                device.Rename(name);
            }
        }
    }
}
