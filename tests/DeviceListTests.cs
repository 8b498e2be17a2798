using System;
using System.Collections;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.EVRARIA.InstanceFinderLib;
using Xunit;

namespace FrontEnd.Tests
{
    [Collection("DeviceService")]
    public class DeviceListTests
    {
        private readonly DeviceServiceFixture m_devices;

        public DeviceListTests(DeviceServiceFixture devices)
        {
            m_devices = devices;
        }

        [Fact]
        public void DriverAndPortPickThePrinterOnThatPort()
        {
            DeviceList list = new DeviceList(DeviceServiceFixture.DriverA, "IP_127.0.0.22", null);
            Assert.Equal("Alpha Lab", list.SelectedDevice.FriendlyName);
            Assert.Equal("127.0.0.22", list.SelectedDevice.Address);
            Assert.True(list.SelectedDevice.IsNetworked);
            Assert.NotNull(list.HPLJServiceInstance);
        }

        [Fact]
        public void DriverWithTwoPrintersAndNoPortPicksNone()
        {
            DeviceList list = new DeviceList(DeviceServiceFixture.DriverA, null, null);
            Assert.Null(list.SelectedDevice);
            Hashtable devices = list.GetDeviceList();
            Assert.Equal(2, devices.Count);
            Assert.True(devices.ContainsKey("IP_127.0.0.21") && devices.ContainsKey("IP_127.0.0.22"));
        }

        [Fact]
        public void FriendlyNameIgnoresCaseAndFallsBackToASingleDriverPrinter()
        {
            Assert.Equal("IP_127.0.0.21", new DeviceList("alpha OFFICE", false, null, null).SelectedDevice.PortName);
            Assert.Equal("Beta Desk", new DeviceList("Renamed Beta", true, DeviceServiceFixture.DriverB, null).SelectedDevice.FriendlyName);
            Assert.Null(new DeviceList("Renamed Alpha", true, DeviceServiceFixture.DriverA, null).SelectedDevice);
            Assert.Null(new DeviceList("Renamed Beta", false, DeviceServiceFixture.DriverB, null).SelectedDevice);
        }

        [Fact]
        public void StoppedServiceIsReportedNotThrown()
        {
            m_devices.Service.Disconnect();
            try
            {
                Assert.ThrowsAny<Exception>(() => new EnumerateClientDeviceList(DeviceServiceFixture.DriverA));
                DeviceList list = new DeviceList(DeviceServiceFixture.DriverA, "IP_127.0.0.21", null);
                Assert.Null(list.SelectedDevice);
                Assert.Null(list.GetDeviceList());
            }
            finally
            {
                m_devices.Service.Reconnect(m_devices.ObjectUri);
            }
        }
    }
}
