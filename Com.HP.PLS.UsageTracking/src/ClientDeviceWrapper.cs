/*
 * Wraps a ClientDevice behind IClientDeviceWrapper, passing most properties straight through to
 * the device. The XmlObjectManager is looked up once through the device indexer under
 * "XmlObjectManager" and cached. The OrwellDataElementMapper is then requested from that manager
 * and cached too. SerialNumber and IsConnected rely on this chain. When a link is missing they
 * fall back to the device's own serial number, or to false.
 */
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPToolkit.HPXML.LEDMObjects;

namespace Com.HP.PLS.UsageTracking
{
    public class ClientDeviceWrapper : IClientDeviceWrapper
    {
        ClientDevice _device;
        XmlObjectManager _manager;
        OrwellDataElementMapper _mapper;

        public ClientDeviceWrapper(ClientDevice device)
        {
            _device = device;
        }

        public string FriendlyName
        {
            get { return _device.FriendlyName; }
        }

        public string ModelName
        {
            get { return _device.ModelName; }
        }

        public string PortName
        {
            get { return _device.PortName; }
        }

        public string SerialNumber
        {
            get 
            {
                string serialNumber = _device.ProductSerialNumber;
                // Whenever a mapper exists, its serial number replaces the device's own, even if
                // the mapper returns null or an empty string.
                if (Mapper != null)
                    serialNumber = Mapper.ProductSerialNumber;

                return serialNumber;
            }
        }

        public string FirmwareVersion
        {
            get { return _device.FirmwareVersion; }
        }

        public bool IsNetworked
        {
            get { return _device.IsNetworked; }
        }

        public bool IsConnected
        {
            get
            {
                bool isConnected = false;
                if (Manager != null)
                    isConnected = Manager.IsDeviceConnected;

                return isConnected;
            }
        }

        public OrwellDataElementMapper Mapper
        {
            get
            {
                // Only a successful lookup is cached. If the manager is missing, or the lookup
                // does not return an OrwellDataElementMapper, the field stays null and the lookup
                // runs again on the next read; Manager works the same way.
                if (_mapper == null && Manager != null)
                    _mapper = Manager.GetUiElementMapper("OrwellDataElementMapper") as OrwellDataElementMapper;

                return _mapper;
            }
        }

        public object this[string key]
        {
            get { return _device[key]; }
        }

        XmlObjectManager Manager
        {
            get
            {
                if (_manager == null)
                    _manager = _device["XmlObjectManager"] as XmlObjectManager;

                return _manager;
            }
        }
    }
}
