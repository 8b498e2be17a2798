using System;
using ServiceCommunicationObjects;

namespace Com.HP.App.HPToolkit.HPDevice
{
    /// <summary>
    /// One installed printer as the device service reports it.
    /// </summary>
    public class ClientDevice
    {
        private readonly PRINTER_INFORMATION_TRANSPORT_STRUCT m_info;

        /// <summary>
        /// Takes the facts of one printer record of the service.
        /// </summary>
        public ClientDevice(PRINTER_INFORMATION_TRANSPORT_STRUCT info)
        {
            m_info = info;
        }

        /// <summary>
        /// Name of the printer's driver.
        /// </summary>
        public string DriverName
        {
            get { return m_info.szDriverName; }
        }

        /// <summary>
        /// Name of the port the printer is installed on.
        /// </summary>
        public string PortName
        {
            get { return m_info.szPortName; }
        }

        /// <summary>
        /// The printer's name as the user sees it; never null.
        /// </summary>
        public string FriendlyName
        {
            get { return m_info.szPrinterName ?? string.Empty; }
        }

        public string ModelName
        {
            get { return m_info.ModelName; }
        }

        public bool IsNetworked
        {
            get { return m_info.IsNetworked; }
        }

        public bool IsConnected
        {
            get { return m_info.Connected; }
        }

        /// <summary>
        /// Network address of a networked printer: its address, else its first IPv4 address,
        /// else its host name.
        /// </summary>
        public string Address
        {
            get
            {
                if (!string.IsNullOrEmpty(m_info.Address))
                {
                    return m_info.Address;
                }
                if (m_info.IPv4Addresses != null && m_info.IPv4Addresses.Length > 0)
                {
                    return m_info.IPv4Addresses[0];
                }
                return m_info.szHostName;
            }
        }
    }
}
