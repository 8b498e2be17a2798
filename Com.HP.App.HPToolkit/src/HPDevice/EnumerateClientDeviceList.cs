using System;
using System.Collections;
using ServiceCommunicationObjects;

namespace Com.HP.App.HPToolkit.HPDevice
{
    /// <summary>
    /// A list of installed printers: port name to ClientDevice.
    /// </summary>
    public interface IEnumerateClientDeviceList
    {
        Hashtable DeviceList { get; }
    }

    /// <summary>
    /// Asks the device service for its printers and keeps those of one driver, keyed by port
    /// name. Throws when the service cannot be reached or gives no list.
    /// </summary>
    public class EnumerateClientDeviceList : IEnumerateClientDeviceList
    {
        private readonly Hashtable m_deviceList = new Hashtable();
        private readonly IBeldaFenService m_service;

        /// <param name="driverName">The driver whose printers are kept; string.Empty keeps every printer.</param>
        public EnumerateClientDeviceList(string driverName)
        {
            m_service = BeldaFenServiceWrapper.Instance();
            ArrayList printers = new ArrayList();
            bool answered = false;
            m_service.ReturnDeviceList(ref printers, ref answered);
            if (!answered || printers == null)
            {
                throw new InvalidOperationException("The device service returned no device list");
            }
            foreach (PRINTER_INFORMATION_TRANSPORT_STRUCT printer in printers)
            {
                if (driverName.Length == 0 || printer.szDriverName == driverName)
                {
                    m_deviceList[printer.szPortName] = new ClientDevice(printer);
                }
            }
        }

        /// <summary>
        /// The printers kept, keyed by port name; never null.
        /// </summary>
        public Hashtable DeviceList
        {
            get { return m_deviceList; }
        }

        /// <summary>
        /// The device service the list came from.
        /// </summary>
        public IBeldaFenService HPLJServiceInstance
        {
            get { return m_service; }
        }
    }
}
