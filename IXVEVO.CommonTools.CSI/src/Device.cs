using System.Collections.Generic;

namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// How the device is (to be) connected. Some values have two spellings for one connection.
    /// </summary>
    public enum DeviceConnectionType
    {
        DeviceConnectTypeNone,
        USB,
        Network,
        Wireless,
        SmartInstall,

        Usb = USB,
        Wired20 = Network,
        DeviceConnectTypeTCP = Network,
        Wireless80211 = Wireless
    }

    /// <summary>
    /// What a network discovery searches by. The Discovery* names are other spellings.
    /// </summary>
    public enum DeviceDiscoveryType
    {
        DiscoveryAll,
        IPv4Address,
        IPv6Address,
        Hostname,
        Hardware,

        DiscoveryIPAddress = IPv4Address,
        DeviceDiscoveryByIPv4Address = IPv4Address,
        DiscoveryIPv6Address = IPv6Address,
        DiscoveryHostname = Hostname,
        DiscoveryHardwareAddress = Hardware
    }

    /// <summary>
    /// What the user asked a network discovery to search by.
    /// </summary>
    public class DeviceDiscoverySelection
    {
        public DeviceDiscoveryType DiscoverySelectionType { get; set; }
        public string HardwareAddress { get; set; }
        public string HostName { get; set; }
        public string IPv4Address { get; set; }
        public string IPv6Address { get; set; }
    }

    /// <summary>
    /// A printer found on the network.
    /// </summary>
    public class Installer_NetworkPrinter
    {
        public string IPv4Address { get; set; }
        public string IPv6Addresses { get; set; }
        public string HostName { get; set; }
        public string HardwareAddress { get; set; }
        public string ModelName { get; set; }
    }

    /// <summary>
    /// A rule the device's wireless set-up failed, for the user's message.
    /// </summary>
    public class WirelessVSACode
    {
        /// <summary>
        /// The rule's number as the resources name it ("01", "2", "100").
        /// </summary>
        public string RuleNumber { get; set; }
    }
}
