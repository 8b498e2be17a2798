using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.EVRARIA.HPLJUTBES
{
    /// <summary>
    /// Finds the scheduler's printer among the device service's printers of a driver, as the
    /// instance finder's DeviceList does: the printer on the given port, or the driver's only
    /// printer when no port is given.
    /// </summary>
    public class DeviceEnumerator
    {
        private readonly IBeldaFenService _hsc;
        private ClientDevice _device;

        public DeviceEnumerator(IBeldaFenService hsc)
        {
            _hsc = hsc;
        }

        /// <summary>
        /// Picks the printer; false when there is none (or several and no port).
        /// </summary>
        public bool GetDevice(string driverName, string portName)
        {
            Hashtable devices = new EnumerateClientDeviceList(driverName).DeviceList;
            _device = null;
            if (!string.IsNullOrEmpty(portName))
            {
                _device = (ClientDevice)devices[portName];
            }
            else if (devices.Count == 1)
            {
                foreach (ClientDevice device in devices.Values)
                {
                    _device = device;
                }
            }
            Trace.WriteLine("DeviceEnumerator.GetDevice(" + driverName + ", " + portName + "): " + (_device != null ? _device.PortName : "none"));
            return _device != null;
        }

        /// <summary>
        /// The port names of the driver's printers.
        /// </summary>
        public List<string> GetListOfDevices(string driverName)
        {
            List<string> ports = new List<string>();
            foreach (string port in new EnumerateClientDeviceList(driverName).DeviceList.Keys)
            {
                ports.Add(port);
            }
            return ports;
        }

        public ClientDevice Device
        {
            get { return _device; }
        }

        public string DevicePort
        {
            get { return _device.PortName; }
        }

        public bool IsNetworked
        {
            get { return _device.IsNetworked; }
        }

        /// <summary>
        /// The networked printer's address.
        /// </summary>
        public string DeviceIP
        {
            get { return _device.Address; }
        }

        public IBeldaFenService HPLJServiceInstance
        {
            get { return _hsc; }
        }
    }
}
