/*
 * Read-only contract for a tracked device's identity, connection state, data mapper and keyed
 * values; OrwellDataElementMapperHelper consumes it and ClientDeviceWrapper implements it.
 */
using Com.HP.App.HPToolkit.HPXML.LEDMObjects;

namespace Com.HP.PLS.UsageTracking
{
    public interface IClientDeviceWrapper
    {
        string FriendlyName { get; }

        string ModelName { get; }

        string PortName { get; }

        string SerialNumber { get; }

        string FirmwareVersion { get; }

        bool IsNetworked { get; }

        bool IsConnected { get; }

        OrwellDataElementMapper Mapper { get; }

        object this[string key] { get; }
    }
}
